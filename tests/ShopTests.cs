/*
 * Tests for ShopController. Shop builds the shop hierarchy inactive: count labels, popups carrying
 * TMP_Text and UIElement, hidden panels and a PanelSelectorScript. Open activates it and runs one
 * frame so it reads the save. Node, Label, Tap and ActiveScene come from LevelSelectTests. Tests
 * set save values through Scene.Game's callback or GameController fields, then check texts, popup
 * visibility and the loaded scene.
 */
using DoozyUI;
using EasyMobile;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static LevelSelectTests;

public class ShopTests
{
    static GameObject Popup(Transform parent, string name)
    {
        // Popups stay active. TMP_Text holds the delta text, and UIElement carries the visibility
        // the tests read.
        return Node(parent, name, true, typeof(TMP_Text), typeof(UIElement));
    }

    internal static ShopController Shop()
    {
        Transform r = Scene.Obj("Shop").transform;
        ShopController sc = r.gameObject.AddComponent<ShopController>();
        sc.DiamondCountText = Label(r, "Diamonds");
        sc.BoostCountText = Label(r, "Boosts");
        sc.ShieldCountText = Label(r, "Shields");
        sc.PotionCountText = Label(r, "Potions");
        sc.BirdsCountText = Label(r, "Birds");
        sc.DiamondsPlus = Popup(r, "DiamondsPlus");
        sc.DiamondsMinus = Popup(r, "DiamondsMinus");
        sc.BoostPlus = Popup(r, "BoostPlus");
        sc.BirdsPlus = Popup(r, "BirdsPlus");
        sc.PotionPlus = Popup(r, "PotionPlus");
        sc.ShieldPlus = Popup(r, "ShieldPlus");
        sc.ShieldMinus = Popup(r, "ShieldMinus");
        sc.SpinCoinCountText = Node(r, "Tokens", true, typeof(Text)).GetComponent<Text>();
        sc.noDiamondsPanel = Node(r, "NoDiamonds", false, typeof(UIElement));
        sc.bonusOfferPanel = Node(r, "Bonus", false, typeof(UIElement));
        Node(sc.bonusOfferPanel.transform, "Close_button", true, typeof(Button));
        sc.BlockPanel = Node(r, "Block", false);
        PanelSelectorScript ps = r.gameObject.AddComponent<PanelSelectorScript>();
        ps.diamondsPanel = Node(r, "DiamondsPanel", false);
        // One extra panel starts active, so a test can see the selector switch away from it.
        ps.otherPanels = new[] { Node(r, "OutfitsPanel") };
        return sc;
    }

    static ShopController Open()
    {
        ShopController sc = Shop();
        sc.gameObject.SetActive(true);
        EngineHost.Frame();
        return sc;
    }

    static bool Visible(GameObject go)
    {
        return go.GetComponent<UIElement>().isVisible;
    }

    [Fact]
    public void Shop_ShowsCountsFromSave()
    {
        Scene.Reset();
        Scene.Game(p => { p.SpinToken = 3; p.DiamondCount = 500; p.BoostNo = 4; p.PhoenixAshNo = 2; p.SurvivorGameNo = 3; p.SurvivorSuitNo = 1; p.SurvivorAddGame = 2; });
        ShopController sc = Open();
        // The expected strings follow the order of the fields in the array below. Birds show as a
        // count out of 5.
        Assert.Equal(new[] { "3", "500", "4", "2", "3/5", "3" },
            new[] { sc.SpinCoinCountText.text, sc.DiamondCountText.text, sc.BoostCountText.text, sc.PotionCountText.text, sc.BirdsCountText.text, sc.ShieldCountText.text });
    }

    [Fact]
    public void Openings_InterstitialEveryThirdUnlessJustWatchedAd_BonusEveryFifthBelow10000()
    {
        Scene.Reset();
        GameController gc = Scene.Game(p => p.HasPurchasedBonus = true);
        EngineHost.Frame();
        int[] ads = new int[10];
        bool[] bonus = new bool[10];
        for (int i = 0; i < 10; i++)
        {
            gc.justWatchedAd = i == 2;
            // Only the tenth opening has 10000 diamonds, which is not below the bonus threshold.
            gc.playerDets.DiamondCount = i == 9 ? 10000 : 0;
            ShopController sc = Open();
            ads[i] = Advertising.InterstitialAdsShown;
            bonus[i] = Visible(sc.bonusOfferPanel);
            Assert.False(gc.justWatchedAd);
            // The scene is left between openings so each Open counts as a new arrival.
            SceneManager.LoadScene("Other");
            EngineHost.Frame();
        }
        // The counts are cumulative. Opening 3 would show an interstitial but is skipped for the
        // just-watched ad, so the ads come at openings 6 and 9.
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 1, 1, 1, 2, 2 }, ads);
        // The bonus offer shows only at opening 5. Opening 10 would be the next fifth but has
        // 10000 diamonds.
        Assert.Equal(new[] { false, false, false, false, true, false, false, false, false, false }, bonus);
        Assert.False(gc.playerDets.HasPurchasedBonus);
    }

    [Fact]
    public void ArrivingWithoutDiamonds_OpensDiamondsPanelAndBonusOffer_ClearsFlag()
    {
        Scene.Reset();
        GameController gc = Scene.Game();
        EngineHost.Frame();
        // The flag is set before opening, as when arriving from a screen that lacked diamonds.
        gc.noDiamondsLevel = true;
        ShopController sc = Open();
        PanelSelectorScript ps = PanelSelectorScript.instance;
        Assert.True(ps.diamondsPanel.activeSelf);
        Assert.False(ps.otherPanels[0].activeSelf);
        Assert.True(Visible(sc.bonusOfferPanel) && sc.BlockPanel.activeSelf);
        Assert.False(gc.noDiamondsLevel);
        Tap(sc.bonusOfferPanel.transform.Find("Close_button").gameObject);
        // Closing hides the offer and the block panel together.
        Assert.False(Visible(sc.bonusOfferPanel) || sc.BlockPanel.activeSelf);
    }

    [Fact]
    public void Popups_ShowDeltas_DiamondCountAnimatesOverHalfSecond_BoostsAdd()
    {
        Scene.Reset();
        Scene.Game(p => { p.DiamondCount = 500; p.BoostNo = 4; });
        ShopController sc = Open();
        // The delta popup shows at once, but the count text keeps 500 until SetDiamondCount runs.
        sc.SetDiamondNo(-120);
        Assert.True(Visible(sc.DiamondsMinus));
        Assert.Equal("-120", sc.DiamondsMinus.GetComponent<TMP_Text>().text);
        Assert.Equal("500", sc.DiamondCountText.text);
        sc.SetDiamondCount();
        EngineHost.Run(0.24f);
        // Counting from 500 to 380 over half a second, the value at 0.24 s should sit near
        // halfway, between 441 and 459.
        Assert.InRange(int.Parse(sc.DiamondCountText.text), 441, 459);
        EngineHost.Run(0.3f);
        // By 0.54 s the animation has finished at 500 − 120 = 380.
        Assert.Equal("380", sc.DiamondCountText.text);
        sc.SetDiamondNo(50);
        Assert.True(Visible(sc.DiamondsPlus));
        Assert.Equal("+50", sc.DiamondsPlus.GetComponent<TMP_Text>().text);
        sc.SetDiamondCount();
        EngineHost.Run(0.6f);
        // 380 + 50 = 430.
        Assert.Equal("430", sc.DiamondCountText.text);
        sc.ShowPlusBoostNo(5);
        Assert.True(Visible(sc.BoostPlus));
        Assert.Equal("+5", sc.BoostPlus.GetComponent<TMP_Text>().text);
        sc.SetBoostNo();
        // Boosts are added at once, without animation: 4 + 5 = 9.
        Assert.Equal("9", sc.BoostCountText.text);
        sc.ShowPlusBirdsNo(4);
        sc.SetBirdsNo();
        Assert.Equal("4/5", sc.BirdsCountText.text);
    }

    [Theory]
    [InlineData("SpinWheel", "Spinwheel")]
    [InlineData("GoToMenu", "MainMenu")]
    [InlineData("PlayGame", "LevelSelect")]
    public void Navigation_SavesAndLoadsScene(string method, string scene)
    {
        Scene.Reset();
        GameController gc = Scene.Game();
        ShopController sc = Open();
        gc.playerDets.DiamondCount = 7;
        // Each navigation method is public and takes no parameters, so it is invoked by name.
        typeof(ShopController).GetMethod(method).Invoke(sc, null);
        EngineHost.Frame();
        Assert.Equal(scene, ActiveScene());
        // The value set just before navigating must be saved before the scene changes.
        Assert.Equal(7, gc.LoadPlayerDets().DiamondCount);
    }

    [Fact]
    public void Share_SendsLocalizedTextAndStoreLink()
    {
        Scene.Reset();
        Scene.Game();
        Open().PlayerShareGame();
        // The shared text is the localized checkout line, a newline and the store address.
        Assert.Equal("Check out this game!\nhttps://play.google.com/store/apps/details?id=com.example.swippybirdapocalypse", Sharing.LastSharedText);
    }
}
