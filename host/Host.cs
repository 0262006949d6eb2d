// The host does the engine's part: it builds the game's two scenes as the scene files would hold them,
// runs 30 frames a second of game time, takes the player's clicks and keys as typed lines and shows the screen as text.
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// All state is static and lives in the engine classes, so Start must run before Do or Screen,
/// because both read PlayerLoop.scene, which Start fills by loading scene 0.
/// </summary>
public static class Host
{
    /// <summary>
    /// Each frame advances game time by this much times Time.timeScale, so "wait 1.5" runs
    /// Math.Round(1.5 × 30) = 45 frames.
    /// </summary>
    public const float FrameSeconds = 1f / 30;
    /// <summary>
    /// Index i names the same weapon in the store objects, the vault buttons, WeaponPrices and
    /// WeaponInfoValues built in Menu, so all of them must keep this order and length.
    /// </summary>
    static readonly string[] Weapons = { "M1911", "Shotgun", "MP5", "AK47", "M4", "Sniper", "Frag Grenade" };

    public static void Main()
    {
        // The first screen is printed after the opening frame; each later line is echoed, run and
        // followed by the new screen, until input ends or Application.isPlaying turns false.
        Start();
        Console.Write(Screen());
        string line;
        while (Application.isPlaying && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Do(line);
            Console.Write(Screen());
        }
    }

    // The build settings (0 the menu, 1 the level), then the menu's first frame. PlayerPrefs are kept in memory: each start is a first launch.
    public static void Start()
    {
        // Clearing first means a second Start in the same process does not inherit coins,
        // purchases or settings from the one before.
        PlayerPrefs.DeleteAll();
        // The array order is the build index: LoadScene(0) builds Menu, and index 1 builds Level.
        SceneManager.scenes = new Action[] { Menu, Level };
        // Reset because a quit earlier in the same process leaves it false, which would end Main's
        // loop at once.
        Application.isPlaying = true;
        SceneManager.LoadScene(0);
        // This frame calls each active script's Start and then its Update, so the first screen
        // already shows what Start sets, such as the coin text.
        PlayerLoop.Frame(FrameSeconds);
    }

    // One typed line: "HANDLER [ARG]", "Escape", "set NAME VALUE" or "wait SECONDS".
    public static void Do(string line)
    {
        // RemoveEmptyEntries makes runs of spaces harmless; a blank line returns before any frame,
        // so it advances no time.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        if (words[0] == "wait")
        {
            // Seconds become whole frames by rounding: "wait 0.01" gives 0 frames and advances
            // nothing, "wait 899" gives 26970. No key is down during these frames.
            for (int frames = (int)Math.Round(float.Parse(words[1]) / FrameSeconds); frames > 0; frames--)
                PlayerLoop.Frame(FrameSeconds);
            return;
        }
        // A set or a click changes state first, then exactly one frame runs, so whatever the
        // scripts apply in Update or a coroutine step shows in the next screen.
        if (words[0] == "set") Set(words[1], words[2]);
        else if (words[0] != "Escape") Click(words[0], words.ElementAtOrDefault(1));
        // Escape reaches the scripts only as a key down for this one frame; Frame clears it
        // afterwards, so GetKeyDown sees it once.
        PlayerLoop.Frame(FrameSeconds, words[0] == "Escape" ? KeyCode.Escape : KeyCode.None);
    }

    // A button's handler, with the argument the button passes. CoinsBuying is the store's purchase callback, not a button.
    static void Click(string handler, string argument)
    {
        // Scripts are searched in scene creation order, so when two declare the same handler the
        // one on the earlier object wins.
        foreach (MonoBehaviour script in PlayerLoop.scene.SelectMany(o => o.GetComponents<MonoBehaviour>()))
        {
            // DeclaredOnly limits the search to methods the script's own class declares, so
            // inherited ones such as StartCoroutine can't be reached by a typed line.
            MethodInfo method = script.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
            // Skipping CoinsBuying makes a typed "CoinsBuying ..." fall through to the "No button
            // calls" line, so only code that calls it directly can credit coins.
            if (method == null || handler == "CoinsBuying") continue;
            // Every parameter gets the same typed argument converted to its type, so
            // "StorePanelFunc 1" passes the int 1; a method without parameters ignores any
            // argument.
            method.Invoke(script, method.GetParameters().Select(p => Convert.ChangeType(argument, p.ParameterType)).ToArray());
            return;
        }
        Console.WriteLine("No button calls " + handler);
    }

    static void Set(string name, string value)
    {
        // Names need not be unique (both coin texts are called CoinsText); the first object made
        // with the name is used.
        GameObject found = PlayerLoop.scene.FirstOrDefault(o => o.name == name);
        // A slider only gets the value, with no callback, so the game sees it when a script reads
        // it; a toggle goes through isOn, and any word but "on" means off.
        if (found?.GetComponent<Slider>() is Slider slider) slider.value = float.Parse(value);
        else if (found?.GetComponent<Toggle>() is Toggle toggle) toggle.isOn = value == "on";
        else Console.WriteLine("No slider or toggle " + name);
    }

    // Every object active in the hierarchy, nested as in the scene, with what it shows.
    public static string Screen()
    {
        // Show walks from the roots, children in creation order; an inactive object is skipped
        // with everything under it, because its children are reached only through it.
        StringBuilder screen = new StringBuilder();
        void Show(Transform parent, string indent)
        {
            foreach (GameObject o in PlayerLoop.scene.Where(o => o.transform.parent == parent && o.activeSelf))
            {
                string shown = string.Join(", ", o.GetComponents<Component>().Select(Shown).Where(s => s != null));
                screen.AppendLine(indent + o.name + (shown == "" ? "" : ": " + shown));
                Show(o.transform, indent + "  ");
            }
        }
        Show(null, "");
        return screen.ToString();
    }

    /// <summary>
    /// A component of any type not listed, such as Transform, gives null and is left off its
    /// object's line.
    /// </summary>
    static string Shown(Component c) => c switch
    {
        Text text => "\"" + text.text + "\"",
        Slider slider => slider.value.ToString("0.##"),
        Toggle toggle => toggle.isOn ? "on" : "off",
        Image image => image.color.ToString(),
        AudioSource audio => "volume " + audio.volume.ToString("0.##") + (audio.isPlaying ? ", playing" : "") + (audio.mute ? ", muted" : ""),
        FPSPlayer player => "at " + player.transform.position + ", hit points " + player.hitPoints + (player.hitPoints <= 0 ? " (dead)" : "") + ", enemies " + player.TotalEnemies,
        CarMovement or TargetPos => "at " + c.transform.position,
        WeaponsRotation weapon => "turned " + weapon.transform.eulerAngles.y.ToString("0") + (weapon.Buy ? ", owned" : ""),
        _ => null
    };

    static GameObject Add(string name, GameObject parent, bool active = true)
    {
        // The GameObject constructor adds the object to PlayerLoop.scene, so a scene is built just
        // by making objects in the order they should be searched and shown.
        GameObject o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.SetActive(active);
        return o;
    }
    static T Add<T>(string name, GameObject parent) where T : Component, new() => Add(name, parent).AddComponent<T>();

    // Scene 0: the main menu.
    static void Menu()
    {
        // Made first, so Click finds MainMenue's handlers before any other script's.
        MainMenue menu = Add<MainMenue>("MainMenue", null);
        menu.SoundMusicAudioSource = new[] { Add<AudioSource>("Music", null), Add<AudioSource>("Sound", null) };
        menu.SoundMusicAudioClip = new[] { new AudioClip(), new AudioClip() };

        menu.MainPanel = Add("MainPanel", null);
        menu.LevelManagerPanel = Add("LevelManagerPanel", null, false);
        menu.StorePanel = Add("StorePanel", null, false);
        menu.VaultPanel = Add("VaultPanel", null, false);
        menu.UnEquipedPanel = Add("UnEquipedPanel", null, false);
        menu.InAppPanel = Add("InAppPanel", null, false);
        menu.SettingPanel = Add("SettingPanel", null, false);
        menu.DonotEnoughCoinsPanel = Add("DonotEnoughCoinsPanel", null, false);
        menu.QuitPanel = Add("QuitPanel", null, false);
        menu.NetworkError = Add("NetworkError", null, false);
        menu.LoadingPanel = Add("LoadingPanel", null, false);

        menu.CoinsText = new[] { Add<Text>("CoinsText", menu.MainPanel), Add<Text>("CoinsText", menu.StorePanel) };

        // One lock per level, 21 in all, with index i matching Level i in the level scene.
        menu.LevelLocks = Enumerable.Range(0, 21).Select(i => Add("LevelLock " + i, menu.LevelManagerPanel)).ToArray();
        menu.PlayButton = Add("PlayButton", menu.LevelManagerPanel);

        menu.WeaponsArray = Weapons.Select(name => Add<WeaponsRotation>(name, menu.StorePanel).gameObject).ToArray();
        foreach (GameObject weapon in menu.WeaponsArray.Skip(1)) weapon.SetActive(false);
        menu.AllWeapons = menu.WeaponsArray;
        // Each Lock is a child of its weapon, so hiding a weapon also hides its lock on the
        // screen.
        menu.Lock = menu.WeaponsArray.Select(weapon => Add("Lock", weapon)).ToArray();
        // With the 200 coins a first launch has, buying the Shotgun at 150 leaves 50, and the AK47
        // at 800 is out of reach.
        menu.WeaponPrices = new[] { 0, 150, 400, 800, 1200, 2000, 300 };
        menu.WeaponInfoValues = new[]
        {
            new Vector3(0.2f, 0.3f, 0.5f), new Vector3(0.8f, 0.2f, 0.3f), new Vector3(0.4f, 0.6f, 0.8f), new Vector3(0.6f, 0.6f, 0.7f),
            new Vector3(0.6f, 0.7f, 0.8f), new Vector3(1f, 0.3f, 0.2f), new Vector3(0.9f, 0.1f, 0.1f)
        };
        menu.BulletsSlider = Add<Slider>("BulletsSlider", menu.StorePanel);
        menu.AmmoSlider = Add<Slider>("AmmoSlider", menu.StorePanel);
        menu.SpeedSlider = Add<Slider>("SpeedSlider", menu.StorePanel);
        menu.ExtraSlider = Add<Slider>("ExtraSlider", menu.StorePanel);
        menu.BuyButton = Add("BuyButton", menu.StorePanel);

        menu.EquipeButtons = Weapons.Select(name => Add(name, menu.VaultPanel)).ToArray();
        // Button.image is the Image on the same object, so a color set through the button is the
        // one Screen prints for the Image.
        foreach (GameObject button in menu.EquipeButtons) button.AddComponent<Button>().image = button.AddComponent<Image>();
        menu.UnEquipeButtons = menu.EquipeButtons.Select(button => Add("UnEquipeButton", button)).ToArray();

        menu.MusicSlider = Add<Slider>("MusicSlider", menu.SettingPanel);
        menu.SoundSlider = Add<Slider>("SoundSlider", menu.SettingPanel);
        menu.SensitivitySlider = Add<Slider>("SensitivitySlider", menu.SettingPanel);
        menu.AutomaticFiringToggle = Add<Toggle>("AutomaticFiringToggle", menu.SettingPanel);
        menu.AutomaticFiringToggle.onValueChanged = isOn => menu.AutomaticFiringToggleFunc();

        menu.LoadingText = Add<Text>("LoadingText", menu.LoadingPanel);
        // The field is Sliderbar but the object is called LoadingBar, the name a "set" line would
        // need.
        menu.Sliderbar = Add<Slider>("LoadingBar", menu.LoadingPanel);
    }

    // Scene 1: the level that MainMenue.LevelNo names.
    static void Level()
    {
        GameObject level = Add("Level", null);
        ExtraWork extraWork = level.AddComponent<ExtraWork>();
        extraWork.TimeScriptInstance = level.AddComponent<TimeScript>();
        extraWork.TimeScriptInstance.timer = Add<Text>("Timer", null);
        extraWork.LevelEnemieText = Add<Text>("Enemies", null);
        extraWork.FPSPlayerInstance = Add<FPSPlayer>("Player", null);

        extraWork.AllLevels = new GameObject[21];
        extraWork.PlayerPositions = new GameObject[21];
        for (int i = 0; i < 21; i++)
        {
            // All 21 levels start inactive, each holding its start point and its zombie object.
            extraWork.AllLevels[i] = Add("Level " + i, null, false);
            extraWork.PlayerPositions[i] = Add("Start " + i, extraWork.AllLevels[i]);
            extraWork.PlayerPositions[i].transform.position = new Vector3(10 * i, 0, 5);
            Add("Zombies " + i, extraWork.AllLevels[i]);
        }
        // Level i has 5 + 2i zombies and 60 + 5i seconds: level 0 gets 5 and 60 s, shown as
        // "1:00"; level 2 gets 9 and 70 s.
        extraWork.ZombiesPerLevel = Enumerable.Range(0, 21).Select(i => 5 + 2 * i).ToArray();
        extraWork.TimePerLevel = Enumerable.Range(0, 21).Select(i => 60f + 5 * i).ToArray();

        GameObject road = Add("Road", null);
        // The car's route runs along x from (0, 0, 20) to (30, 0, 20), then along z to (30, 0,
        // 50); the car starts on waypoint 0.
        Vector3[] corners = { new Vector3(0, 0, 20), new Vector3(30, 0, 20), new Vector3(30, 0, 50) };
        CarMovement car = Add<CarMovement>("Car", null);
        car.transform.position = corners[0];
        car.Waypoints = corners.Select((corner, i) => Add("Waypoint " + i, road)).ToArray();
        for (int i = 0; i < corners.Length; i++) car.Waypoints[i].transform.position = corners[i];

        Add<TargetPos>("PlayerMarker", null).Target = extraWork.FPSPlayerInstance.gameObject;
    }
}
