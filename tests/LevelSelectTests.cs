/*
 * Tests for the level-select menu. Menu builds a LevelController over three level buttons and the
 * labels, panels and cutscene buttons it references, then runs one frame so the controller fills
 * them from the player data seeded by Scene.Game. Tap invokes a button's onClick and advances a
 * frame. Results are read from player data, UI state, the Advertising counters and the active
 * scene name. Node, Label, Tap and ActiveScene are internal so that OutfitTests can reuse them.
 */
using System;
using DoozyUI;
using EasyMobile;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests
{
    /// <summary>
    /// The selected level's highlight is red 0xAA and green 0xD4 scaled into the 0 to 1 range, with
    /// no blue.
    /// </summary>
    static readonly Color Green = new Color(0xAA / 255f, 0xD4 / 255f, 0f);

    /// <summary>
    /// Adds each requested component in order before setting the active state. Passing false builds
    /// the node hidden, so the code under test must be the one to reveal it.
    /// </summary>
    internal static GameObject Node(Transform parent, string name, bool active = true, params Type[] comps)
    {
        GameObject go = Scene.Obj(name, parent);
        foreach (Type t in comps)
        {
            go.AddComponent(t);
        }
        go.SetActive(active);
        return go;
    }

    internal static TMP_Text Label(Transform parent, string name)
    {
        // Pairs TMP_Text with LocalizedText. The asserts expect the translated text, such as
        // "Level 1" for the key level1_name, not the key itself.
        return Node(parent, name, true, typeof(TMP_Text), typeof(LocalizedText)).GetComponent<TMP_Text>();
    }

    /// <summary>
    /// Both images start hidden, so the menu alone decides whether a cutscene shows as playable or
    /// locked.
    /// </summary>
    static GameObject CutsceneButton(Transform parent)
    {
        GameObject b = Node(parent, "CutScene", true, typeof(Button));
        Node(b.transform, "PlayImage", false);
        Node(b.transform, "LockedImage", false);
        return b;
    }

    /// <summary>
    /// Level i costs 50 * i diamonds (0, 50 and 100) and uses the keys level(i+1)_name and
    /// level(i+1)_unlock. The child names under each button are the ones Part looks up. Every test
    /// seeds player data through Scene.Game before calling this.
    /// </summary>
    static LevelController Menu()
    {
        GameObject root = Scene.Obj("LevelSelect");
        Transform r = root.transform;
        LevelController lc = root.AddComponent<LevelController>();
        lc.levelObjs = new LevelObject[3];
        lc.levelBtns = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            LevelObject lo = ScriptableObject.CreateInstance<LevelObject>();
            lo.Cost = 50 * i;
            lo.LevelImage = new Sprite();
            lo.LevelName = "level" + (i + 1) + "_name";
            lo.WhenUnlockText = "level" + (i + 1) + "_unlock";
            lc.levelObjs[i] = lo;
            GameObject b = Node(r, "Level" + i, true, typeof(Image), typeof(Button));
            Node(b.transform, "LevelImage", true, typeof(Image));
            Label(b.transform, "LevelNameText");
            Node(b.transform, "RescueObject", false);
            Transform panel = Node(b.transform, "UnlockPanel", false).transform;
            Node(Node(panel, "UnlockLevelButton", true, typeof(Button)).transform, "CostText", true, typeof(Text));
            Label(panel, "WhenUnlockText");
            Node(b.transform, "CupImage", false, typeof(Image));
            Node(b.transform, "HighScore", true, typeof(Text));
            lc.levelBtns[i] = b;
        }
        lc.CupImage = new[] { new Sprite(), new Sprite(), new Sprite() };
        lc.confirmationPanel = Node(r, "Confirm", false, typeof(UIElement));
        Node(lc.confirmationPanel.transform, "YesButton", true, typeof(Button));
        Node(lc.confirmationPanel.transform, "NoButton", true, typeof(Button));
        lc.noDiamondsPanel = Node(r, "NoDiamonds", false);
        lc.LevelScrollList = Node(r, "Scroll", true, typeof(ScrollRect));
        lc.LevelScrollPosition = new[] { 0f, 0.5f, 1f };
        lc.diamondCount = Label(r, "Diamonds");
        lc.boostCount = Label(r, "Boosts");
        lc.shieldCount = Label(r, "Shields");
        lc.phoenixCount = Label(r, "Phoenix");
        lc.survivorgameCount = Label(r, "Survivors");
        lc.MedalsPanel = Node(r, "MedalsPanel", false);
        lc.MedalsMenu = Node(r, "MedalsMenu", false, typeof(UIElement));
        lc.CutscenePanel = Node(r, "CutscenePanel", false);
        lc.CutsceneMenu = Node(r, "CutsceneMenu", false, typeof(UIElement));
        lc.CutScene1Button = CutsceneButton(r);
        lc.CutScene2Button = CutsceneButton(r);
        lc.CutScene3Button = CutsceneButton(r);
        lc.DiamondMinus = Label(r, "DiamondMinus").gameObject;
        lc.DiamondMinus.AddComponent<UIElement>();
        lc.DiamondPlus = Label(r, "DiamondPlus").gameObject;
        lc.DiamondPlus.AddComponent<UIElement>();
        lc.BlockPanel = Node(r, "Block", false);
        root.SetActive(true);
        // One frame lets the controller's start-up code run before the caller asserts on anything.
        EngineHost.Frame();
        return lc;
    }

    static GameObject Part(LevelController lc, int level, string name)
    {
        // Transform.Find returns null for an unknown name, so a renamed child fails here with a
        // NullReferenceException rather than a clear assert.
        return lc.levelBtns[level].transform.Find(name).gameObject;
    }

    internal static void Tap(GameObject button)
    {
        button.GetComponent<Button>().onClick.Invoke();
        EngineHost.Frame();
    }

    internal static string ActiveScene()
    {
        return SceneManager.GetActiveScene().name;
    }

    [Fact]
    public void Menu_ShowsCountsAndButtons_SecondTapPlaysSelectedLevel()
    {
        Scene.Reset();
        GameController gc = Scene.Game(p =>
        {
            p.DiamondCount = 120; p.BoostNo = 4; p.PhoenixAshNo = 2; p.SurvivorSuitNo = 1; p.SurvivorAddGame = 2;
            p.SurvivorGameNo = 3; p.Level1HighScore = 77; p.Level1HighCup = 2; p.isLeve2Unlocked = true; p.isCharacter3Purchased = true;
        });
        LevelController lc = Menu();
        // The labels are compared in field order: diamonds, boosts, shields, phoenix and
        // survivors. The survivors label reads SurvivorGameNo over 5.
        Assert.Equal(new[] { "120", "4", "3", "2", "3/5" },
            new[] { lc.diamondCount.text, lc.boostCount.text, lc.shieldCount.text, lc.phoenixCount.text, lc.survivorgameCount.text });
        Assert.Equal("Level 1", Part(lc, 0, "LevelNameText").GetComponent<TMP_Text>().text);
        Assert.Equal("77", Part(lc, 0, "HighScore").GetComponent<Text>().text);
        Assert.True(Part(lc, 0, "CupImage").activeSelf);
        // A saved cup of 2 selects CupImage[1], so cup n maps to sprite n - 1.
        Assert.Same(lc.CupImage[1], Part(lc, 0, "CupImage").GetComponent<Image>().sprite);
        Assert.True(Part(lc, 0, "RescueObject").activeSelf);
        Assert.False(Part(lc, 1, "RescueObject").activeSelf);
        Assert.False(Part(lc, 1, "UnlockPanel").activeSelf);
        // Level 2 is unlocked and shows no unlock panel. Level 3 is locked, so it shows the panel
        // with cost 50 * 2 = 100 and hides its high score.
        Assert.True(Part(lc, 2, "UnlockPanel").activeSelf);
        Assert.Equal("100", Part(lc, 2, "UnlockPanel").transform.Find("UnlockLevelButton").Find("CostText").GetComponent<Text>().text);
        Assert.Equal("Unlock Level 3", Part(lc, 2, "UnlockPanel").transform.Find("WhenUnlockText").GetComponent<TMP_Text>().text);
        Assert.False(Part(lc, 2, "HighScore").activeSelf);
        // With no saved selection, level 0 starts highlighted.
        Assert.Equal(Green, lc.levelBtns[0].GetComponent<Image>().color);

        // The first tap on a different level only selects and highlights it. The second tap on the
        // now selected level loads "Level2", which is the index plus one, and the selection is
        // saved.
        Tap(lc.levelBtns[1]);
        Assert.Equal(1, gc.playerDets.SelectedLevel);
        Assert.Equal(Green, lc.levelBtns[1].GetComponent<Image>().color);
        Assert.NotEqual(Green, lc.levelBtns[0].GetComponent<Image>().color);
        // An empty name means no scene has been loaded yet in this host.
        Assert.Equal("", ActiveScene());
        Tap(lc.levelBtns[1]);
        Assert.Equal("Level2", ActiveScene());
        Assert.Equal(1, gc.LoadPlayerDets().SelectedLevel);
    }

    [Theory]
    [InlineData(false, "CutScene1")]
    [InlineData(true, "Level1")]
    public void TapSelectedLevel1_FirstPlayGoesToItsCutscene(bool watched, string scene)
    {
        Scene.Reset();
        GameController gc = Scene.Game(p => p.Cutscene1Watched = watched);
        LevelController lc = Menu();
        Tap(lc.levelBtns[0]);
        Assert.Equal(scene, ActiveScene());
        Assert.True(gc.LoadPlayerDets().Cutscene1Watched);
    }

    [Fact]
    public void Select_LevelOtherThanSavedOne_FirstTapOnlySelects()
    {
        Scene.Reset();
        GameController gc = Scene.Game(p => { p.isLeve2Unlocked = true; p.SelectedLevel = 1; });
        LevelController lc = Menu();
        Tap(lc.levelBtns[0]);
        Assert.Equal(0, gc.playerDets.SelectedLevel);
        Assert.Equal("", ActiveScene());
    }

    [Theory]
    [InlineData(100)]
    [InlineData(99)]
    public void Unlock_NeedsTheFullCost_ElseOpensShopAndSpendsNothing(int diamonds)
    {
        Scene.Reset();
        GameController gc = Scene.Game(p => p.DiamondCount = diamonds);
        LevelController lc = Menu();
        Tap(lc.levelBtns[2]);
        Assert.True(lc.confirmationPanel.GetComponent<UIElement>().isVisible);
        Assert.True(lc.BlockPanel.activeSelf);
        Tap(lc.confirmationPanel.transform.Find("YesButton").gameObject);
        bool enough = diamonds == 100;
        Assert.Equal(enough ? 0 : 99, gc.playerDets.DiamondCount);
        Assert.Equal(enough, gc.playerDets.isLeve3Unlocked);
        Assert.Equal(!enough, gc.noDiamondsLevel);
        Assert.Equal(enough ? "" : "Shop", ActiveScene());
        if (enough)
        {
            Assert.False(lc.confirmationPanel.GetComponent<UIElement>().isVisible || lc.BlockPanel.activeSelf);
            Assert.Equal(2, gc.playerDets.SelectedLevel);
            Assert.False(Part(lc, 2, "UnlockPanel").activeSelf);
            Assert.True(lc.DiamondMinus.GetComponent<UIElement>().isVisible);
            Assert.Equal("-100", lc.DiamondMinus.GetComponent<TMP_Text>().text);
            // The label counts down from 100 to 0: after 0.3 s it is somewhere between 1 and 99,
            // and after 0.6 s it reads exactly 0.
            lc.SetDiamondCount();
            EngineHost.Run(0.3f);
            Assert.InRange(int.Parse(lc.diamondCount.text), 1, 99);
            EngineHost.Run(0.3f);
            Assert.Equal("0", lc.diamondCount.text);
        }
    }

    [Fact]
    public void Panels_OpenAndClose_CutsceneReplayOnlyWhenWatched()
    {
        Scene.Reset();
        Scene.Game(p => p.Cutscene1Watched = true);
        LevelController lc = Menu();
        lc.OpenMedalsPanel();
        Assert.True(lc.MedalsPanel.activeSelf && lc.MedalsMenu.GetComponent<UIElement>().isVisible && lc.BlockPanel.activeSelf);
        lc.CloseMedalsPanel();
        Assert.False(lc.MedalsPanel.activeSelf || lc.MedalsMenu.GetComponent<UIElement>().isVisible || lc.BlockPanel.activeSelf);
        Assert.Equal(1, Advertising.InterstitialAdsShown);
        lc.OpenCutscenePanel();
        Assert.True(lc.CutscenePanel.activeSelf && lc.CutsceneMenu.GetComponent<UIElement>().isVisible && lc.BlockPanel.activeSelf);
        Assert.False(Advertising.IsBannerShowing);
        Transform one = lc.CutScene1Button.transform, two = lc.CutScene2Button.transform;
        Assert.True(one.Find("PlayImage").gameObject.activeSelf);
        Assert.False(one.Find("LockedImage").gameObject.activeSelf);
        Assert.False(two.Find("PlayImage").gameObject.activeSelf);
        Assert.True(two.Find("LockedImage").gameObject.activeSelf);
        Assert.False(two.GetComponent<Button>().interactable);
        lc.CloseCutscenePanel();
        Assert.False(lc.CutscenePanel.activeSelf || lc.CutsceneMenu.GetComponent<UIElement>().isVisible);
        Assert.True(Advertising.IsBannerShowing);
        Tap(one.gameObject);
        Assert.Equal("Cutscene1", ActiveScene());
    }

    [Fact]
    public void Interstitial_EveryFourthOpeningAndAfterCutsceneReplay_NoneWithNoAds()
    {
        Scene.Reset();
        GameController gc = Scene.Game(p => p.Cutscene1Watched = true);
        int[] shown = new int[8];
        bool[] banner = new bool[8];
        for (int i = 0; i < 8; i++)
        {
            // The flag is set on the live player data before each Menu, so only the last two
            // openings see it.
            gc.playerDets.HasNoAds = i >= 6;
            LevelController lc = Menu();
            shown[i] = Advertising.InterstitialAdsShown;
            banner[i] = Advertising.IsBannerShowing;
            if (i == 4)
            {
                lc.PlayCutscene(1);
            }
            // Leaving for another scene ends this menu, so the next Menu call counts as a new
            // opening.
            SceneManager.LoadScene("Other");
            EngineHost.Frame();
        }
        Assert.Equal(new[] { 0, 0, 0, 1, 1, 2, 2, 2 }, shown);
        Assert.Equal(new[] { false, true, true, true, true, true, false, false }, banner);
    }
}
