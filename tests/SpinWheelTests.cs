/*
 * Tests for SpinWheelManager. Wheel fills every inspector field, adds eight prize displays, sets a
 * token cost of 100, activates the wheel and runs a frame. SeedForSector seeds UnityEngine.Random
 * so the next Range(0, 8) returns the wanted sector. Tests tap buttons, advance time, and check
 * the wheel angle, the texts and the reloaded save.
 */
using System;
using DoozyUI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static LevelSelectTests;

public class SpinWheelTests
{
    static SpinWheelManager Wheel()
    {
        Transform r = Scene.Obj("Spinwheel").transform;
        SpinWheelManager sw = r.gameObject.AddComponent<SpinWheelManager>();
        sw.TurnButton = Node(r, "Turn", true, typeof(Button), typeof(UIButton)).GetComponent<Button>();
        sw.BuyButton = Node(r, "Buy", true, typeof(Button)).GetComponent<Button>();
        sw.VideoButton = Node(r, "Video", true, typeof(Button)).GetComponent<Button>();
        sw.ShopButton = Node(r, "ShopButton", true, typeof(Button)).GetComponent<Button>();
        sw.VideoActive = Node(r, "VideoActive", false);
        sw.VideoInActive = Node(r, "VideoInActive", false);
        sw.TimerText = Label(r, "Timer");
        sw.PrizeObject = Node(r, "Prize", true, typeof(Animator));
        sw.Circle = Node(r, "Circle");
        sw.CoinsDeltaText = Node(r, "Delta", true, typeof(Text)).GetComponent<Text>();
        sw.SpinCoinAmountText = Node(r, "Tokens", true, typeof(Text)).GetComponent<Text>();
        // The token price in diamonds. The buy tests probe 100 and 99 around it.
        sw.SpinTokenCost = 100;
        sw.ItemPeek = Node(r, "Peek", true, typeof(Text), typeof(UIElement));
        sw.AmountText = Label(r, "Amount");
        sw.ItemPlusText = Node(r, "Plus", true, typeof(TMP_Text), typeof(UIElement));
        sw.ItemMinusText = Node(r, "Minus", true, typeof(TMP_Text), typeof(UIElement));
        sw.DiamondImage = Node(r, "DiamondImage");
        sw.BoostImage = Node(r, "BoostImage");
        sw.PotionImage = Node(r, "PotionImage");
        sw.PrizeDisplayBackPanel = Node(r, "PrizeBack");
        // There is one display per sector.
        sw.AnglePrizeDisplay = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            sw.AnglePrizeDisplay[i] = Node(r, "Prize" + i, true, typeof(UIElement));
        }
        r.gameObject.SetActive(true);
        EngineHost.Frame();
        return sw;
    }

    /// <summary>
    /// Seeds 1, 2, … are tried until the first Range(0, 8) after InitState equals the sector. That
    /// seed is then set again so the wheel's own draw repeats the result. This holds only if
    /// nothing else draws from UnityEngine.Random in between.
    /// </summary>
    static void SeedForSector(int sector)
    {
        int seed = 0;
        do
        {
            UnityEngine.Random.InitState(++seed);
        }
        while (UnityEngine.Random.Range(0, 8) != sector);
        UnityEngine.Random.InitState(seed);
    }

    [Fact]
    public void Spin_SpendsTokenTurnsWheelAndGivesPrizeAfterNineSeconds()
    {
        Scene.Reset();
        GameController gc = Scene.Game(p => p.SpinToken = 1);
        SpinWheelManager sw = Wheel();
        SeedForSector(4);
        // The token is spent on the tap itself, both in the text and in the saved file.
        Tap(sw.TurnButton.gameObject);
        Assert.Equal("0", sw.SpinCoinAmountText.text);
        Assert.Equal(0, gc.LoadPlayerDets().SpinToken);
        EngineHost.Run(1f);
        Assert.NotEqual(0f, sw.Circle.transform.eulerAngles.z);
        // At 8.9 s no prize has been given yet. By 9.1 s the 500 diamonds for sector 4 are saved.
        EngineHost.Run(7.9f);
        Assert.Equal(0, gc.playerDets.DiamondCount);
        EngineHost.Run(0.2f);
        Assert.Equal(500, gc.LoadPlayerDets().DiamondCount);
        EngineHost.Run(0.7f);
        // At 9.8 s sector 4's result is shown on prize display 5.
        Assert.True(sw.AnglePrizeDisplay[5].activeSelf && sw.AnglePrizeDisplay[5].GetComponent<UIElement>().isVisible);
    }

    [Theory]
    [InlineData(0, 45, 0, 0, 0, 1)]
    [InlineData(1, 90, 300, 0, 0, 0)]
    [InlineData(2, 135, 0, 5, 0, 0)]
    [InlineData(3, 180, 50, 0, 0, 0)]
    [InlineData(4, 225, 500, 0, 0, 0)]
    [InlineData(5, 270, 0, 0, 3, 0)]
    [InlineData(6, 315, 100, 0, 0, 0)]
    [InlineData(7, 360, 250, 0, 0, 0)]
    public void EachSector_GivesItsPrize(int sector, int angle, int diamonds, int boosts, int potions, int tokens)
    {
        Scene.Reset();
        GameController gc = Scene.Game(p => p.SpinToken = 1);
        SpinWheelManager sw = Wheel();
        SeedForSector(sector);
        Tap(sw.TurnButton.gameObject);
        EngineHost.Run(9.1f);
        // The angle is taken modulo 360 so a stop at 360 reading as 0 still passes. For example, z
        // = 0.02 gives 0.02, and z = 359.95 gives 359.95. Both are within 0.1 of the target.
        float off = (sw.Circle.transform.eulerAngles.z - angle + 360f) % 360f;
        Assert.True(off < 0.1f || off > 359.9f);
        PlayerSaveScript saved = gc.LoadPlayerDets();
        Assert.Equal(new[] { diamonds, boosts, potions, tokens }, new[] { saved.DiamondCount, saved.BoostNo, saved.PhoenixAshNo, saved.SpinToken });
        // After the prize display ends, the token text matches the saved count.
        EngineHost.Run(4.2f);
        Assert.Equal(tokens.ToString(), sw.SpinCoinAmountText.text);
    }

    [Fact]
    public void TokenPrize_KeptWhenTokenBoughtBeforePanelCloses()
    {
        Scene.Reset();
        GameController gc = Scene.Game(p => { p.SpinToken = 1; p.DiamondCount = 100; });
        SpinWheelManager sw = Wheel();
        SeedForSector(0);
        Tap(sw.TurnButton.gameObject);
        EngineHost.Run(9.1f);
        Tap(sw.BuyButton.gameObject);
        // The won token plus the one bought with 100 diamonds makes 2, so the prize is not lost.
        Assert.Equal(2, gc.LoadPlayerDets().SpinToken);
    }

    [Fact]
    public void Spin_RefusedWithoutTokenOrWhileSpinning()
    {
        Scene.Reset();
        GameController gc = Scene.Game();
        SpinWheelManager sw = Wheel();
        // With no token, a tap neither turns the wheel nor leaves the button interactable.
        Tap(sw.TurnButton.gameObject);
        EngineHost.Run(1f);
        Assert.Equal(0f, sw.Circle.transform.eulerAngles.z);
        Assert.False(sw.TurnButton.GetComponent<UIButton>().Interactable);
        gc.playerDets.SpinToken = 2;
        // A newly built wheel reads the two tokens and enables the button.
        sw = Wheel();
        Assert.True(sw.TurnButton.GetComponent<UIButton>().Interactable);
        Tap(sw.TurnButton.gameObject);
        Assert.False(sw.TurnButton.GetComponent<UIButton>().Interactable);
        // A second tap while spinning is ignored, so only one token is spent.
        Tap(sw.TurnButton.gameObject);
        Assert.Equal("1", sw.SpinCoinAmountText.text);
        Assert.Equal(1, gc.LoadPlayerDets().SpinToken);
    }

    [Theory]
    [InlineData(100)]
    [InlineData(99)]
    public void BuyToken_SpendsDiamondsThenSpins_ElseGoesToShop(int diamonds)
    {
        Scene.Reset();
        GameController gc = Scene.Game(p => p.DiamondCount = diamonds);
        SpinWheelManager sw = Wheel();
        Tap(sw.BuyButton.gameObject);
        // 99 is below the cost. The player is sent to the shop with the no-diamonds flag set, and
        // nothing is spent.
        if (diamonds < 100)
        {
            Assert.Equal("Shop", ActiveScene());
            Assert.True(gc.noDiamondsLevel);
            Assert.Equal(99, gc.playerDets.DiamondCount);
            Assert.Equal(0, gc.playerDets.SpinToken);
            return;
        }
        PlayerSaveScript saved = gc.LoadPlayerDets();
        Assert.Equal(0, saved.DiamondCount);
        Assert.Equal(1, saved.SpinToken);
        // The diamond cost is shown as a -100 popup.
        Assert.Equal("-100", sw.ItemMinusText.GetComponent<TMP_Text>().text);
        Assert.True(sw.ItemMinusText.GetComponent<UIElement>().isVisible);
        EngineHost.Run(0.4f);
        // The bought token shows as 1 at 0.4 s, then is spent by an automatic spin by 0.6 s.
        Assert.Equal("1", sw.SpinCoinAmountText.text);
        EngineHost.Run(0.2f);
        Assert.Equal("0", sw.SpinCoinAmountText.text);
        Assert.Equal(0, gc.LoadPlayerDets().SpinToken);
    }

    [Fact]
    public void Video_WhenReady_GivesTokenThatSpins_AndRestartsCooldown()
    {
        Scene.Reset();
        GameController gc = Scene.Game();
        SpinWheelManager sw = Wheel();
        // With no recorded video use, the cooldown reads 00:00 and the video option is offered.
        Assert.Equal("00:00", sw.TimerText.text);
        Assert.True(sw.VideoActive.activeSelf);
        Assert.False(sw.VideoInActive.activeSelf);
        Tap(sw.VideoButton.gameObject);
        Assert.Equal("1", sw.SpinCoinAmountText.text);
        Assert.False(sw.VideoActive.activeSelf);
        Assert.True(sw.VideoInActive.activeSelf);
        // The last-use time is stored as DateTime ticks within the past ten seconds.
        Assert.InRange(gc.LoadPlayerDets().SpinVideoLastUsed, (ulong)DateTime.Now.AddSeconds(-10).Ticks, (ulong)DateTime.Now.Ticks);
        EngineHost.Run(0.6f);
        Assert.Equal("0", sw.SpinCoinAmountText.text);
        // A second tap during the cooldown gives no token.
        Tap(sw.VideoButton.gameObject);
        Assert.Equal("0", sw.SpinCoinAmountText.text);
    }

    [Theory]
    [InlineData(14500, "^00:45$")]
    [InlineData(300, "^(00:59|01:00)$")]
    [InlineData(61000, "^00:00$")]
    public void VideoCooldown_ShowsMinutesAndSecondsLeft(int elapsedMs, string shown)
    {
        Scene.Reset();
        Scene.Game(p => p.SpinVideoLastUsed = (ulong)DateTime.Now.AddMilliseconds(-elapsedMs).Ticks);
        SpinWheelManager sw = Wheel();
        Assert.Matches(shown, sw.TimerText.text);
        // The video button is active only once more than 60000 ms have passed.
        Assert.Equal(elapsedMs > 60000, sw.VideoActive.activeSelf);
    }
}
