/*
 * Tests for buying and equipping body, head and misc outfit items on top of the shop built by
 * ShopTests.Shop, reusing the LevelSelectTests helpers. Outfits seeds save data, adds two preview
 * characters and a PlayerAccessoriesManager with two items per slot, and runs a frame so the UI
 * reflects the save. Per the asserts, the first tap on an item previews it. A later tap opens the
 * buy confirmation for an unowned item or toggles equip for an owned one. Each slot keeps per-item
 * flags plus an EquipId, where 99 means nothing is equipped.
 */
using System;
using DoozyUI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static LevelSelectTests;

public class OutfitTests
{
    /// <summary>
    /// The background colour an equipped item's button must show.
    /// </summary>
    static readonly Color Pink = new Color(1f, 0f, 0.4f);

    /// <summary>
    /// Every item costs 100 and has shield multiplier 3. Its offset is (1, 2, 0) on the first
    /// character and (3, 4, 0) on the second.
    /// </summary>
    static PlayerCustomizeObject[] Items(string key)
    {
        var items = new PlayerCustomizeObject[2];
        for (int i = 0; i < 2; i++)
        {
            items[i] = ScriptableObject.CreateInstance<PlayerCustomizeObject>();
            items[i].Cost = 100;
            items[i].ShieldMultiplier = 3;
            items[i].CustomName = key;
            items[i].CustomSprite = new Sprite();
            items[i].Character1TransFormPosition = new Vector3(1, 2, 0);
            items[i].Character2TransFormPosition = new Vector3(3, 4, 0);
        }
        return items;
    }

    /// <summary>
    /// The child names here are the ones the Child lookups in the tests use. BuyImage starts
    /// hidden.
    /// </summary>
    static GameObject[] Buttons(Transform r, string slot)
    {
        var buttons = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            buttons[i] = Node(r, slot + i, true, typeof(Image), typeof(Button));
            Node(buttons[i].transform, "ItemImage", true, typeof(Image));
            Node(Node(buttons[i].transform, "DiamondImage").transform, "AmountText", true, typeof(Text));
            Node(buttons[i].transform, "BuyImage", false);
        }
        return buttons;
    }

    /// <summary>
    /// Each outfit part starts hidden, so only the manager's code can reveal it.
    /// </summary>
    static GameObject Character(Transform r, bool shown)
    {
        GameObject c = Node(r, "Character", shown);
        foreach (string part in new[] { "CusBody", "CusFace", "CusMisc" })
        {
            Node(c.transform, part, false, typeof(SpriteRenderer));
        }
        return c;
    }

    /// <summary>
    /// Player data has to be seeded before the shop and managers are built, so the first frame
    /// reads the seeded save.
    /// </summary>
    static PlayerAccessoriesManager Outfits(Action<PlayerSaveScript> save)
    {
        Scene.Game(save);
        Transform r = ShopTests.Shop().transform;
        CharacterSelection cs = r.gameObject.AddComponent<CharacterSelection>();
        cs.Characters = new[] { Character(r, true), Character(r, false) };
        PlayerAccessoriesManager pam = r.gameObject.AddComponent<PlayerAccessoriesManager>();
        pam.BodyCustoms = Items("outfit_body1");
        pam.HeadCustoms = Items("outfit_head1");
        pam.MiscCustoms = Items("outfit_misc1");
        pam.BodyCustomButton = Buttons(r, "Body");
        pam.HeadCustomButton = Buttons(r, "Head");
        pam.MiscCustomButton = Buttons(r, "Misc");
        pam.CustomDescription = new[] { Label(r, "Desc0").gameObject, Label(r, "Desc1").gameObject };
        pam.LockPanel = new[] { Node(r, "Lock0"), Node(r, "Lock1") };
        pam.CustomShieldAmount = new[] { Node(r, "Shield0", true, typeof(Text)).GetComponent<Text>(), Node(r, "Shield1", true, typeof(Text)).GetComponent<Text>() };
        pam.confirmationPanel = Node(r, "Confirm", false, typeof(UIElement));
        Node(pam.confirmationPanel.transform, "YesButton", true, typeof(Button));
        Node(pam.confirmationPanel.transform, "NoButton", true, typeof(Button));
        pam.ShieldDisplayTop = Label(r, "ShieldTop");
        r.gameObject.SetActive(true);
        EngineHost.Frame();
        return pam;
    }

    static GameObject Part(int character, string name)
    {
        return CharacterSelection.instance.Characters[character].transform.Find(name).gameObject;
    }

    static GameObject Child(GameObject button, string name)
    {
        return button.transform.Find(name).gameObject;
    }

    [Fact]
    public void Body_PreviewBuyUnequipEquip()
    {
        Scene.Reset();
        PlayerAccessoriesManager pam = Outfits(p => p.DiamondCount = 100);
        PlayerSaveScript p = GameController.instance.playerDets;
        GameObject button = pam.BodyCustomButton[0];
        Assert.Equal("100", Child(Child(button, "DiamondImage"), "AmountText").GetComponent<Text>().text);
        Assert.Equal("Body Armour", pam.CustomDescription[0].GetComponent<TMP_Text>().text);
        Tap(button);
        GameObject body = Part(0, "CusBody");
        Assert.True(body.activeSelf);
        Assert.Same(pam.BodyCustoms[0].CustomSprite, body.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(new Vector3(1, 2, 0), body.transform.localPosition);
        Assert.True(Child(button, "BuyImage").activeSelf);
        Assert.False(p.isItem1BodyPurchased);
        Tap(button);
        Assert.True(pam.confirmationPanel.GetComponent<UIElement>().isVisible);
        Tap(Child(pam.confirmationPanel, "YesButton"));
        Assert.Equal(0, p.DiamondCount);
        Assert.True(p.isItem1BodyPurchased && p.isItem1BodyEquipped);
        Assert.Equal(0, p.BodyEquipId);
        Assert.Equal("-100", ShopController.instance.DiamondsMinus.GetComponent<TMP_Text>().text);
        // A bought item hides both its price and its buy marker, and an equipped one turns its
        // button pink.
        Assert.False(Child(button, "DiamondImage").activeSelf || Child(button, "BuyImage").activeSelf);
        Assert.Equal(Pink, button.GetComponent<Image>().color);
        Assert.True(body.activeSelf);
        Tap(button);
        Assert.False(p.isItem1BodyEquipped || body.activeSelf);
        Assert.True(p.isItem1BodyPurchased);
        Assert.Equal(99, p.BodyEquipId);
        Tap(button);
        Assert.True(p.isItem1BodyEquipped && body.activeSelf);
        Assert.Equal(0, p.BodyEquipId);
        Assert.Equal(0, p.DiamondCount);
    }

    [Fact]
    public void EquipFlag_WinsOverPurchaseFlag()
    {
        Scene.Reset();
        PlayerAccessoriesManager pam = Outfits(p => { p.isItem1BodyPurchased = true; p.isItem1BodyEquipped = true; });
        Assert.True(Part(0, "CusBody").activeSelf);
        Assert.Equal(Pink, pam.BodyCustomButton[0].GetComponent<Image>().color);
        Tap(pam.BodyCustomButton[0]);
        Assert.False(GameController.instance.playerDets.isItem1BodyEquipped);
    }

    [Fact]
    public void Buy_WithTooFewDiamonds_ChangesNothingAndShowsDiamondsPanel()
    {
        Scene.Reset();
        PlayerAccessoriesManager pam = Outfits(p => p.DiamondCount = 99);
        PlayerSaveScript p = GameController.instance.playerDets;
        Tap(pam.HeadCustomButton[1]);
        Tap(pam.HeadCustomButton[1]);
        Tap(Child(pam.confirmationPanel, "YesButton"));
        Assert.Equal(99, p.DiamondCount);
        Assert.False(p.isItem2HeadPurchased || p.isItem2HeadEquipped);
        Assert.Equal(99, p.HeadEquipId);
        Assert.True(PanelSelectorScript.instance.diamondsPanel.activeSelf);
        Assert.True(ShopController.instance.bonusOfferPanel.GetComponent<UIElement>().isVisible);
    }

    [Fact]
    public void SurvivorSuitShield_OnlyWhileAllThreeSlotsEquipped()
    {
        Scene.Reset();
        PlayerAccessoriesManager pam = Outfits(p =>
        {
            p.isItem1BodyPurchased = p.isItem1BodyEquipped = p.isItem1HeadPurchased = p.isItem1HeadEquipped = p.isItem1MiscPurchased = true;
        });
        PlayerSaveScript p = GameController.instance.playerDets;
        ShopController sc = ShopController.instance;
        Assert.Equal(0, p.SurvivorSuitNo);
        Tap(pam.MiscCustomButton[0]);
        Assert.Equal(3, p.SurvivorSuitNo);
        Assert.True(sc.ShieldPlus.GetComponent<UIElement>().isVisible);
        Assert.Equal("+3", sc.ShieldPlus.GetComponent<TMP_Text>().text);
        Tap(pam.HeadCustomButton[0]);
        Assert.Equal(0, p.SurvivorSuitNo);
        Assert.True(sc.ShieldMinus.GetComponent<UIElement>().isVisible);
        Assert.Equal("-3", sc.ShieldMinus.GetComponent<TMP_Text>().text);
        Tap(pam.HeadCustomButton[1]);
        Tap(pam.MiscCustomButton[0]);
        Tap(pam.MiscCustomButton[0]);
        Assert.True(p.isItem1MiscEquipped);
        Assert.Equal(0, p.SurvivorSuitNo);
    }

    [Fact]
    public void NewPreviewCharacter_TakesOutfitsFromPrevious()
    {
        Scene.Reset();
        Outfits(p => { p.isItem1BodyPurchased = true; p.isItem1BodyEquipped = true; });
        Part(1, "CusFace").SetActive(true);
        GameObject[] characters = CharacterSelection.instance.Characters;
        CharacterSelection.instance.PreviewCharacter(1);
        Assert.False(characters[0].activeSelf || Part(0, "CusBody").activeSelf || Part(1, "CusFace").activeSelf);
        Assert.True(characters[1].activeSelf && Part(1, "CusBody").activeSelf);
        Assert.Equal(new Vector3(3, 4, 0), Part(1, "CusBody").transform.localPosition);
    }
}
