/*
 * Drives the main menu as a player would, through Host.Do lines, and checks the open panels, the
 * coins, the saved prefs and what the ad and link handlers print. Expected numbers start from the
 * 200 coins OpeningTheMenu finds on a first launch. Steps pairs each line with the panels expected
 * after it, and OpenPanels names them in a fixed order. Purchases are made by calling CoinsBuying
 * directly, since Host refuses it as a typed line.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Names come out in this array's order, not the order opened, so "LevelManagerPanel
    /// SettingPanel" means both are active whichever came first; "" means none is.
    /// </summary>
    static string OpenPanels(MainMenue menu) => string.Join(" ", new[]
    {
        menu.MainPanel, menu.LevelManagerPanel, menu.StorePanel, menu.VaultPanel, menu.UnEquipedPanel, menu.InAppPanel,
        menu.SettingPanel, menu.DonotEnoughCoinsPanel, menu.QuitPanel, menu.NetworkError, menu.LoadingPanel
    }.Where(panel => panel.activeSelf).Select(panel => panel.name));

    // Each line, then the panels that must be open after it.
    static void Steps(MainMenue menu, params string[] steps)
    {
        // Lines and expected panels alternate, so the count must be even; a failure names the line
        // and the panels it actually left open.
        for (int i = 0; i < steps.Length; i += 2)
        {
            Host.Do(steps[i]);
            Assert.True(steps[i + 1] == OpenPanels(menu), steps[i] + " opened " + OpenPanels(menu));
        }
    }

    [Fact]
    public void OpeningTheMenu()
    {
        MainMenue menu = Play.Menu();
        Assert.Equal("MainPanel", OpenPanels(menu));
        Assert.All(menu.CoinsText, text => Assert.Equal("200", text.text));
        Assert.True(menu.WeaponsArray[0].GetComponent<WeaponsRotation>().Buy);
        Assert.False(menu.WeaponsArray[1].GetComponent<WeaponsRotation>().Buy);
        Assert.Equal("M1911", PlayerPrefs.GetString("CurrentWeapon"));
        // Levels 0 and 1 start unlocked and level 2 locked; music plays, and the settings default
        // to 1, 1 and 4 with automatic firing on.
        Assert.Equal(new[] { false, false, true }, menu.LevelLocks.Take(3).Select(levelLock => levelLock.activeSelf));
        Assert.True(menu.SoundMusicAudioSource[0].isPlaying);
        Assert.Equal(new[] { 1f, 1f, 4f }, new[] { menu.MusicSlider.value, menu.SoundSlider.value, menu.SensitivitySlider.value });
        Assert.True(menu.AutomaticFiringToggle.isOn);
    }

    [Fact]
    public void MovingBetweenThePanels()
    {
        MainMenue menu = Play.Menu();
        // The argument of PlayFunc, InAppPanelFunc and BackFunc names where the button sits, so
        // each Back returns to the panel it came from, and the settings panel lies over whichever
        // panel was open.
        Steps(menu,
            "PlayFunc MainPanelPlay", "LevelManagerPanel",
            "SettingPanelFunc", "LevelManagerPanel SettingPanel", "BackFunc SettingPanelBack", "LevelManagerPanel",
            "InAppPanelFunc LevelSelectionInApp", "LevelManagerPanel InAppPanel", "BackFunc InAppBack", "LevelManagerPanel",
            "BackFunc LevelManagerBack", "MainPanel",
            "SettingPanelFunc", "MainPanel SettingPanel", "BackFunc SettingPanelBack", "MainPanel",
            "InAppPanelFunc MainMenueInApp", "InAppPanel", "BackFunc InAppBack", "MainPanel",
            "StorePanelFunc 1", "StorePanel",
            "SettingPanelFunc", "StorePanel SettingPanel", "BackFunc SettingPanelBack", "StorePanel",
            "InAppPanelFunc StorePanelInApp", "InAppPanel", "BackFunc InAppBack", "StorePanel",
            "VaultFunc", "VaultPanel", "BackFunc VaultPanelBack", "StorePanel",
            "VaultFunc", "VaultPanel", "UnEquipedWeaponsFunc 3", "VaultPanel UnEquipedPanel",
            "BackFunc UnEquipedPanelBack", "VaultPanel", "UnEquipedWeaponsFunc 3", "VaultPanel UnEquipedPanel",
            "StoreUnEquipedPanelFunc", "StorePanel");
        Assert.True(menu.WeaponsArray[3].activeSelf);
        // With the AK47 shown, its price of 800 is over the 200 coins, so buying opens
        // DonotEnoughCoinsPanel.
        Steps(menu,
            "StoreBuyingFunc 3", "StorePanel DonotEnoughCoinsPanel", "BackFunc DonotEnoughCoinsPanelBack", "StorePanel",
            "StoreBuyingFunc 3", "StorePanel DonotEnoughCoinsPanel", "InAppPanelFunc DonotEnoughCoinsPanelInApp", "InAppPanel",
            "BackFunc InAppBack", "StorePanel",
            "VaultFunc", "VaultPanel", "PlayFunc VaultPanelPlay", "LevelManagerPanel",
            "StorePanelFunc 0", "StorePanel", "BackFunc StorePanelBack", "MainPanel");
    }

    [Fact]
    public void QuitDialog()
    {
        MainMenue menu = Play.Menu();
        // Escape is ignored while settings or the store are open and opens QuitPanel only from the
        // bare main panel; QuitFunc 2 closes the dialog, QuitFunc 3 quits, and the coins stay
        // saved.
        Steps(menu, "SettingPanelFunc", "MainPanel SettingPanel", "Escape", "MainPanel SettingPanel", "BackFunc SettingPanelBack", "MainPanel",
            "Escape", "QuitPanel", "QuitFunc 2", "MainPanel", "StorePanelFunc 1", "StorePanel", "Escape", "StorePanel",
            "BackFunc StorePanelBack", "MainPanel", "Escape", "QuitPanel");
        Assert.True(Application.isPlaying);
        Host.Do("QuitFunc 3");
        Assert.False(Application.isPlaying);
        Assert.Equal(200, PlayerPrefs.GetInt("PlayerCoins"));
    }

    [Fact]
    public void BrowsingTheStoreWrapsRound()
    {
        MainMenue menu = Play.Menu();
        Host.Do("StorePanelFunc 1");
        Host.Do("StoreBuyingFunc 2");
        // From weapon 0, StoreBuyingFunc 2 steps back and wraps to weapon 6, locked and for sale;
        // StoreBuyingFunc 1 steps forward and wraps to weapon 0, which is owned, so no lock or buy
        // button shows.
        Assert.Equal(new[] { 6 }, Enumerable.Range(0, 7).Where(i => menu.WeaponsArray[i].activeSelf));
        Assert.True(menu.Lock[6].activeSelf && menu.BuyButton.activeSelf);
        Assert.Equal(menu.WeaponInfoValues[6], new Vector3(menu.BulletsSlider.value, menu.AmmoSlider.value, menu.SpeedSlider.value));
        Host.Do("StoreBuyingFunc 1");
        Assert.Equal(new[] { 0 }, Enumerable.Range(0, 7).Where(i => menu.WeaponsArray[i].activeSelf));
        Assert.False(menu.Lock[0].activeSelf || menu.BuyButton.activeSelf);
        Assert.Equal(menu.WeaponInfoValues[0].x, menu.BulletsSlider.value);
    }

    [Fact]
    public void BuyingAWeapon()
    {
        MainMenue menu = Play.Menu();
        Host.Do("StorePanelFunc 1");
        // Steps to the Shotgun and buys it: 200 − 150 = 50 coins, saved under the weapon's name.
        Host.Do("StoreBuyingFunc 1");
        Host.Do("StoreBuyingFunc 3");
        Assert.All(menu.CoinsText, text => Assert.Equal("50", text.text));
        Assert.False(menu.Lock[1].activeSelf || menu.UnEquipeButtons[1].activeSelf || menu.BuyButton.activeSelf);
        Assert.True(menu.WeaponsArray[1].GetComponent<WeaponsRotation>().Buy);
        Assert.Equal(1, PlayerPrefs.GetInt("Shotgun"));
        Host.Do("StoreBuyingFunc 3");
        Assert.Equal(50, menu.Coins);
        Host.Do("StoreBuyingFunc 1");
        // The MP5 at 400 is over 50, so the not-enough-coins panel opens and its lock stays.
        Host.Do("StoreBuyingFunc 3");
        Assert.True(menu.DonotEnoughCoinsPanel.activeSelf);
        Assert.Equal(50, menu.Coins);
        Assert.True(menu.Lock[2].activeSelf);
        // LoadScene doesn't clear PlayerPrefs, so the rebuilt menu reads back the 50 coins and the
        // Shotgun purchase in its first frame.
        SceneManager.LoadScene(0);
        PlayerLoop.Frame(Host.FrameSeconds);
        menu = Play.Find<MainMenue>();
        Assert.All(menu.CoinsText, text => Assert.Equal("50", text.text));
        Assert.True(menu.WeaponsArray[1].GetComponent<WeaponsRotation>().Buy);
    }

    [Fact]
    public void EquippingAWeapon()
    {
        MainMenue menu = Play.Menu();
        Host.Do("VaultFunc");
        Host.Do("EquipedWeaponsFunc 3");
        // The equipped button turns (0, 255, 0), every other one stays (255, 255, 255), and AK47
        // is saved as the current weapon.
        Assert.Equal(new Color(0, 255, 0), menu.EquipeButtons[3].GetComponent<UnityEngine.UI.Button>().image.color);
        Assert.All(menu.EquipeButtons.Where((button, i) => i != 3), button => Assert.Equal(new Color(255, 255, 255), button.GetComponent<UnityEngine.UI.Image>().color));
        Assert.Equal("AK47", PlayerPrefs.GetString("CurrentWeapon"));
    }

    [Fact]
    public void ChoosingALevel()
    {
        MainMenue menu = Play.Menu();
        Host.Do("PlayFunc MainPanelPlay");
        Host.Do("LevelLockFunc");
        Assert.False(menu.PlayButton.activeSelf);
        Host.Do("LevelsFunc 3");
        Assert.Equal(3, MainMenue.LevelNo);
        Assert.True(menu.PlayButton.activeSelf);
    }

    [Fact]
    public void StartingALevel()
    {
        MainMenue menu = Play.Menu();
        Host.Do("PlayFunc MainPanelPlay");
        string said = Play.Said("LevelsFunc 4", "PlayFunc LevelManagerPanelPlay");
        Assert.Contains("Ad: Unity Ads video and AdMob interstitial", said);
        Assert.True(menu.SoundMusicAudioSource[0].mute);
        Assert.Equal("LoadingPanel", OpenPanels(menu));
        // Each frame adds 0.3 to the load's progress; 0.3 of the 0.9 at which the scene swaps
        // shows as 33 % and a bar of 1/3.
        Assert.Equal("0 %", menu.LoadingText.text);
        PlayerLoop.Frame(Host.FrameSeconds);
        Assert.Equal("33 %", menu.LoadingText.text);
        Assert.Equal(1 / 3f, menu.Sliderbar.value, 3);
        // 30 frames are more than the load needs, so the level scene with level 4 active has
        // replaced the menu.
        Host.Do("wait 1");
        Assert.True(Play.Find<ExtraWork>().AllLevels[4].activeSelf);

        menu = Play.Menu();
        // The 1.98 purchase removes ads, so starting a level then shows none.
        menu.CoinsBuying(1.98f);
        Host.Do("PlayFunc MainPanelPlay");
        Assert.DoesNotContain("Ad:", Play.Said("PlayFunc LevelManagerPanelPlay"));

        menu = Play.Menu();
        Host.Do("StorePanelFunc 1");
        Host.Do("PlayFunc StorePanelPlay");
        Assert.Equal("LoadingPanel", OpenPanels(menu));
        Assert.False(menu.SoundMusicAudioSource[0].mute);
        Host.Do("wait 1");
        Assert.True(Play.Find<ExtraWork>().AllLevels[1].activeSelf);
    }

    [Fact]
    public void SettingsAreSetAndSavedWhileTheirPanelIsOpen()
    {
        MainMenue menu = Play.Menu();
        Host.Do("set MusicSlider 0.4");
        // While the settings panel is closed a slider change is neither applied to the volume nor
        // saved.
        Assert.Equal(1, menu.SoundMusicAudioSource[0].volume);
        Assert.Equal(1, PlayerPrefs.GetFloat("MusicValue"));
        Host.Do("SettingPanelFunc");
        Host.Do("set SoundSlider 0.3");
        Host.Do("set SensitivitySlider 7");
        Assert.Equal(new[] { 0.4f, 0.3f }, menu.SoundMusicAudioSource.Select(source => source.volume));
        Assert.Equal(new[] { 0.4f, 0.3f, 7f }, new[] { "MusicValue", "SoundValue", "GameSensitivityFinal" }.Select(key => PlayerPrefs.GetFloat(key)));
        Host.Do("set AutomaticFiringToggle off");
        Assert.Equal(0, PlayerPrefs.GetInt("AutomaticFiringbool"));
        Host.Do("DefaultSliderValues");
        Assert.Equal(new[] { 1f, 1f, 4f }, new[] { "MusicValue", "SoundValue", "GameSensitivityFinal" }.Select(key => PlayerPrefs.GetFloat(key)));
        Assert.True(menu.AutomaticFiringToggle.isOn);
        // Off then on is needed because the toggle reports only changes, and the reset left it on.
        Host.Do("set AutomaticFiringToggle off");
        Host.Do("set AutomaticFiringToggle on");
        Assert.Equal(1, PlayerPrefs.GetInt("AutomaticFiringbool"));
    }

    [Fact]
    public void PurchasesAreCreditedOnlyByTheStoreCallback()
    {
        MainMenue menu = Play.Menu();
        Assert.Contains("No button calls CoinsBuying", Play.Said("CoinsBuying 1.49"));
        Assert.Equal(200, menu.Coins);
        menu.CoinsBuying(1.49f);
        menu.CoinsBuying(1.99f);
        menu.CoinsBuying(2.99f);
        menu.CoinsBuying(100);
        // The four purchases together add 35300 − 200 = 35100 coins and leave ads on.
        Assert.All(menu.CoinsText, text => Assert.Equal("35300", text.text));
        Assert.Equal(0, PlayerPrefs.GetInt("AdsRemove"));
        menu.CoinsBuying(1.98f);
        Assert.Equal(1, PlayerPrefs.GetInt("AdsRemove"));
        Assert.True(menu.LevelLocks[20].activeSelf);
        // After 1.98 removes ads, 5 unlocks every level, down to lock 20.
        menu.CoinsBuying(5);
        Assert.DoesNotContain(menu.LevelLocks, levelLock => levelLock.activeSelf);
    }

    [Fact]
    public void RewardedVideoThreeTimesThenAWait()
    {
        MainMenue menu = Play.Menu();
        string said = Play.Said("ShowUnityVideoAsRewarded", "ShowUnityVideoAsRewarded", "ShowUnityVideoAsRewarded", "ShowUnityVideoAsRewarded");
        // Three of the four requests show a video, each worth 100 coins: 200 + 3 × 100 = 500.
        Assert.Equal(3, said.Split("Ad: Unity Ads rewarded video").Length - 1);
        Assert.Equal(3, PlayerPrefs.GetInt("CountUnityVideo"));
        Assert.All(menu.CoinsText, text => Assert.Equal("500", text.text));
        Assert.Equal(500, PlayerPrefs.GetInt("PlayerCoins"));
        Assert.False(menu.NetworkError.activeSelf);
        Host.Do("ShowUnityVideoAsRewarded");
        Assert.True(menu.NetworkError.activeSelf);
        Host.Do("OkNetworkErroFunc");
        Assert.False(menu.NetworkError.activeSelf);
        // After three videos the next request shows the network error; one made 899 seconds later
        // still shows nothing, one after 901 shows a video.
        Host.Do("wait 899");
        Assert.DoesNotContain("Ad:", Play.Said("ShowUnityVideoAsRewarded"));
        Host.Do("wait 2");
        Assert.Contains("Ad: Unity Ads rewarded video", Play.Said("ShowUnityVideoAsRewarded"));
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        Play.Menu();
        // AdvertismentButton opens the address given as its argument.
        string said = Play.Said("RateUsFunc", "MoreGamesFunc", "AdvertismentButton https://example.com/more");
        Assert.Contains("Opening https://play.google.com/store/apps/details?id=com.example.shooter", said);
        Assert.Contains("Opening https://play.google.com/store/apps/developer?id=Example+Studio", said);
        Assert.Contains("Opening https://example.com/more", said);
    }
}
