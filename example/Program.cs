/*
 * Drives the menu scripts with no editor. Main sets the save folder, hooks scene loads, builds the
 * first scene's managers, and builds the level-select objects each time that scene loads. It steps
 * frames after every tap. After printing the menu it taps one locked level and answers Yes or No
 * depending on the diamonds held, then taps the selected level until another scene loads. Each
 * object is built inactive and gets its components before it is activated, so the scripts find
 * their fields and children set when they wake.
 */
using System;
using System.Linq;
using DoozyUI;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the level-select menu: builds the objects the scenes hold, steps the
/// frames, taps the real buttons and prints what the scripts put on screen. The save folder is the
/// first argument, else the engine's default, so a second run loads the save of the first.
/// </summary>
static class Program
{
    /// <summary>
    /// Name of the first scene loaded that is not LevelSelect; it stays null until then and ends
    /// the tapping loop in Main.
    /// </summary>
    static string endedIn;

    static void Main(string[] args)
    {
        // With no argument the engine's default folder is kept.
        if (args.Length > 0)
        {
            Application.persistentDataPath = args[0];
        }
        Console.WriteLine("Save folder: " + Application.persistentDataPath);
        // The handler is added before any load, so the first LoadScene already builds the menu;
        // every later reload of LevelSelect builds it again from scratch.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            Console.WriteLine("Scene loaded: " + scene.name);
            if (scene.name == "LevelSelect")
            {
                BuildLevelSelect();
            }
            else
            {
                endedIn = scene.name;
            }
        };
        // The managers must exist before the menu scene loads, because the menu scripts reach them
        // through their static instance fields.
        BuildFirstScene();
        SceneManager.LoadScene("LevelSelect");
        // Frames are stepped after the load so the new objects can wake, start and draw their
        // first values before PrintMenu reads them.
        EngineHost.Frame();
        EngineHost.Frame();
        PrintMenu();

        LevelController menu = LevelController.instance;
        // FirstOrDefault gives 0 both when level 0 is locked and when no level among the ten is
        // locked. For example, if levels 0 to 2 are unlocked, locked is 3.
        int locked = Enumerable.Range(0, 10).FirstOrDefault(i => !menu.GetLevelData(i).isUnLocked);
        // Index 0 stands for "nothing found", so that level is never tapped here.
        if (locked > 0)
        {
            Console.WriteLine("Tap locked " + Text(menu.levelBtns[locked], "LevelNameText"));
            Tap(menu.levelBtns[locked]);
            // Uses the same comparison as the menu should: with 250 diamonds, level 4 (index 3,
            // cost 300) gets No and level 3 (cost 200) gets Yes.
            bool afford = GameController.instance.playerDets.DiamondCount >= menu.levelObjs[locked].Cost;
            Console.WriteLine("Confirmation shown: " + menu.confirmationPanel.GetComponent<UIElement>().isVisible + "; answer " + (afford ? "Yes" : "No"));
            // The child is looked up by name, so the names must match those given in
            // BuildLevelSelect.
            Tap(menu.confirmationPanel.transform.Find(afford ? "YesButton" : "NoButton").gameObject);
            PrintMenu();
        }
        // Ends only when the sceneLoaded handler records a scene other than LevelSelect. Each pass
        // re-reads SelectedLevel, because a tap may change it.
        while (endedIn == null)
        {
            int selected = GameController.instance.playerDets.SelectedLevel;
            Console.WriteLine("Tap selected " + Text(menu.levelBtns[selected], "LevelNameText"));
            Tap(menu.levelBtns[selected]);
        }
        Console.WriteLine("Scene " + endedIn + " is not built by this example; the run ends.");
    }

    /// <summary>
    /// Calls the button's listeners directly rather than simulating input, then steps one frame so
    /// that queued work such as a scene load takes effect.
    /// </summary>
    static void Tap(GameObject button)
    {
        button.GetComponent<Button>().onClick.Invoke();
        EngineHost.Frame();
    }

    /// <summary>
    /// Throws if the child is missing or has no TMP_Text, so it only suits the nodes built with
    /// TextMeshProUGUI.
    /// </summary>
    static string Text(GameObject parent, string child)
    {
        return parent.transform.Find(child).GetComponent<TMP_Text>().text;
    }

    static void PrintMenu()
    {
        LevelController menu = LevelController.instance;
        // Null when the LevelSelect scene has not been built yet.
        if (menu == null)
        {
            return;
        }
        Console.WriteLine("Diamonds: " + menu.diamondCount.text + "  Boosts: " + menu.boostCount.text + "  Potions: " + menu.phoenixCount.text + "  Survivors: " + menu.survivorgameCount.text);
        // The PlayImage child being active is read as the cutscene being open to play.
        Console.WriteLine("Cutscene 1: " + (menu.CutScene1Button.transform.Find("PlayImage").gameObject.activeSelf ? "watched" : "locked"));
        foreach (GameObject b in menu.levelBtns)
        {
            // A level counts as unlocked when its UnlockPanel is hidden; the menu script's view of
            // the save is read only through what it shows.
            bool unlocked = !b.transform.Find("UnlockPanel").gameObject.activeSelf;
            Transform cup = b.transform.Find("CupImage");
            string state = unlocked
                ? "unlocked, high score " + b.transform.Find("HighScore").GetComponent<Text>().text + (cup.gameObject.activeSelf ? ", cup " + cup.GetComponent<Image>().sprite.name : "")
                    + (b.transform.Find("RescueObject").gameObject.activeSelf ? ", survivor to rescue" : "")
                : "locked, costs " + b.transform.Find("UnlockPanel/UnlockLevelButton/CostText").GetComponent<Text>().text + " (" + b.transform.Find("UnlockPanel/WhenUnlockText").GetComponent<TMP_Text>().text + ")";
            // Buttons whose image has a green channel above 0.7 get an asterisk; names are padded
            // to nine characters so the states line up.
            Console.WriteLine("  " + Text(b, "LevelNameText").PadRight(9) + (b.GetComponent<Image>().color.g > 0.7f ? "* " : "  ") + state);
        }
    }

    /// <summary>
    /// Activating only after AddComponent means that Awake and OnEnable run once, with every listed
    /// component already present.
    /// </summary>
    static GameObject Node(string name, Transform parent, params Type[] components)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        go.transform.SetParent(parent, false);
        foreach (Type t in components)
        {
            go.AddComponent(t);
        }
        go.SetActive(true);
        return go;
    }

    /// <summary>
    /// GameController stays inactive until its defaults asset is assigned, so its Awake already
    /// sees gamePlayDefaultObject.
    /// </summary>
    static void BuildFirstScene()
    {
        var go = new GameObject("GameController");
        go.SetActive(false);
        var defaults = ScriptableObject.CreateInstance<GamePlayDefaultObject>();
        defaults.playerSpeed = 5f;
        defaults.swipeDrawTime = 1.5f;
        defaults.swipeWaitTime = 2f;
        // In milliseconds: 120000 is two minutes.
        defaults.spinWatchVideoWaitTime = 120000f;
        go.AddComponent<GameController>().gamePlayDefaultObject = defaults;
        go.AddComponent<LocalizationManager>();
        go.AddComponent<AdsManager>();
        go.AddComponent<SceneFader>();
        go.AddComponent<GooglePlayLnA>();
        go.SetActive(true);
        var music = new GameObject("MenuAudio");
        music.SetActive(false);
        // Each sound gets its own child holding an AudioSource; the array order follows the name
        // list.
        music.AddComponent<MenuAudioManager>().sounds = new[] { "buyitem", "buttonerror", "prizewin", "itempurchase", "equipcloth" }
            .Select(n => Node(n, music.transform, typeof(AudioSource)).GetComponent<AudioSource>()).ToArray();
        foreach (AudioSource s in music.GetComponent<MenuAudioManager>().sounds)
        {
            // The clip gets the source's name because MenuAudioManager.Play looks sounds up by
            // clip name.
            s.clip = new AudioClip { name = s.name };
        }
        music.SetActive(true);
    }

    static void BuildLevelSelect()
    {
        var root = new GameObject("LevelSelect");
        // Kept inactive until every field and child below is set, so LevelController's Awake and
        // Start do not meet null references.
        root.SetActive(false);
        LevelController menu = root.AddComponent<LevelController>();
        menu.CupImage = new[] { "Bronze", "Silver", "Gold" }.Select(n => new Sprite { name = n }).ToArray();
        menu.levelObjs = new LevelObject[10];
        menu.levelBtns = new GameObject[10];
        menu.LevelScrollPosition = new float[10];
        for (int i = 0; i < 10; i++)
        {
            LevelObject level = ScriptableObject.CreateInstance<LevelObject>();
            // The cost grows by 100 per level: level 1 is free and level 10 costs 900.
            level.Cost = 100 * i;
            level.LevelImage = new Sprite { name = "Level" + (i + 1) };
            // LevelName and WhenUnlockText are keys that LocalizedText turns into shown text.
            level.LevelName = "level" + (i + 1) + "_name";
            level.WhenUnlockText = "level" + (i + 1) + "_unlock";
            menu.levelObjs[i] = level;
            // Spreads the levels evenly from 0 to 1: the first is at 0, the fifth at 4/9 ≈ 0.44,
            // the last at 1.
            menu.LevelScrollPosition[i] = i / 9f;
            GameObject b = Node("LevelButton" + (i + 1), root.transform, typeof(Image), typeof(Button));
            Node("LevelImage", b.transform, typeof(Image));
            // These child names are the ones PrintMenu and Text look up with Find.
            Node("LevelNameText", b.transform, typeof(TextMeshProUGUI), typeof(LocalizedText));
            Node("RescueObject", b.transform);
            GameObject unlock = Node("UnlockPanel", b.transform);
            Node("CostText", Node("UnlockLevelButton", unlock.transform, typeof(Button)).transform, typeof(Text));
            Node("WhenUnlockText", unlock.transform, typeof(TextMeshProUGUI), typeof(LocalizedText));
            // The cup starts hidden; PrintMenu only reports a cup when the menu has shown it.
            Node("CupImage", b.transform, typeof(Image)).SetActive(false);
            Node("HighScore", b.transform, typeof(Text));
            menu.levelBtns[i] = b;
        }
        menu.confirmationPanel = Node("ConfirmationPanel", root.transform, typeof(UIElement));
        Node("YesButton", menu.confirmationPanel.transform, typeof(Button));
        Node("NoButton", menu.confirmationPanel.transform, typeof(Button));
        menu.noDiamondsPanel = Node("NoDiamondsPanel", root.transform, typeof(UIElement));
        menu.LevelScrollList = Node("LevelScrollList", root.transform, typeof(ScrollRect));
        menu.diamondCount = Node("DiamondCount", root.transform, typeof(TextMeshProUGUI)).GetComponent<TMP_Text>();
        menu.boostCount = Node("BoostCount", root.transform, typeof(TextMeshProUGUI)).GetComponent<TMP_Text>();
        menu.shieldCount = Node("ShieldCount", root.transform, typeof(TextMeshProUGUI)).GetComponent<TMP_Text>();
        menu.phoenixCount = Node("PhoenixCount", root.transform, typeof(TextMeshProUGUI)).GetComponent<TMP_Text>();
        menu.survivorgameCount = Node("SurvivorGameCount", root.transform, typeof(TextMeshProUGUI)).GetComponent<TMP_Text>();
        menu.MedalsPanel = Node("MedalsPanel", root.transform);
        menu.MedalsMenu = Node("MedalsMenu", root.transform, typeof(UIElement));
        menu.CutscenePanel = Node("CutscenePanel", root.transform);
        menu.CutsceneMenu = Node("CutsceneMenu", root.transform, typeof(UIElement));
        menu.CutScene1Button = Cutscene("CutScene1Button", root.transform);
        menu.CutScene2Button = Cutscene("CutScene2Button", root.transform);
        menu.CutScene3Button = Cutscene("CutScene3Button", root.transform);
        menu.DiamondMinus = Node("DiamondMinus", root.transform, typeof(UIElement), typeof(TextMeshProUGUI));
        menu.DiamondPlus = Node("DiamondPlus", root.transform, typeof(UIElement), typeof(TextMeshProUGUI));
        menu.BlockPanel = Node("BlockPanel", root.transform);
        // Activating the root wakes LevelController and all the children at once.
        root.SetActive(true);
    }

    /// <summary>
    /// The PlayImage and LockedImage children are built for every cutscene button; PrintMenu reads
    /// PlayImage to tell watched from locked.
    /// </summary>
    static GameObject Cutscene(string name, Transform parent)
    {
        GameObject b = Node(name, parent, typeof(Button));
        Node("PlayImage", b.transform);
        Node("LockedImage", b.transform);
        return b;
    }
}
