/*
 * Runs the main menu scene. Button callbacks switch UI panels, and coins, weapon ownership, level
 * unlocks, audio and control settings are kept in PlayerPrefs. Start seeds PlayerPrefs on first
 * run through ResetFunc, then DefaulPlayerWeapon and CurrentGameStatusFunc rebuild the UI and
 * Coins from the stored keys before CoinsTextFunc shows them. StoreBuyingFunc steps WeaponIndex
 * through WeaponsArray, buys the shown weapon through WeaponBuyFunc and refreshes its lock, buy
 * button and stat sliders. Update counts down the rewarded-video delay and saves setting sliders
 * while the settings panel is open, and AsynchronousLoad loads the gameplay scene behind a
 * progress bar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
public class MainMenue : MonoBehaviour
{
    /// <summary>
    /// Set by LevelsFunc, and by CurrentGameStatusFunc to the stored "LevelCompletes" count; being
    /// static, it keeps its value through the scene load started in AsynchronousLoad.
    /// </summary>
    public static int LevelNo = 1;

    /// <summary>
    /// Indexed like EquipeButtons: EquipedWeaponsFunc and DefaulPlayerWeapon store
    /// AllWeapons[Index]'s object name under "CurrentWeapon".
    /// </summary>
    public GameObject[] AllWeapons;


    /// <summary>
    /// BackFunc and SettingPanelFunc decide where to go from which of these panels is still active,
    /// so the settings panel opens over the current panel instead of replacing it.
    /// </summary>
    public GameObject MainPanel, LevelManagerPanel, SettingPanel, StorePanel, InAppPanel, LoadingPanel, VaultPanel, UnEquipedPanel;
    public Slider Sliderbar;
    public Text LoadingText;

    /// <summary>
    /// True when the in-app panel was opened from the store or a coin prompt; BackFunc then returns
    /// to the store instead of the main panel and clears it.
    /// </summary>
    public bool InappBackBool;

    /// <summary>
    /// The purchase branches in StoreBuyingFunc match weapons by object name but write fixed slots
    /// 0 to 6 of Lock, UnEquipeButtons and WeaponsArray, so these arrays must be in the same order:
    /// M1911, Shotgun, MP5, AK47, M4, Sniper, Frag Grenade.
    /// </summary>
    public GameObject[] WeaponsArray;
    public int WeaponIndex;
    public Slider BulletsSlider, AmmoSlider, SpeedSlider, ExtraSlider;
    /// <summary>
    /// Per weapon, x, y and z fill BulletsSlider, AmmoSlider and SpeedSlider for the weapon at
    /// WeaponIndex.
    /// </summary>
    public Vector3[] WeaponInfoValues;

    public GameObject QuitPanel;
    public Text[] CoinsText;
    /// <summary>
    /// ResetFunc saves this starting value as "PlayerCoins" on first run; afterwards
    /// CurrentGameStatusFunc reloads it from PlayerPrefs with 200 as the fallback.
    /// </summary>
    public int Coins = 200;

    public int[] WeaponPrices;
    public GameObject DonotEnoughCoinsPanel;

    public GameObject[] UnEquipeButtons;
    public GameObject[] EquipeButtons;

    /// <summary>
    /// One overlay per weapon slot; StoreBuyingFunc hides them all and reshows only the one for the
    /// shown weapon if it is not owned.
    /// </summary>
    public GameObject[] Lock;

    public AudioClip[] SoundMusicAudioClip;
    /// <summary>
    /// Element 0 is the music source and element 1 plays the button click (clip 1) on almost every
    /// callback.
    /// </summary>
    public AudioSource[] SoundMusicAudioSource;

    public Slider MusicSlider, SoundSlider, SensitivitySlider;
    public Toggle AutomaticFiringToggle;

    /// <summary>
    /// Slot 0 is always unlocked; slots 1 through "LevelCompletes" are hidden, so the array needs
    /// at least LevelCompletes + 1 entries.
    /// </summary>
    public GameObject[] LevelLocks;
    public GameObject BuyButton;

    /// <summary>
    /// Seconds left before a rewarded video may be offered; saved as "DelayTime" every frame, so
    /// the countdown resumes from that value after a reload but only advances while this menu's
    /// Update runs.
    /// </summary>
    public float delayInUnityRewarded;
    public GameObject NetworkError;

    public GameObject PlayButton;

    /// <summary>
    /// Order matters: ResetFunc must write the keys before CurrentGameStatusFunc reads them, and
    /// CurrentGameStatusFunc replaces Coins from PlayerPrefs before CoinsTextFunc displays it.
    /// </summary>
    void Start()
    {
        // A missing "PlayerCoins" key marks a first launch.
        if (!PlayerPrefs.HasKey("PlayerCoins")) ResetFunc();
        delayInUnityRewarded = PlayerPrefs.GetFloat("DelayTime");
        // Update's countdown uses Time.deltaTime, which is scaled by timeScale, so it only
        // advances with a nonzero scale.
        Time.timeScale = 1;
        DefaulPlayerWeapon();
        CurrentGameStatusFunc();
        CoinsTextFunc();

        // The "PlaymodeStore" flag opens the store instead of the main panel; it is cleared so
        // this happens once per setting.
        if (PlayerPrefs.GetInt("PlaymodeStore") == 1)
        {
            StorePanel.SetActive(true);
            MainPanel.SetActive(false);
            PlayerPrefs.SetInt("PlaymodeStore", 0);
        }

    }
    public void AdvertismentButton(string URL)
    {
        Application.OpenURL(URL);
    }
    void Update()
    {
        delayInUnityRewarded -= Time.deltaTime;
        // Written each frame so ShowUnityVideoAsRewarded and the next Start see the current
        // countdown.
        PlayerPrefs.SetFloat("DelayTime", delayInUnityRewarded);

        // While settings are shown, the slider values drive the volumes and are saved every frame;
        // sensitivity is only saved, not applied here.
        if (SettingPanel.activeSelf)
        {
            SoundMusicAudioSource[0].volume = MusicSlider.value;
            SoundMusicAudioSource[1].volume = SoundSlider.value;
            PlayerPrefs.SetFloat("MusicValue", SoundMusicAudioSource[0].volume);
            SoundMusicAudioSource[0].loop = true;
            PlayerPrefs.SetFloat("SoundValue", SoundMusicAudioSource[1].volume);
            PlayerPrefs.SetFloat("GameSensitivityFinal", SensitivitySlider.value);
        }

        // Escape on the main panel opens the quit panel, but not while settings are overlaid.
        if (MainPanel.activeSelf && Input.GetKeyDown(KeyCode.Escape) && !SettingPanel.activeSelf)
        {
            QuitFunc(1);
        }
    }
    /// <summary>
    /// Index is a string from the button. The checks are independent ifs with distinct strings, so
    /// only one branch runs. Both "StorePanelPlay" and "LevelManagerPanelPlay" load scene build
    /// index 1.
    /// </summary>
    public void PlayFunc(string Index)
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);

        if (Index == "MainPanelPlay")
        {
            Time.timeScale = 1f;
            LevelManagerPanel.SetActive(true);
            MainPanel.SetActive(false);

        }
        if (Index == "StorePanelPlay")
        {
            LoadingPanel.SetActive(true);
            StartCoroutine(AsynchronousLoad(1));
            StorePanel.SetActive(false);
        }
        if (Index == "VaultPanelPlay")
        {

            LevelManagerPanel.SetActive(true);
            StorePanel.SetActive(false);
            VaultPanel.SetActive(false);
            Time.timeScale = 1f;

        }
        if (Index == "LevelManagerPanelPlay")
        {
            // Music is muted before the gameplay scene starts loading.
            SoundMusicAudioSource[0].mute = true;
            LoadingPanel.SetActive(true);


            StartCoroutine(AsynchronousLoad(1));
            LevelManagerPanel.SetActive(false);

            Time.timeScale = 1;
            // Ads run unless "AdsRemove" was set to 1, which CoinsBuying does for cost 1.98.
            if (PlayerPrefs.GetInt("AdsRemove") == 0)
            {
                AdsManager.Instance.ShowUnityAddAndAdmob();
                AdsManager.Instance.HideBanner();
            }

        }

    }

    /// <summary>
    /// Opens settings over whichever of the three panels is active; each active panel adds its own
    /// click sound.
    /// </summary>
    public void SettingPanelFunc()
    {
        if (MainPanel.activeSelf)
        {
            SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
            SettingPanel.SetActive(true);
        }
        if (StorePanel.activeSelf)
        {
            SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
            SettingPanel.SetActive(true);
        }
        if (LevelManagerPanel.activeSelf)
        {
            SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
            SettingPanel.SetActive(true);
        }

    }
    /// <summary>
    /// Index 0 enters the store from the level panel and 1 from the main panel; any other value
    /// does nothing, and no click plays.
    /// </summary>
    public void StorePanelFunc(int Index)
    {
        if (Index == 0)
        {
            StorePanel.SetActive(true);
            LevelManagerPanel.SetActive(false);
            MainPanel.SetActive(false);
        }
        if (Index == 1)
        {

            StorePanel.SetActive(true);
            MainPanel.SetActive(false);
        }

    }

    /// <summary>
    /// The store and coin-prompt entries set InappBackBool so BackFunc's "InAppBack" returns to the
    /// store.
    /// </summary>
    public void InAppPanelFunc(string Index)
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        if (Index == "MainMenueInApp")
        {
            InAppPanel.SetActive(true);
            MainPanel.SetActive(false);

        }
        else if (Index == "StorePanelInApp")
        {
            InAppPanel.SetActive(true);
            StorePanel.SetActive(false);
            InappBackBool = true;
        }
        else if (Index == "DonotEnoughCoinsPanelInApp")
        {
            InAppPanel.SetActive(true);
            DonotEnoughCoinsPanel.SetActive(false);
            StorePanel.SetActive(false);
            InappBackBool = true;
        }
        else if (Index == "LevelSelectionInApp")
        {
            InAppPanel.SetActive(true);
            DonotEnoughCoinsPanel.SetActive(false);
            StorePanel.SetActive(false);
            InappBackBool = true;
        }
    }

    //  Asynchronous Loading With Loading Bar

    IEnumerator AsynchronousLoad(int scene)
    {
        // Yielding once lets the loading panel, activated just before, render a frame before
        // loading starts.
        yield return null;

        // LoadSceneAsync uses single mode by default, so this scene, and the coroutine with it,
        // ends when loading completes.
        AsyncOperation ao = SceneManager.LoadSceneAsync(scene);
        while (!ao.isDone)
        {
            // [0, 0.9] > [0, 1]
            float progress = Mathf.Clamp01(ao.progress / .9f);
            // Unity reports loading progress up to 0.9, so dividing by 0.9 fills the bar. For
            // example, progress 0.45 becomes 0.5 and shows "50 %".
            LoadingText.text = Mathf.RoundToInt(progress * 100) + " %";
            Sliderbar.value = progress;
            yield return null;
        }
    }
    /// <summary>
    /// The three "SettingPanelBack" checks return to whichever panel stayed active under the
    /// settings overlay. The rest form one else-if chain keyed by Index.
    /// </summary>
    public void BackFunc(string Index)
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);

        if (Index == "LevelManagerBack")
        {
            MainPanel.SetActive(true);
            LevelManagerPanel.SetActive(false);
            if (PlayerPrefs.GetInt("AdsRemove") == 0)
            {
                AdsManager.Instance.ShowInterstitialAndUnityFunc();
            }
        }
        //for level manager
        if (Index == "SettingPanelBack" && LevelManagerPanel.activeSelf)
        {
            LevelManagerPanel.SetActive(true);
            SettingPanel.SetActive(false);
        }

        // for main panel
        if (Index == "SettingPanelBack" && MainPanel.activeSelf)
        {
            MainPanel.SetActive(true);
            SettingPanel.SetActive(false);
        }

        // for store Panel
        if (Index == "SettingPanelBack" && StorePanel.activeSelf)
        {
            StorePanel.SetActive(true);
            SettingPanel.SetActive(false);
        }
        // If the level panel is still active, the in-app panel only closes over it; otherwise
        // InappBackBool chooses between the main panel and the store.
        if (Index == "InAppBack" && !LevelManagerPanel.activeSelf)
        {
            if (!InappBackBool)
            {
                MainPanel.SetActive(true);
                InAppPanel.SetActive(false);
            }
            else
            {

                StorePanel.SetActive(true);
                InAppPanel.SetActive(false);
                InappBackBool = false;
            }

        }
        else if (Index == "InAppBack" && LevelManagerPanel.activeSelf)
        {
            InAppPanel.SetActive(false);
            InappBackBool = false;
        }
        else if (Index == "StorePanelBack")
        {
            MainPanel.SetActive(true);
            StorePanel.SetActive(false);

        }
        else if (Index == "DonotEnoughCoinsPanelBack")
        {

            // Without the flag it returns to the store; with it, both panels close and the flag is
            // cleared.
            if (!InappBackBool)
            {
                DonotEnoughCoinsPanel.SetActive(false);
                StorePanel.SetActive(true);

            }
            else
            {
                DonotEnoughCoinsPanel.SetActive(false);
                StorePanel.SetActive(false);
                InappBackBool = false;
            }

        }
        else if (Index == "VaultPanelBack")
        {
            StorePanel.SetActive(true);
            VaultPanel.SetActive(false);
        }
        else if (Index == "UnEquipedPanelBack")
        {
            UnEquipedPanel.SetActive(false);
        }
    }
    /// <summary>
    /// Index 1 shows the next weapon, 2 the previous and 3 buys the shown one; any other value only
    /// refreshes the display. StoreUnEquipedPanelFunc calls it with 1.
    /// </summary>
    public void StoreBuyingFunc(int Index)
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        if (Index == 1)
        {
            foreach (GameObject item in WeaponsArray)
            {
                item.SetActive(false);
            }
            // With 7 weapons, index 6 becomes 7 and wraps to 0.
            if (WeaponIndex < WeaponsArray.Length)
                WeaponIndex++;

            if (WeaponIndex == WeaponsArray.Length)
            {
                WeaponIndex = 0;
            }


        }
        else if (Index == 2)
        {
            foreach (GameObject item in WeaponsArray)
            {
                item.SetActive(false);
            }
            // Index 0 becomes -1 and wraps to the last slot, 6 with 7 weapons.
            if (WeaponIndex >= 0)
                WeaponIndex--;

            if (WeaponIndex < 0)
            {
                WeaponIndex = WeaponsArray.Length - 1;
            }

        }
        else if (Index == 3)
        {

            // A purchase needs a known name and a price no higher than Coins. An owned weapon (Buy
            // true) does nothing. A price above Coins, or an unknown name, fails every branch and
            // shows the not-enough-coins panel.
            if (WeaponsArray[WeaponIndex].gameObject.name == "M1911" && WeaponPrices[WeaponIndex] <= Coins)
            {
                if (!WeaponsArray[WeaponIndex].GetComponent<WeaponsRotation>().Buy)
                {
                    // The saved 1 is what CurrentGameStatusFunc reads on the next Start to restore
                    // ownership.
                    PlayerPrefs.SetInt("M1911", 1);
                    UnEquipeButtons[0].SetActive(false);
                    Lock[0].SetActive(false);
                    WeaponsArray[0].GetComponent<WeaponsRotation>().Buy = true;
                    WeaponBuyFunc();
                }

            }

            else if (WeaponsArray[WeaponIndex].gameObject.name == "Shotgun" && WeaponPrices[WeaponIndex] <= Coins)
            {
                if (!WeaponsArray[WeaponIndex].GetComponent<WeaponsRotation>().Buy)
                {
                    PlayerPrefs.SetInt("Shotgun", 1);
                    UnEquipeButtons[1].SetActive(false);
                    Lock[1].SetActive(false);
                    WeaponsArray[1].GetComponent<WeaponsRotation>().Buy = true;
                    WeaponBuyFunc();
                }

            }

            else if (WeaponsArray[WeaponIndex].gameObject.name == "MP5" && WeaponPrices[WeaponIndex] <= Coins)
            {
                if (!WeaponsArray[WeaponIndex].GetComponent<WeaponsRotation>().Buy)
                {
                    PlayerPrefs.SetInt("MP5", 1);
                    UnEquipeButtons[2].SetActive(false);
                    Lock[2].SetActive(false);
                    WeaponsArray[2].GetComponent<WeaponsRotation>().Buy = true;
                    WeaponBuyFunc();
                }

            }

            else if (WeaponsArray[WeaponIndex].gameObject.name == "AK47" && WeaponPrices[WeaponIndex] <= Coins)
            {
                if (!WeaponsArray[WeaponIndex].GetComponent<WeaponsRotation>().Buy)
                {
                    PlayerPrefs.SetInt("AK47", 1);
                    UnEquipeButtons[3].SetActive(false);
                    Lock[3].SetActive(false);
                    WeaponsArray[3].GetComponent<WeaponsRotation>().Buy = true;
                    WeaponBuyFunc();
                }

            }
            else if (WeaponsArray[WeaponIndex].gameObject.name == "M4" && WeaponPrices[WeaponIndex] <= Coins)
            {
                if (!WeaponsArray[WeaponIndex].GetComponent<WeaponsRotation>().Buy)
                {
                    PlayerPrefs.SetInt("M4", 1);
                    UnEquipeButtons[4].SetActive(false);
                    Lock[4].SetActive(false);
                    WeaponsArray[4].GetComponent<WeaponsRotation>().Buy = true;
                    WeaponBuyFunc();
                }

            }
            else if (WeaponsArray[WeaponIndex].gameObject.name == "Sniper" && WeaponPrices[WeaponIndex] <= Coins)
            {
                if (!WeaponsArray[WeaponIndex].GetComponent<WeaponsRotation>().Buy)
                {
                    PlayerPrefs.SetInt("Sniper", 1);
                    UnEquipeButtons[5].SetActive(false);
                    Lock[5].SetActive(false);
                    WeaponsArray[5].GetComponent<WeaponsRotation>().Buy = true;
                    WeaponBuyFunc();
                }

            }
            else if (WeaponsArray[WeaponIndex].gameObject.name == "Frag Grenade" && WeaponPrices[WeaponIndex] <= Coins)
            {
                if (!WeaponsArray[WeaponIndex].GetComponent<WeaponsRotation>().Buy)
                {
                    PlayerPrefs.SetInt("Frag Grenade", 1);
                    UnEquipeButtons[6].SetActive(false);
                    Lock[6].SetActive(false);
                    WeaponsArray[6].GetComponent<WeaponsRotation>().Buy = true;
                    WeaponBuyFunc();
                }

            }

            // not enough coins
            else
            {
                DonotEnoughCoinsPanel.SetActive(true);
            }
        }

        // This runs after every Index: it hides every lock and the buy button, then reshows them
        // only for an unowned weapon.
        foreach (GameObject item in Lock)
        {
            item.SetActive(false);
        }
        BuyButton.SetActive(false);
        // For example, if the Shotgun is shown and "Shotgun" is still 0, Lock[WeaponIndex] and
        // BuyButton become visible.
        if (WeaponsArray[WeaponIndex].gameObject.name == "M1911" && PlayerPrefs.GetInt("M1911") == 0)
        {
            Lock[WeaponIndex].SetActive(true);
            BuyButton.SetActive(true);
        }

        if (WeaponsArray[WeaponIndex].gameObject.name == "Shotgun" && PlayerPrefs.GetInt("Shotgun") == 0)
        {
            Lock[WeaponIndex].SetActive(true);
            BuyButton.SetActive(true);
        }
        if (WeaponsArray[WeaponIndex].gameObject.name == "MP5" && PlayerPrefs.GetInt("MP5") == 0)
        {
            Lock[WeaponIndex].SetActive(true);
            BuyButton.SetActive(true);
        }
        if (WeaponsArray[WeaponIndex].gameObject.name == "AK47" && PlayerPrefs.GetInt("AK47") == 0)
        {
            Lock[WeaponIndex].SetActive(true);
            BuyButton.SetActive(true);
        }
        if (WeaponsArray[WeaponIndex].gameObject.name == "M4" && PlayerPrefs.GetInt("M4") == 0)
        {
            Lock[WeaponIndex].SetActive(true);
            BuyButton.SetActive(true);
        }
        if (WeaponsArray[WeaponIndex].gameObject.name == "Sniper" && PlayerPrefs.GetInt("Sniper") == 0)
        {
            Lock[WeaponIndex].SetActive(true);
            BuyButton.SetActive(true);
        }
        if (WeaponsArray[WeaponIndex].gameObject.name == "Frag Grenade" && PlayerPrefs.GetInt("Frag Grenade") == 0)
        {
            Lock[WeaponIndex].SetActive(true);
            BuyButton.SetActive(true);
        }


        BulletsSlider.value = WeaponInfoValues[WeaponIndex].x;
        AmmoSlider.value = WeaponInfoValues[WeaponIndex].y;
        SpeedSlider.value = WeaponInfoValues[WeaponIndex].z;
        // This slider gets a fresh random value in 0.2 to 0.9 on each refresh, not a stored stat.
        ExtraSlider.value = Random.Range(0.2f, 0.9f);


        // After Index 1 or 2 hid every model, only the weapon at WeaponIndex is shown.
        WeaponsArray[WeaponIndex].SetActive(true);
    }

    /// <summary>
    /// Records the chosen level and shows the play button, which LevelLockFunc hides again for
    /// locked slots.
    /// </summary>
    public void LevelsFunc(int level)
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);

        LevelNo = level;
        PlayButton.SetActive(true);
    }
    /// <summary>
    /// Coins are saved on every call. q 1 opens the quit panel, 2 cancels with an ad unless ads are
    /// removed, and 3 quits the application.
    /// </summary>
    public void QuitFunc(int q)
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        PlayerPrefs.SetInt("PlayerCoins", Coins);
        if (q == 1)
        {
            QuitPanel.SetActive(true);
            MainPanel.SetActive(false);
        }
        if (q == 2)
        {
            QuitPanel.SetActive(false);
            MainPanel.SetActive(true);
            if (PlayerPrefs.GetInt("AdsRemove") == 0)
            {
                AdsManager.Instance.ShowUnityAddAndAdmob();
            }

        }
        if (q == 3)
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// Relies on StoreBuyingFunc having checked the price against Coins for the same WeaponIndex;
    /// for example, 200 coins and price 150 leave 50.
    /// </summary>
    public void WeaponBuyFunc()
    {
        Coins -= WeaponPrices[WeaponIndex];
        PlayerPrefs.SetInt("PlayerCoins", Coins);
        CoinsTextFunc();
    }

    /// <summary>
    /// Writes Coins to every label and saves it, so any Coins change followed by this call is
    /// persisted.
    /// </summary>
    public void CoinsTextFunc()
    {
        foreach (Text item in CoinsText)
        {
            item.text = Coins + string.Empty;
        }
        PlayerPrefs.SetInt("PlayerCoins", Coins);
    }
    /// <summary>
    /// The product is chosen by exact equality with these float literals, so buttons must pass
    /// exactly these values; for example, 1.49 adds 5000 coins. Any other cost only refreshes the
    /// labels.
    /// </summary>
    public void CoinsBuying(float cost)
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);

        if (cost == 1.98f)
        {
            PlayerPrefs.SetInt("AdsRemove", 1);

        }
        else if (cost == 1.49f)
        {
            Coins += 5000;
        }
        else if (cost == 1.99f)
        {
            Coins += 10000;
        }
        else if (cost == 2.99f)
        {
            Coins += 20000;
        }
        else if (cost == 100f)
        {

            Coins += 100;
        }
        else if (cost == 5f)
        {
            PlayerPrefs.SetInt("LevelCompletes", 20);
            // After "LevelCompletes" is set to 20, this hides LevelLocks 1 to 20, which needs at
            // least 21 entries.
            for (int i = 1; i <= PlayerPrefs.GetInt("LevelCompletes", 1); i++)
            {
                LevelLocks[i].SetActive(false);
            }

        }
        CoinsTextFunc();
    }

    public void VaultFunc()
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        VaultPanel.SetActive(true);
        StorePanel.SetActive(false);
        if (PlayerPrefs.GetInt("AdsRemove") == 0)

        {
            AdsManager.Instance.ShowUnityAddAndAdmob();
        }
    }

    /// <summary>
    /// Writes a default for every persisted key. Coins is saved as its current field value, which
    /// is the initial 200 when Start calls this before CurrentGameStatusFunc loads coins.
    /// </summary>
    public void ResetFunc()
    {
        PlayerPrefs.SetInt("M1911", 1);
        PlayerPrefs.SetInt("Shotgun", 0);
        PlayerPrefs.SetInt("MP5", 0);
        PlayerPrefs.SetInt("AK47", 0);
        PlayerPrefs.SetInt("M4", 0);
        PlayerPrefs.SetInt("Sniper", 0);
        PlayerPrefs.SetInt("Frag Grenade", 0);


        PlayerPrefs.SetString("CurrentWeapon", "M1911");
        PlayerPrefs.SetInt("PlaymodeStore", 0);

        PlayerPrefs.SetInt("PlayerCoins", Coins);
        PlayerPrefs.SetInt("LevelCompletes", 1);
        PlayerPrefs.SetInt("AdsRemove", 0);
        PlayerPrefs.SetInt("CountUnityVideo", 0);
        // The delay starts negative, so ShowUnityVideoAsRewarded's delay check passes at once.
        PlayerPrefs.SetFloat("DelayTime", -23255);


        // Every weapon starts unowned with its button visible, then the starting weapon's button
        // at slot 0 is hidden.
        foreach (GameObject item in UnEquipeButtons)
        {
            item.SetActive(true);

        }

        UnEquipeButtons[0].SetActive(false);


        PlayerPrefs.SetFloat("MusicValue", 1);
        SoundMusicAudioSource[0].volume = PlayerPrefs.GetFloat("MusicValue");
        MusicSlider.value = SoundMusicAudioSource[0].volume;

        PlayerPrefs.SetFloat("SoundValue", 1);
        SoundMusicAudioSource[1].volume = PlayerPrefs.GetFloat("SoundValue");

        SoundSlider.value = SoundMusicAudioSource[1].volume;


        PlayerPrefs.SetInt("AutomaticFiringbool", 1);
        AutomaticFiringToggle.isOn = true;



        PlayerPrefs.SetFloat("GameSensitivityFinal", 4);

    }

    /// <summary>
    /// Index is one higher than the slot stored. For example, 3 stores WeaponIndex 2; if
    /// StoreUnEquipedPanelFunc follows, its StoreBuyingFunc(1) advances it to 3 and shows
    /// WeaponsArray[3].
    /// </summary>
    public void UnEquipedWeaponsFunc(int Index)
    {
        WeaponIndex = Index - 1;
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);

        UnEquipedPanel.SetActive(true);
    }

    /// <summary>
    /// Resets the tint of every equip button, highlights the chosen one and saves
    /// AllWeapons[Index]'s name as the weapon to use.
    /// </summary>
    public void EquipedWeaponsFunc(int Index)
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);

        foreach (GameObject item in EquipeButtons)
        {
            item.GetComponent<Button>().image.color = new Color(255, 255, 255);
        }
        EquipeButtons[Index].GetComponent<Button>().image.color = new Color(0, 255, 0);


        PlayerPrefs.SetString("CurrentWeapon", AllWeapons[Index].gameObject.name);
    }

    public void StoreUnEquipedPanelFunc()
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        StorePanel.SetActive(true);
        UnEquipedPanel.SetActive(false);
        VaultPanel.SetActive(false);
        StoreBuyingFunc(1);
    }
    /// <summary>
    /// Runs on every Start. It marks the M1911 as owned, makes AllWeapons[0] the current weapon
    /// again, unlocks level slot 0 and shows the play button.
    /// </summary>
    public void DefaulPlayerWeapon()
    {

        UnEquipeButtons[0].SetActive(false);
        PlayerPrefs.SetInt("M1911", 1);
        Lock[0].SetActive(false);
        PlayerPrefs.SetString("CurrentWeapon", AllWeapons[0].gameObject.name);
        WeaponsArray[0].GetComponent<WeaponsRotation>().Buy = true;
        LevelLocks[0].SetActive(false);
        PlayButton.SetActive(true);

    }
    /// <summary>
    /// Mirrors PlayerPrefs into the UI. Each weapon flag of 1 hides its unequip button and sets
    /// Buy. It also restores coins, level unlocks, LevelNo, audio, sensitivity and auto-fire, and
    /// sets the store sliders for weapon 0.
    /// </summary>
    public void CurrentGameStatusFunc()
    {

        if (PlayerPrefs.GetInt("M1911") == 1)
        {

            UnEquipeButtons[0].SetActive(false);
            WeaponsArray[0].GetComponent<WeaponsRotation>().Buy = true;
            BuyButton.SetActive(false);

            Lock[0].SetActive(false);
        }

        if (PlayerPrefs.GetInt("Shotgun") == 1)
        {

            UnEquipeButtons[1].SetActive(false);
            WeaponsArray[1].GetComponent<WeaponsRotation>().Buy = true;


        }

        if (PlayerPrefs.GetInt("MP5") == 1)
        {

            UnEquipeButtons[2].SetActive(false);
            WeaponsArray[2].GetComponent<WeaponsRotation>().Buy = true;


        }
        if (PlayerPrefs.GetInt("AK47") == 1)
        {

            UnEquipeButtons[3].SetActive(false);
            WeaponsArray[3].GetComponent<WeaponsRotation>().Buy = true;


        }
        if (PlayerPrefs.GetInt("M4") == 1)
        {

            UnEquipeButtons[4].SetActive(false);
            WeaponsArray[4].GetComponent<WeaponsRotation>().Buy = true;


        }
        if (PlayerPrefs.GetInt("Sniper") == 1)
        {

            UnEquipeButtons[5].SetActive(false);
            WeaponsArray[5].GetComponent<WeaponsRotation>().Buy = true;


        }
        if (PlayerPrefs.GetInt("Frag Grenade") == 1)
        {

            UnEquipeButtons[6].SetActive(false);
            WeaponsArray[6].GetComponent<WeaponsRotation>().Buy = true;


        }

        Coins = PlayerPrefs.GetInt("PlayerCoins", 200);


        // levels
        LevelLocks[0].SetActive(false);
        // For example, "LevelCompletes" 3 hides LevelLocks 1, 2 and 3 in addition to slot 0.
        for (int i = 1; i <= PlayerPrefs.GetInt("LevelCompletes", 1); i++)
        {
            LevelLocks[i].SetActive(false);
        }

        LevelNo = PlayerPrefs.GetInt("LevelCompletes", 1);

        //setting

        SensitivitySlider.value = PlayerPrefs.GetFloat("GameSensitivityFinal", 4);

        // Volumes fall back to 1 when the keys are missing, and the sliders are set from the
        // sources so Update saves them back unchanged.
        SoundMusicAudioSource[0].volume = PlayerPrefs.GetFloat("MusicValue", 1);
        MusicSlider.value = SoundMusicAudioSource[0].volume;
        SoundMusicAudioSource[0].PlayOneShot(SoundMusicAudioClip[0]);


        SoundMusicAudioSource[1].volume = PlayerPrefs.GetFloat("SoundValue", 1);
        SoundSlider.value = SoundMusicAudioSource[1].volume;

        PlayerPrefs.GetInt("AutomaticFiringbool", 1);
        // A missing key counts as automatic firing on.
        if (PlayerPrefs.GetInt("AutomaticFiringbool", 1) == 1)
        {
            AutomaticFiringToggle.isOn = true;
        }
        else
        {
            AutomaticFiringToggle.isOn = false;

        }


        //  for weapon store

        BulletsSlider.value = WeaponInfoValues[0].x;
        AmmoSlider.value = WeaponInfoValues[0].y;
        SpeedSlider.value = WeaponInfoValues[0].z;

    }
    public void RateUsFunc()
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.shooter");
    }
    public void MoreGamesFunc()
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);

        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }


    /// <summary>
    /// Only the controls are reset here; Update saves the new slider values while the settings
    /// panel is open.
    /// </summary>
    public void DefaultSliderValues()
    {
        MusicSlider.value = 1;
        SoundSlider.value = 1;
        SensitivitySlider.value = 4;
        PlayerPrefs.SetInt("AutomaticFiringbool", 1);
        AutomaticFiringToggle.isOn = true;

    }
    public void LevelLockFunc()
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        PlayButton.SetActive(false);
    }
    /// <summary>
    /// Saves the toggle as 1 or 0, which CurrentGameStatusFunc reads back on Start.
    /// </summary>
    public void AutomaticFiringToggleFunc()
    {
        if (AutomaticFiringToggle.isOn == true)
        {
            PlayerPrefs.SetInt("AutomaticFiringbool", 1);
        }
        else
        {
            PlayerPrefs.SetInt("AutomaticFiringbool", 0);

        }
    }

    /// <summary>
    /// While the delay is at or below zero, up to 3 videos are allowed, each granting 100 coins in
    /// the same call. A press after the third starts a 900-second cooldown and plays no video. A
    /// press during the cooldown shows the error panel and resets the count, so 3 more videos are
    /// allowed once the cooldown ends.
    /// </summary>
    public void ShowUnityVideoAsRewarded()
    {
        if (delayInUnityRewarded <= 0)
        {
            if (PlayerPrefs.GetInt("CountUnityVideo", 0) < 3)
            {
                // Not ready shows the error panel, and no count or coins are added.
                if (Advertisement.IsReady())
                {
                    PlayerPrefs.SetInt("CountUnityVideo", PlayerPrefs.GetInt("CountUnityVideo") + 1);
                    AdsManager.Instance.ShowUnityAdd();
                    Coins += 100;
                    CoinsTextFunc();
                }
                else
                {
                    NetworkError.SetActive(true);
                }
            }
            else
            {
                PlayerPrefs.SetFloat("DelayTime", 900);
                delayInUnityRewarded = PlayerPrefs.GetFloat("DelayTime");
            }
        }

        else
        {
            NetworkError.SetActive(true);
            PlayerPrefs.SetInt("CountUnityVideo", 0);
        }


    }
    public void OkNetworkErroFunc()
    {
        NetworkError.SetActive(false);
    }
}
