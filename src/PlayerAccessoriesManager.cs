/*
 * Runs an accessory shop for three slots, body, head and misc, chosen throughout by Type 1, 2 or
 * 3, and shows the chosen items on the character being previewed. BodyId, HeadId and MiscId hold
 * the item in each slot, with 99 meaning empty, while purchase and equip flags live on the shared
 * player save object taken from GameController in Awake. Each shop button is rewired by item
 * state: an unowned item previews, a bought one equips, an equipped one unequips. A preview then
 * offers a confirmation whose yes path runs PurchaseItem and EquipItem, and every equip or unequip
 * ends by recomputing the suit shield.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System;
using DG.Tweening;
using TMPro;

/// <summary>
/// Awake has to run before Start and before any button is pressed, since every method reads _pl and
/// the slot ids that Awake loads.
/// </summary>
public class PlayerAccessoriesManager : MonoBehaviour
{
    /// <summary>
    /// Set only by the first instance to wake; a later copy still runs its own Awake and Start but
    /// does not replace this reference.
    /// </summary>
    public static PlayerAccessoriesManager instance;
    /// <summary>
    /// Item data for the body slot, indexed by the same Id as BodyCustomButton. The code maps only
    /// Ids 0 to 10 to the save flags isItem1 to isItem11.
    /// </summary>
    public PlayerCustomizeObject[] BodyCustoms;
    /// <summary>
    /// Item data for the head slot, read by index in the same way as BodyCustoms.
    /// </summary>
    public PlayerCustomizeObject[] HeadCustoms;
    /// <summary>
    /// Item data for the misc slot, read by index in the same way as BodyCustoms.
    /// </summary>
    public PlayerCustomizeObject[] MiscCustoms;
    /// <summary>
    /// Shop buttons for body items. Each is expected to carry an Image and a Button, plus children
    /// named ItemImage, DiamondImage (holding an AmountText) and BuyImage, which are found by exact
    /// name at runtime.
    /// </summary>
    public GameObject[] BodyCustomButton;
    /// <summary>
    /// Head shop buttons, with the same component and child layout as the body buttons.
    /// </summary>
    public GameObject[] HeadCustomButton;
    /// <summary>
    /// Misc shop buttons, with the same component and child layout as the body buttons.
    /// </summary>
    public GameObject[] MiscCustomButton;
    /// <summary>
    /// Description, shield text and lock overlay for each body item. Only InitializeBodyButton uses
    /// these three arrays, indexed in step with BodyCustomButton, so each must be at least as long
    /// as it.
    /// </summary>
    public GameObject[] CustomDescription;
    public GameObject[] LockPanel;
    /// <summary>
    /// Legacy UI Text fields that show either the item's shield multiplier or a question mark for a
    /// locked, unowned item.
    /// </summary>
    public Text[] CustomShieldAmount;
    /// <summary>
    /// Needs children named YesButton and NoButton, which are rewired on every ShowConfirmation
    /// call, and a DoozyUI.UIElement that is used to show and hide the panel.
    /// </summary>
    public GameObject confirmationPanel;
    public TMP_Text ShieldDisplayTop;
    [HideInInspector]
    public int prevCharacter;
    /// <summary>
    /// 99 marks an empty slot throughout. These defaults are replaced in Awake by the saved equip
    /// ids. A slot can also hold a previewed item that has not been bought yet.
    /// </summary>
    public int BodyId = 99, HeadId = 99, MiscId = 99;
    /// <summary>
    /// Left as new Color(), which is all zero, until Start parses the hex values. greyFore is the
    /// background of every button that is not highlighted; the other three colors mark the
    /// highlighted body, head and misc button.
    /// </summary>
    Color greyFore = new Color();
    Color pinkBack = new Color();
    Color brightblueBack = new Color();
    Color greenBack = new Color();
    /// <summary>
    /// Replaced in Awake by GameController's playerDets, so every flag set through _pl changes the
    /// player data that other scripts read.
    /// </summary>
    PlayerSaveScript _pl = new PlayerSaveScript();


    /// <summary>
    /// Loads the saved equip ids before Start builds the buttons, so the init passes start from the
    /// stored slot state.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        // GameController.instance must already exist when this runs; if it is null, this line
        // throws before any id is loaded.
        _pl = GameController.instance.playerDets;
        BodyId = _pl.BodyEquipId;
        HeadId = _pl.HeadEquipId;
        MiscId = _pl.MiscEquipId;
    }

    void Start()
    {
        // The colors are parsed before the buttons are initialised so that the first build of the
        // buttons uses them.
        ColorUtility.TryParseHtmlString("#3F3F3FFF", out greyFore);
        ColorUtility.TryParseHtmlString("#FF0066FF", out pinkBack);
        ColorUtility.TryParseHtmlString("#00FFFFFF", out brightblueBack);
        ColorUtility.TryParseHtmlString("#AAD400FF", out greenBack);
        // Each init pass reads the flags, sets the slot id for an equipped item and attaches its
        // sprite, so BodyId, HeadId and MiscId are settled before the shield check.
        InitializeBodyButton();
        InitializeHeadButton();
        InitializeMiscButton();
        // Runs last because it needs all three slot ids. If all three slots hold equipped items,
        // it sets the suit shield from the body item.
        ApplySurvivorShield();
        
    }

    /// <summary>
    /// Highlights one body button in pink for a preview; the init passes set the same color
    /// directly for an equipped item.
    /// </summary>
    void BodyBackColor(int Id)
    {
        BodyCustomButton[Id].GetComponent<Image>().color = pinkBack;
    }

    /// <summary>
    /// Head counterpart of BodyBackColor, using the bright blue highlight.
    /// </summary>
    void HeadBackColor(int Id)
    {
        HeadCustomButton[Id].GetComponent<Image>().color = brightblueBack;
    }

    /// <summary>
    /// Misc counterpart of BodyBackColor, using the green highlight.
    /// </summary>
    void MiscBackColor(int Id)
    {
        MiscCustomButton[Id].GetComponent<Image>().color = greenBack;
    }

    /// <summary>
    /// Opens the confirmation panel for a previewed item and points its two buttons at that item.
    /// Yes buys the item. No calls UnEquipItem, which hides the panel and returns the item and its
    /// button to the non-previewed state.
    /// </summary>
    public void ShowConfirmation(int Id ,int Type)
    {
        // Shows the block panel. PurchaseItem and UnEquipItem each hide it again, so either answer
        // on the panel closes it.
        ShopController.instance.ShowBlockPanel();
        int btnId = Id;
        // Scans direct children only, matched by exact GameObject name.
        foreach (Transform child in confirmationPanel.transform)
        {
            if(child.gameObject.name.Equals("YesButton"))
            {
                Button btn = child.gameObject.GetComponent<Button>();
                // The same panel is reused for every item, so clearing first stops earlier items'
                // handlers from firing as well. RemoveAllListeners clears only listeners added
                // from code, not ones set in the Inspector.
                btn.onClick.RemoveAllListeners();
                // Captures btnId and Type from this call, so the handler acts on the item that was
                // previewed when the panel opened.
                btn.onClick.AddListener(() => {
                    PurchaseItem(btnId, Type);
                });
            }else if(child.gameObject.name.Equals("NoButton"))
            {
                Button btn = child.gameObject.GetComponent<Button>();
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() => {
                    UnEquipItem(btnId,Type);
                });
            }
        }
        confirmationPanel.gameObject.SetActive(true);
        confirmationPanel.gameObject.GetComponent<DoozyUI.UIElement>().Show(false);
    }

    /// <summary>
    /// Tries an unowned item on the preview character without buying it. The slot id is set to the
    /// previewed item, so a later EquipItem or UnEquipItem treats it as the slot's current item.
    /// Its flags stay off, however, so ApplySurvivorShield does not count it.
    /// </summary>
    public void PreviewItem(int Id , int Type)
    {
        // Example: body item 2 is equipped and item 5 is previewed. UnEquipItem(2, 1) clears all
        // body equip flags, greys the buttons, rewires button 2 to EquipItem and sets the saved
        // BodyEquipId to 99. Item 5 is then highlighted, attached and stored in BodyId.
        if(Type == 1)
        {
            if(BodyId != 99)
            {
                UnEquipItem(BodyId, 1);
            }
            else
            {
                // With an empty slot there is no item button to rebuild, so only the shared
                // clearing runs: flags off, buttons grey, BuyImage hidden and the slot sprite
                // removed.
                UnEquipAll(1);
            }
            // Highlighting and attaching come after the clearing above, which greys every button
            // and hides the slot sprite.
            BodyBackColor(Id);
            AttachToCharacter(Id, 1);
            BodyId = Id;
            // BuyImage is turned on only for this button; the clearing step has hidden it on all
            // the others.
            foreach (Transform child in BodyCustomButton[Id].transform)
            {
                if (child.gameObject.name.Equals("BuyImage"))
                {
                    child.gameObject.SetActive(true);
                }
            }
            // From now on, a second tap on this button opens the confirmation instead of
            // previewing again.
            Button btn = BodyCustomButton[Id].GetComponent<Button>();
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(() => {
                ShowConfirmation(Id,Type);
            });
        }else if(Type == 2)
        {
            // The same steps for the head slot, using HeadId and the blue highlight.
            if (HeadId != 99)
            {
                UnEquipItem(HeadId, 2);
            }
            else
            {
                UnEquipAll(2);
            }
            HeadBackColor(Id);
            AttachToCharacter(Id, 2);
            HeadId = Id;
            foreach (Transform child in HeadCustomButton[Id].transform)
            {
                if (child.gameObject.name.Equals("BuyImage"))
                {
                    child.gameObject.SetActive(true);
                }
            }
            Button btn = HeadCustomButton[Id].GetComponent<Button>();
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(() => {
                ShowConfirmation(Id, Type);
            });
        }
        else if (Type == 3)
        {
            // The same steps for the misc slot, using MiscId and the green highlight.
            if (MiscId!= 99)
            {
                UnEquipItem(MiscId, 3);
            }
            else
            {
                UnEquipAll(3);
            }
            MiscBackColor(Id);
            AttachToCharacter(Id, 3);
            MiscId = Id;
            foreach (Transform child in MiscCustomButton[Id].transform)
            {
                if (child.gameObject.name.Equals("BuyImage"))
                {
                    child.gameObject.SetActive(true);
                }
            }
            Button btn = MiscCustomButton[Id].GetComponent<Button>();
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(() => {
                ShowConfirmation(Id, Type);
            });
        }
    }

    /// <summary>
    /// Buys an item if the diamond count covers its cost and then equips it. With too few diamonds
    /// it only shows the shortfall message and leaves the preview in place.
    /// </summary>
    public void PurchaseItem(int Id, int Type)
    {
        // Hidden first so the block panel goes away whether or not the purchase succeeds.
        ShopController.instance.HideBlockPanel();
        if(Type == 1)
        {
            // An equal count is enough: 40 diamonds against a cost of 40 buys the item and leaves
            // 0.
            if (_pl.DiamondCount >= BodyCustoms[Id].Cost)
            {
                MenuAudioManager.instance.PlaySound("itempurchase");

                // Ids 0 to 10 map to the flags isItem1 to isItem11. The flag is set before
                // EquipItem so that, when EquipItem first unequips the previewed item, its button
                // is rebuilt as Purchased rather than as an unowned preview.
                if (Id == 0)
                {
                    _pl.isItem1BodyPurchased = true;
                    
                }
                else if (Id == 1)
                {
                    _pl.isItem2BodyPurchased = true;
                }
                else if (Id == 2)
                {
                    _pl.isItem3BodyPurchased = true;
                }
                else if (Id == 3)
                {
                    _pl.isItem4BodyPurchased = true;
                }
                else if (Id == 4)
                {
                    _pl.isItem5BodyPurchased = true;
                }
                else if (Id == 5)
                {
                    _pl.isItem6BodyPurchased = true;
                }
                else if (Id == 6)
                {
                    _pl.isItem7BodyPurchased = true;
                }
                else if (Id == 7)
                {
                    _pl.isItem8BodyPurchased = true;
                }
                else if (Id == 8)
                {
                    _pl.isItem9BodyPurchased = true;
                }
                else if (Id == 9)
                {
                    _pl.isItem10BodyPurchased = true;
                }
                else if (Id == 10)
                {
                    _pl.isItem11BodyPurchased = true;
                }

                // Equipping happens before the charge. When this is reached from a preview, the
                // slot id still holds this same item, so EquipItem first unequips it and then
                // equips it as owned.
                EquipItem(Id, 1);
                // The count is lowered on the shared save object, and SetDiamondNo receives the
                // cost negated, for example -40 for a cost of 40.
                _pl.DiamondCount -= BodyCustoms[Id].Cost;
                ShopController.instance.SetDiamondNo(-BodyCustoms[Id].Cost);

            }
            else
            {
                // No flags change on this path, and the slot id still holds the previewed item.
                ShopController.instance.ShowNoDiamonds();
            }
        }
        else if (Type == 2)
        {
            // The same check and flag mapping for head items, using HeadCustoms costs.
            if (_pl.DiamondCount >= HeadCustoms[Id].Cost)
            {
                MenuAudioManager.instance.PlaySound("itempurchase");

                if (Id == 0)
                {
                    _pl.isItem1HeadPurchased = true;
                }
                else if (Id == 1)
                {
                    _pl.isItem2HeadPurchased = true;
                }
                else if (Id == 2)
                {
                    _pl.isItem3HeadPurchased = true;
                }
                else if (Id == 3)
                {
                    _pl.isItem4HeadPurchased = true;
                }
                else if (Id == 4)
                {
                    _pl.isItem5HeadPurchased = true;
                }
                else if (Id == 5)
                {
                    _pl.isItem6HeadPurchased = true;
                }
                else if (Id == 6)
                {
                    _pl.isItem7HeadPurchased = true;
                }
                else if (Id == 7)
                {
                    _pl.isItem8HeadPurchased = true;
                }
                else if (Id == 8)
                {
                    _pl.isItem9HeadPurchased = true;
                }
                else if (Id == 9)
                {
                    _pl.isItem10HeadPurchased = true;
                }
                else if (Id == 10)
                {
                    _pl.isItem11HeadPurchased = true;
                }
                
                EquipItem(Id, 2);
                _pl.DiamondCount -= HeadCustoms[Id].Cost;
                ShopController.instance.SetDiamondNo(-HeadCustoms[Id].Cost);
            }
            else
            {
                ShopController.instance.ShowNoDiamonds();
            }
        }
        else if (Type == 3)
        {
            // The same check and flag mapping for misc items, using MiscCustoms costs.
            if (_pl.DiamondCount >= MiscCustoms[Id].Cost)
            {
                MenuAudioManager.instance.PlaySound("itempurchase");

                if (Id == 0)
                {
                    _pl.isItem1MiscPurchased = true;
                }
                else if (Id == 1)
                {
                    _pl.isItem2MiscPurchased = true;
                }
                else if (Id == 2)
                {
                    _pl.isItem3MiscPurchased = true;
                }
                else if (Id == 3)
                {
                    _pl.isItem4MiscPurchased = true;
                }
                else if (Id == 4)
                {
                    _pl.isItem5MiscPurchased = true;
                }
                else if (Id == 5)
                {
                    _pl.isItem6MiscPurchased = true;
                }
                else if (Id == 6)
                {
                    _pl.isItem7MiscPurchased = true;
                }
                else if (Id == 7)
                {
                    _pl.isItem8MiscPurchased = true;
                }
                else if (Id == 8)
                {
                    _pl.isItem9MiscPurchased = true;
                }
                else if (Id == 9)
                {
                    _pl.isItem10MiscPurchased = true;
                }
                else if (Id == 10)
                {
                    _pl.isItem11MiscPurchased = true;
                }

                EquipItem(Id, 3);
                _pl.DiamondCount -= MiscCustoms[Id].Cost;
                ShopController.instance.SetDiamondNo(-MiscCustoms[Id].Cost);
            }
            else
            {
                ShopController.instance.ShowNoDiamonds();
            }
        }
    }

    /// <summary>
    /// Marks an item equipped in its slot, replacing whatever the slot held, then refreshes the
    /// shield and the item's button. The old item must be unequipped first, because that step
    /// clears every equip flag of the slot and would otherwise also clear the new one.
    /// </summary>
    public void EquipItem(int Id, int Type)
    {
        if (Type == 1)
        {
            // Example: BodyId is 3 and item 7 is equipped. UnEquipItem(3, 1) clears all body equip
            // flags, rebuilds button 3 and sets BodyId to 99. Flag 7 is then set, BodyId becomes 7
            // and button 7 is rebuilt as equipped.
            if (BodyId != 99)
            {
                UnEquipItem(BodyId, 1);
            }
            if (Id == 0)
            {
                _pl.isItem1BodyEquipped = true;
            }
            else if (Id == 1)
            {
                _pl.isItem2BodyEquipped = true;
            }
            else if (Id == 2)
            {
                _pl.isItem3BodyEquipped = true;
            }
            else if (Id == 3)
            {
                _pl.isItem4BodyEquipped = true;
            }
            else if (Id == 4)
            {
                _pl.isItem5BodyEquipped = true;
            }
            else if (Id == 5)
            {
                _pl.isItem6BodyEquipped = true;
            }
            else if (Id == 6)
            {
                _pl.isItem7BodyEquipped = true;
            }
            else if (Id == 7)
            {
                _pl.isItem8BodyEquipped = true;
            }
            else if (Id == 8)
            {
                _pl.isItem9BodyEquipped = true;
            }
            else if (Id == 9)
            {
                _pl.isItem10BodyEquipped = true;
            }
            else if (Id == 10)
            {
                _pl.isItem11BodyEquipped = true;
            }
            // BodyId is set before ApplySurvivorShield, which reads it.
            MenuAudioManager.instance.PlaySound("equipcloth");
            BodyId = Id;
            ApplySurvivorShield();
            // Reads the flag just set, so the button turns pink, is rewired to unequip, the sprite
            // is attached and the saved BodyEquipId becomes this Id.
            InitializeSpecificButton(Id, Type);
        }  else if(Type == 2)
        {
            // Head slot, with the same order: unequip, flag, id, shield, then button refresh.
            if (HeadId!= 99)
            {
                UnEquipItem(HeadId, 2);
            }
            if (Id == 0)
            {
                _pl.isItem1HeadEquipped = true;
            }
            else if (Id == 1)
            {
                _pl.isItem2HeadEquipped = true;
            }
            else if (Id == 2)
            {
                _pl.isItem3HeadEquipped = true;
            }
            else if (Id == 3)
            {
                _pl.isItem4HeadEquipped = true;
            }
            else if (Id == 4)
            {
                _pl.isItem5HeadEquipped = true;
            }
            else if (Id == 5)
            {
                _pl.isItem6HeadEquipped = true;
            }
            else if (Id == 6)
            {
                _pl.isItem7HeadEquipped = true;
            }
            else if (Id == 7)
            {
                _pl.isItem8HeadEquipped = true;
            }
            else if (Id == 8)
            {
                _pl.isItem9HeadEquipped = true;
            }
            else if (Id == 9)
            {
                _pl.isItem10HeadEquipped = true;
            }
            else if (Id == 10)
            {
                _pl.isItem11HeadEquipped = true;
            }
            MenuAudioManager.instance.PlaySound("equipcloth");
            HeadId = Id;
            ApplySurvivorShield();
            InitializeSpecificButton(Id, Type);
        }  else if(Type == 3)
        {
            // Misc slot, with the same order: unequip, flag, id, shield, then button refresh.
            if (MiscId != 99)
            {
                UnEquipItem(MiscId, 3);
            }
            if (Id == 0)
            {
                _pl.isItem1MiscEquipped = true;
            }
            else if (Id == 1)
            {
                _pl.isItem2MiscEquipped = true;
            }
            else if (Id == 2)
            {
                _pl.isItem3MiscEquipped = true;
            }
            else if (Id == 3)
            {
                _pl.isItem4MiscEquipped = true;
            }
            else if (Id == 4)
            {
                _pl.isItem5MiscEquipped = true;
            }
            else if (Id == 5)
            {
                _pl.isItem6MiscEquipped = true;
            }
            else if (Id == 6)
            {
                _pl.isItem7MiscEquipped = true;
            }
            else if (Id == 7)
            {
                _pl.isItem8MiscEquipped = true;
            }
            else if (Id == 8)
            {
                _pl.isItem9MiscEquipped = true;
            }
            else if (Id == 9)
            {
                _pl.isItem10MiscEquipped = true;
            }
            else if (Id == 10)
            {
                _pl.isItem11MiscEquipped = true;
            }
            MenuAudioManager.instance.PlaySound("equipcloth");
            MiscId = Id;
            ApplySurvivorShield();
            InitializeSpecificButton(Id, Type);
        }       
    }

    /// <summary>
    /// Recomputes the survivor suit shield on the shared player data and reports the change to the
    /// shop. The shield is nonzero only when all three slots hold items whose status is Equipped. A
    /// previewed item holds a slot id but not that status, so it does not count. The amount comes
    /// from the body item's ShieldMultiplier alone.
    /// </summary>
    void ApplySurvivorShield()
    {
        int _shieldDif = 0;
        // Reads the same object as _pl, through GameController.
        int _prevShield = GameController.instance.playerDets.SurvivorSuitNo;
        // Reset first, so any path that fails the checks below ends with a shield of 0.
        GameController.instance.playerDets.SurvivorSuitNo = 0;
        if(BodyId != 99 && HeadId != 99 && MiscId != 99)
        {
            string _body = CheckIfPurcahsedOrEquipped(BodyId, 1);
            string _head = CheckIfPurcahsedOrEquipped(HeadId, 2);
            string _misc = CheckIfPurcahsedOrEquipped(MiscId, 3);
            if (_body.Equals("Equipped") && _head.Equals("Equipped") && _misc.Equals("Equipped"))
            {
                GameController.instance.playerDets.SurvivorSuitNo = BodyCustoms[BodyId].ShieldMultiplier;
                // GooglePlayLnA.instance.SuitAttached is called every time this check passes,
                // including recomputations where the set has not changed.
                GooglePlayLnA.instance.SuitAttached();
            }
        }
        // The change reported is the full old value when the shield dropped, otherwise the full
        // new value. Old 3 and new 0 gives -3; old 0 and new 5 gives 5; old 3 and new 5 gives 5.
        if(_prevShield > GameController.instance.playerDets.SurvivorSuitNo)
        {
            _shieldDif = -_prevShield;
        }
        else
        {
            _shieldDif = GameController.instance.playerDets.SurvivorSuitNo;
        }

        ShopController.instance.ShowShiledPlusMinus(_shieldDif, false);
    }

    /// <summary>
    /// Puts an item's sprite on the character currently previewed in CharacterSelection. The item
    /// stores a position, rotation, scale, sort order and sprite choice per character, in fields
    /// numbered 1 to 12 for preview indexes 0 to 11. An index outside that range leaves zero
    /// vectors, sort order 0 and the first sprite.
    /// </summary>
    public void AttachToCharacter(int cusId, int Type)
    {
        
        // The preview index picks both the per-character field set and the entry of
        // CharacterSelection.instance.Characters that receives the sprite.
        int selectedChar = CharacterSelection.instance.previewCharacter;
        Vector3 _transForm = new Vector3();
        Vector3 _transRotation = new Vector3();
        Vector3 _transScale = new Vector3();
        int _sortingOrder = 0;
        bool _useSprite2 = false;
        if(Type == 1)
        {
            // Example: preview index 2 reads the item's Character3 fields.
            if(selectedChar == 0)
            {
                _transForm = BodyCustoms[cusId].Character1TransFormPosition;
                _transRotation = BodyCustoms[cusId].Character1TransFormRotation;
                _transScale = BodyCustoms[cusId].Character1TransFormScale;
                _sortingOrder = BodyCustoms[cusId].Character1SpriteOrder;
                _useSprite2 = BodyCustoms[cusId].Character1UseSprite2;
            }
            else if (selectedChar == 1)
            {
                _transForm = BodyCustoms[cusId].Character2TransFormPosition;
                _transRotation = BodyCustoms[cusId].Character2TransFormRotation;
                _transScale = BodyCustoms[cusId].Character2TransFormScale;
                _sortingOrder = BodyCustoms[cusId].Character2SpriteOrder;
                _useSprite2 = BodyCustoms[cusId].Character2UseSprite2;
            }
            else if (selectedChar == 2)
            {
                _transForm = BodyCustoms[cusId].Character3TransFormPosition;
                _transRotation = BodyCustoms[cusId].Character3TransFormRotation;
                _transScale = BodyCustoms[cusId].Character3TransFormScale;
                _sortingOrder = BodyCustoms[cusId].Character3SpriteOrder;
                _useSprite2 = BodyCustoms[cusId].Character3UseSprite2;
            }
            else if (selectedChar == 3)
            {
                _transForm = BodyCustoms[cusId].Character4TransFormPosition;
                _transRotation = BodyCustoms[cusId].Character4TransFormRotation;
                _transScale = BodyCustoms[cusId].Character4TransFormScale;
                _sortingOrder = BodyCustoms[cusId].Character4SpriteOrder;
                _useSprite2 = BodyCustoms[cusId].Character4UseSprite2;
            }
            else if (selectedChar == 4)
            {
                _transForm = BodyCustoms[cusId].Character5TransFormPosition;
                _transRotation = BodyCustoms[cusId].Character5TransFormRotation;
                _transScale = BodyCustoms[cusId].Character5TransFormScale;
                _sortingOrder = BodyCustoms[cusId].Character5SpriteOrder;
                _useSprite2 = BodyCustoms[cusId].Character5UseSprite2;
            }
            else if (selectedChar == 5)
            {
                _transForm = BodyCustoms[cusId].Character6TransFormPosition;
                _transRotation = BodyCustoms[cusId].Character6TransFormRotation;
                _transScale = BodyCustoms[cusId].Character6TransFormScale;
                _sortingOrder = BodyCustoms[cusId].Character6SpriteOrder;
                _useSprite2 = BodyCustoms[cusId].Character6UseSprite2;
            }
            else if (selectedChar == 6)
            {
                _transForm = BodyCustoms[cusId].Character7TransFormPosition;
                _transRotation = BodyCustoms[cusId].Character7TransFormRotation;
                _transScale = BodyCustoms[cusId].Character7TransFormScale;
                _sortingOrder = BodyCustoms[cusId].Character7SpriteOrder;
                _useSprite2 = BodyCustoms[cusId].Character7UseSprite2;
            }
            else if (selectedChar == 7)
            {
                _transForm = BodyCustoms[cusId].Character8TransFormPosition;
                _transRotation = BodyCustoms[cusId].Character8TransFormRotation;
                _transScale = BodyCustoms[cusId].Character8TransFormScale;
                _sortingOrder = BodyCustoms[cusId].Character8SpriteOrder;
                _useSprite2 = BodyCustoms[cusId].Character8UseSprite2;
            }
            else if (selectedChar == 8)
            {
                _transForm = BodyCustoms[cusId].Character9TransFormPosition;
                _transRotation = BodyCustoms[cusId].Character9TransFormRotation;
                _transScale = BodyCustoms[cusId].Character9TransFormScale;
                _sortingOrder = BodyCustoms[cusId].Character9SpriteOrder;
                _useSprite2 = BodyCustoms[cusId].Character9UseSprite2;
            }
            else if (selectedChar == 9)
            {
                _transForm = BodyCustoms[cusId].Character10TransFormPosition;
                _transRotation = BodyCustoms[cusId].Character10TransFormRotation;
                _transScale = BodyCustoms[cusId].Character10TransFormScale;
                _sortingOrder = BodyCustoms[cusId].Character10SpriteOrder;
                _useSprite2 = BodyCustoms[cusId].Character10UseSprite2;
            }
            else if (selectedChar == 10)
            {
                _transForm = BodyCustoms[cusId].Character11TransFormPosition;
                _transRotation = BodyCustoms[cusId].Character11TransFormRotation;
                _transScale = BodyCustoms[cusId].Character11TransFormScale;
                _sortingOrder = BodyCustoms[cusId].Character11SpriteOrder;
                _useSprite2 = BodyCustoms[cusId].Character11UseSprite2;
            }
            else if (selectedChar == 11)
            {
                _transForm = BodyCustoms[cusId].Character12TransFormPosition;
                _transRotation = BodyCustoms[cusId].Character12TransFormRotation;
                _transScale = BodyCustoms[cusId].Character12TransFormScale;
                _sortingOrder = BodyCustoms[cusId].Character12SpriteOrder;
                _useSprite2 = BodyCustoms[cusId].Character12UseSprite2;
            }
            // Every direct child named CusBody is set up and activated here; UnEquipAll and
            // DettachAndAttach hide it again.
            foreach (Transform child in CharacterSelection.instance.Characters[selectedChar].transform)
            {
                if (child.gameObject.name.Equals("CusBody"))
                {
                    child.gameObject.SetActive(true);
                    // The per-character flag picks CustomSprite2 over CustomSprite, so one item
                    // can use a second image on some characters.
                    if (_useSprite2)
                    {
                        child.gameObject.GetComponent<SpriteRenderer>().sprite = BodyCustoms[cusId].CustomSprite2;
                    }
                    else
                    {
                        child.gameObject.GetComponent<SpriteRenderer>().sprite = BodyCustoms[cusId].CustomSprite;
                    }
                    child.transform.localPosition = _transForm;
                    // eulerAngles sets world rotation, unlike the local position and scale around
                    // it, so the stored rotation applies as given whatever the parent's rotation
                    // is.
                    child.transform.eulerAngles = _transRotation;
                    child.transform.localScale = _transScale;
                    // The per-character sort order sets where the accessory draws among the
                    // character's other sprites.
                    child.gameObject.GetComponent<SpriteRenderer>().sortingOrder = _sortingOrder;
                }
            }
        }else if (Type == 2)
        {
            // Head branch: the same lookup from HeadCustoms, applied to the child named CusFace.
            _useSprite2 = false;
            if (selectedChar == 0)
            {
                _transForm = HeadCustoms[cusId].Character1TransFormPosition;
                _transRotation = HeadCustoms[cusId].Character1TransFormRotation;
                _transScale = HeadCustoms[cusId].Character1TransFormScale;
                _sortingOrder = HeadCustoms[cusId].Character1SpriteOrder;
                _useSprite2 = HeadCustoms[cusId].Character1UseSprite2;
            }
            else if (selectedChar == 1)
            {
                _transForm = HeadCustoms[cusId].Character2TransFormPosition;
                _transRotation = HeadCustoms[cusId].Character2TransFormRotation;
                _transScale = HeadCustoms[cusId].Character2TransFormScale;
                _sortingOrder = HeadCustoms[cusId].Character2SpriteOrder;
                _useSprite2 = HeadCustoms[cusId].Character2UseSprite2;
            }
            else if (selectedChar == 2)
            {
                _transForm = HeadCustoms[cusId].Character3TransFormPosition;
                _transRotation = HeadCustoms[cusId].Character3TransFormRotation;
                _transScale = HeadCustoms[cusId].Character3TransFormScale;
                _sortingOrder = HeadCustoms[cusId].Character3SpriteOrder;
                _useSprite2 = HeadCustoms[cusId].Character3UseSprite2;
            }
            else if (selectedChar == 3)
            {
                _transForm = HeadCustoms[cusId].Character4TransFormPosition;
                _transRotation = HeadCustoms[cusId].Character4TransFormRotation;
                _transScale = HeadCustoms[cusId].Character4TransFormScale;
                _sortingOrder = HeadCustoms[cusId].Character4SpriteOrder;
                _useSprite2 = HeadCustoms[cusId].Character4UseSprite2;
            }
            else if (selectedChar == 4)
            {
                _transForm = HeadCustoms[cusId].Character5TransFormPosition;
                _transRotation = HeadCustoms[cusId].Character5TransFormRotation;
                _transScale = HeadCustoms[cusId].Character5TransFormScale;
                _sortingOrder = HeadCustoms[cusId].Character5SpriteOrder;
                _useSprite2 = HeadCustoms[cusId].Character5UseSprite2;
            }
            else if (selectedChar == 5)
            {
                _transForm = HeadCustoms[cusId].Character6TransFormPosition;
                _transRotation = HeadCustoms[cusId].Character6TransFormRotation;
                _transScale = HeadCustoms[cusId].Character6TransFormScale;
                _sortingOrder = HeadCustoms[cusId].Character6SpriteOrder;
                _useSprite2 = HeadCustoms[cusId].Character6UseSprite2;
            }
            else if (selectedChar == 6)
            {
                _transForm = HeadCustoms[cusId].Character7TransFormPosition;
                _transRotation = HeadCustoms[cusId].Character7TransFormRotation;
                _transScale = HeadCustoms[cusId].Character7TransFormScale;
                _sortingOrder = HeadCustoms[cusId].Character7SpriteOrder;
                _useSprite2 = HeadCustoms[cusId].Character7UseSprite2;
            }
            else if (selectedChar == 7)
            {
                _transForm = HeadCustoms[cusId].Character8TransFormPosition;
                _transRotation = HeadCustoms[cusId].Character8TransFormRotation;
                _transScale = HeadCustoms[cusId].Character8TransFormScale;
                _sortingOrder = HeadCustoms[cusId].Character8SpriteOrder;
                _useSprite2 = HeadCustoms[cusId].Character8UseSprite2;
            }
            else if (selectedChar == 8)
            {
                _transForm = HeadCustoms[cusId].Character9TransFormPosition;
                _transRotation = HeadCustoms[cusId].Character9TransFormRotation;
                _transScale = HeadCustoms[cusId].Character9TransFormScale;
                _sortingOrder = HeadCustoms[cusId].Character9SpriteOrder;
                _useSprite2 = HeadCustoms[cusId].Character9UseSprite2;
            }
            else if (selectedChar == 9)
            {
                _transForm = HeadCustoms[cusId].Character10TransFormPosition;
                _transRotation = HeadCustoms[cusId].Character10TransFormRotation;
                _transScale = HeadCustoms[cusId].Character10TransFormScale;
                _sortingOrder = HeadCustoms[cusId].Character10SpriteOrder;
                _useSprite2 = HeadCustoms[cusId].Character10UseSprite2;
            }
            else if (selectedChar == 10)
            {
                _transForm = HeadCustoms[cusId].Character11TransFormPosition;
                _transRotation = HeadCustoms[cusId].Character11TransFormRotation;
                _transScale = HeadCustoms[cusId].Character11TransFormScale;
                _sortingOrder = HeadCustoms[cusId].Character11SpriteOrder;
                _useSprite2 = HeadCustoms[cusId].Character11UseSprite2;
            }
            else if (selectedChar == 11)
            {
                _transForm = HeadCustoms[cusId].Character12TransFormPosition;
                _transRotation = HeadCustoms[cusId].Character12TransFormRotation;
                _transScale = HeadCustoms[cusId].Character12TransFormScale;
                _sortingOrder = HeadCustoms[cusId].Character12SpriteOrder;
                _useSprite2 = HeadCustoms[cusId].Character12UseSprite2;
            }
            foreach (Transform child in CharacterSelection.instance.Characters[selectedChar].transform)
            {
                if (child.gameObject.name.Equals("CusFace"))
                {
                    child.gameObject.SetActive(true);
                    if (_useSprite2)
                    {
                        child.gameObject.GetComponent<SpriteRenderer>().sprite = HeadCustoms[cusId].CustomSprite2;
                    }
                    else
                    {
                        child.gameObject.GetComponent<SpriteRenderer>().sprite = HeadCustoms[cusId].CustomSprite;
                    }
                    child.transform.localPosition = _transForm;
                    child.transform.eulerAngles = _transRotation;
                    child.transform.localScale = _transScale;
                    child.gameObject.GetComponent<SpriteRenderer>().sortingOrder = _sortingOrder;
                }
            }
        }
        else if (Type == 3)
        {
            // Misc branch: the same lookup from MiscCustoms, applied to the child named CusMisc.
            _useSprite2 = false;
            if (selectedChar == 0)
            {
                _transForm = MiscCustoms[cusId].Character1TransFormPosition;
                _transRotation = MiscCustoms[cusId].Character1TransFormRotation;
                _transScale = MiscCustoms[cusId].Character1TransFormScale;
                _sortingOrder = MiscCustoms[cusId].Character1SpriteOrder;
                _useSprite2 = MiscCustoms[cusId].Character1UseSprite2;
            }
            else if (selectedChar == 1)
            {
                _transForm = MiscCustoms[cusId].Character2TransFormPosition;
                _transRotation = MiscCustoms[cusId].Character2TransFormRotation;
                _transScale = MiscCustoms[cusId].Character2TransFormScale;
                _sortingOrder = MiscCustoms[cusId].Character2SpriteOrder;
                _useSprite2 = MiscCustoms[cusId].Character2UseSprite2;
            }
            else if (selectedChar == 2)
            {
                _transForm = MiscCustoms[cusId].Character3TransFormPosition;
                _transRotation = MiscCustoms[cusId].Character3TransFormRotation;
                _transScale = MiscCustoms[cusId].Character3TransFormScale;
                _sortingOrder = MiscCustoms[cusId].Character3SpriteOrder;
                _useSprite2 = MiscCustoms[cusId].Character3UseSprite2;
            }
            else if (selectedChar == 3)
            {
                _transForm = MiscCustoms[cusId].Character4TransFormPosition;
                _transRotation = MiscCustoms[cusId].Character4TransFormRotation;
                _transScale = MiscCustoms[cusId].Character4TransFormScale;
                _sortingOrder = MiscCustoms[cusId].Character4SpriteOrder;
                _useSprite2 = MiscCustoms[cusId].Character4UseSprite2;
            }
            else if (selectedChar == 4)
            {
                _transForm = MiscCustoms[cusId].Character5TransFormPosition;
                _transRotation = MiscCustoms[cusId].Character5TransFormRotation;
                _transScale = MiscCustoms[cusId].Character5TransFormScale;
                _sortingOrder = MiscCustoms[cusId].Character5SpriteOrder;
                _useSprite2 = MiscCustoms[cusId].Character5UseSprite2;
            }
            else if (selectedChar == 5)
            {
                _transForm = MiscCustoms[cusId].Character6TransFormPosition;
                _transRotation = MiscCustoms[cusId].Character6TransFormRotation;
                _transScale = MiscCustoms[cusId].Character6TransFormScale;
                _sortingOrder = MiscCustoms[cusId].Character6SpriteOrder;
                _useSprite2 = MiscCustoms[cusId].Character6UseSprite2;
            }
            else if (selectedChar == 6)
            {
                _transForm = MiscCustoms[cusId].Character7TransFormPosition;
                _transRotation = MiscCustoms[cusId].Character7TransFormRotation;
                _transScale = MiscCustoms[cusId].Character7TransFormScale;
                _sortingOrder = MiscCustoms[cusId].Character7SpriteOrder;
                _useSprite2 = MiscCustoms[cusId].Character7UseSprite2;
            }
            else if (selectedChar == 7)
            {
                _transForm = MiscCustoms[cusId].Character8TransFormPosition;
                _transRotation = MiscCustoms[cusId].Character8TransFormRotation;
                _transScale = MiscCustoms[cusId].Character8TransFormScale;
                _sortingOrder = MiscCustoms[cusId].Character8SpriteOrder;
                _useSprite2 = MiscCustoms[cusId].Character8UseSprite2;
            }
            else if (selectedChar == 8)
            {
                _transForm = MiscCustoms[cusId].Character9TransFormPosition;
                _transRotation = MiscCustoms[cusId].Character9TransFormRotation;
                _transScale = MiscCustoms[cusId].Character9TransFormScale;
                _sortingOrder = MiscCustoms[cusId].Character9SpriteOrder;
                _useSprite2 = MiscCustoms[cusId].Character9UseSprite2;
            }
            else if (selectedChar == 9)
            {
                _transForm = MiscCustoms[cusId].Character10TransFormPosition;
                _transRotation = MiscCustoms[cusId].Character10TransFormRotation;
                _transScale = MiscCustoms[cusId].Character10TransFormScale;
                _sortingOrder = MiscCustoms[cusId].Character10SpriteOrder;
                _useSprite2 = MiscCustoms[cusId].Character10UseSprite2;
            }
            else if (selectedChar == 10)
            {
                _transForm = MiscCustoms[cusId].Character11TransFormPosition;
                _transRotation = MiscCustoms[cusId].Character11TransFormRotation;
                _transScale = MiscCustoms[cusId].Character11TransFormScale;
                _sortingOrder = MiscCustoms[cusId].Character11SpriteOrder;
                _useSprite2 = MiscCustoms[cusId].Character11UseSprite2;
            }
            else if (selectedChar == 11)
            {
                _transForm = MiscCustoms[cusId].Character12TransFormPosition;
                _transRotation = MiscCustoms[cusId].Character12TransFormRotation;
                _transScale = MiscCustoms[cusId].Character12TransFormScale;
                _sortingOrder = MiscCustoms[cusId].Character12SpriteOrder;
                _useSprite2 = MiscCustoms[cusId].Character12UseSprite2;
            }
            foreach (Transform child in CharacterSelection.instance.Characters[selectedChar].transform)
            {
                if (child.gameObject.name.Equals("CusMisc"))
                {
                    child.gameObject.SetActive(true);
                    if (_useSprite2)
                    {
                        child.gameObject.GetComponent<SpriteRenderer>().sprite = MiscCustoms[cusId].CustomSprite2;
                    }
                    else
                    {
                        child.gameObject.GetComponent<SpriteRenderer>().sprite = MiscCustoms[cusId].CustomSprite;
                    }
                    child.transform.localPosition = _transForm;
                    child.transform.eulerAngles = _transRotation;
                    child.transform.localScale = _transScale;
                    child.gameObject.GetComponent<SpriteRenderer>().sortingOrder = _sortingOrder;
                }
            }
        }
    }

    /// <summary>
    /// Builds every body button from the save flags. Locked items that are not owned show ??? and a
    /// lock panel; the others show their localised name and shield. Each button then gets its color
    /// and click action by state. An equipped item sets BodyId and is attached; if more than one
    /// body flag were set, the last such index would win.
    /// </summary>
    public void InitializeBodyButton()
    {
        string buttonType = string.Empty;
        for (int index = 0; index < BodyCustomButton.Length; index++)
        {
            // The for loop's index is a single shared variable, so the lambdas below capture this
            // per-iteration copy. Capturing index directly would give every handler the loop's
            // final value.
            int btnId = index; bool _ISlocked = false;
            buttonType = CheckIfPurcahsedOrEquipped(index, 1);
            // A locked item is hidden only while it is unowned; once it is bought or equipped, it
            // shows its details.
            if (BodyCustoms[index].isLocked && buttonType.Equals("None"))
            {
                _ISlocked = true;
                CustomDescription[index].GetComponent<TMP_Text>().text = "???";
                CustomShieldAmount[index].text = "?";
                LockPanel[index].gameObject.SetActive(true);
            }
            else
            {
                // Passes CustomName to the LocalizedText component on the description object
                // instead of setting the text directly.
                CustomDescription[index].GetComponent<LocalizedText>().LoadText(BodyCustoms[index].CustomName);
                CustomShieldAmount[index].text = BodyCustoms[index].ShieldMultiplier.ToString();
                LockPanel[index].gameObject.SetActive(false);
            }
            // Equipped: pink, and a click unequips. Purchased: grey, and a click equips. Anything
            // else, including the empty string returned for an Id past 10: grey, and a click
            // previews.
            if (buttonType.Equals("Equipped"))
            {
                BodyCustomButton[index].GetComponent<Image>().color = pinkBack;
                Button btn = BodyCustomButton[index].GetComponent<Button>();
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() => {
                    UnEquipItem(btnId, 1);
                });
                BodyId = index;
                AttachToCharacter(index, 1);
            }
            else if (buttonType.Equals("Purchased"))
            {
                BodyCustomButton[index].GetComponent<Image>().color = greyFore;
                Button btn = BodyCustomButton[index].GetComponent<Button>();
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() => {
                    EquipItem(btnId, 1);
                });
            }
            else
            {
                BodyCustomButton[index].GetComponent<Image>().color = greyFore;
                Button btn = BodyCustomButton[index].GetComponent<Button>();
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() => {
                    PreviewItem(btnId, 1);
                });
            }
            // Child pass: the icon comes from CustomSprite, the diamond price shows only for
            // unowned items, and BuyImage is hidden because only PreviewItem turns it on.
            foreach (Transform child in BodyCustomButton[index].transform)
            {
                if (child.gameObject.name.Equals("ItemImage"))
                {
                    child.gameObject.GetComponent<Image>().sprite = BodyCustoms[index].CustomSprite;
                }else if (child.gameObject.name.Equals("DiamondImage"))
                {
                    if (buttonType.Equals("Equipped") || buttonType.Equals("Purchased"))
                    {
                        child.gameObject.SetActive(false);
                    }else
                    {
                        child.gameObject.SetActive(true);
                        foreach (Transform child1 in child.transform)
                        {
                            if (child1.gameObject.name.Equals("AmountText"))
                            {
                                // The price text goes on AmountText, a child of DiamondImage, as a
                                // legacy UI Text.
                                child1.gameObject.GetComponent<Text>().text = BodyCustoms[index].Cost.ToString();
                            }
                        }
                    }
                }
                else if (child.gameObject.name.Equals("BuyImage"))
                {
                    child.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// The same state-based build as InitializeBodyButton, for head buttons, but without the lock,
    /// description and shield fields, which this file fills only for body items.
    /// </summary>
    public void InitializeHeadButton()
    {
        string buttonType = string.Empty;
        for (int index = 0; index < HeadCustomButton.Length; index++)
        {
            // Per-iteration copy for the lambdas, as in the body pass.
            int btnId = index;
            buttonType = CheckIfPurcahsedOrEquipped(index, 2);
            if (buttonType.Equals("Equipped"))
            {
                HeadCustomButton[index].GetComponent<Image>().color = brightblueBack;
                Button btn = HeadCustomButton[index].GetComponent<Button>();
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() => {
                    UnEquipItem(btnId, 2);
                });
                // Sets HeadId from the flags, replacing the saved id loaded in Awake.
                HeadId = index;
                AttachToCharacter(index, 2);
            }
            else if (buttonType.Equals("Purchased"))
            {
                HeadCustomButton[index].GetComponent<Image>().color = greyFore;
                Button btn = HeadCustomButton[index].GetComponent<Button>();
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() => {
                    EquipItem(btnId, 2);
                });
            }
            else
            {
                HeadCustomButton[index].GetComponent<Image>().color = greyFore;
                Button btn = HeadCustomButton[index].GetComponent<Button>();
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() => {
                    PreviewItem(btnId, 2);
                });
            }
            foreach (Transform child in HeadCustomButton[index].transform)
            {
                if (child.gameObject.name.Equals("ItemImage"))
                {
                    child.gameObject.GetComponent<Image>().sprite = HeadCustoms[index].CustomSprite;
                }
                else if (child.gameObject.name.Equals("DiamondImage"))
                {
                    if (buttonType.Equals("Equipped") || buttonType.Equals("Purchased"))
                    {
                        child.gameObject.SetActive(false);
                    }
                    else
                    {
                        child.gameObject.SetActive(true);
                        foreach (Transform child1 in child.transform)
                        {
                            if (child1.gameObject.name.Equals("AmountText"))
                            {
                                child1.gameObject.GetComponent<Text>().text = HeadCustoms[index].Cost.ToString();
                            }
                        }
                    }
                }
                else if (child.gameObject.name.Equals("BuyImage"))
                {
                    child.gameObject.SetActive(false);
                }
            }
        }

    }

    /// <summary>
    /// The same state-based build for misc buttons, also without the lock and description handling.
    /// </summary>
    public void InitializeMiscButton()
    {
        string buttonType = string.Empty;
        for (int index = 0; index < MiscCustomButton.Length; index++)
        {
            int btnId = index;
            buttonType = CheckIfPurcahsedOrEquipped(index, 3);
            if (buttonType.Equals("Equipped"))
            {
                MiscCustomButton[index].GetComponent<Image>().color = greenBack;
                Button btn = MiscCustomButton[index].GetComponent<Button>();
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() => {
                    UnEquipItem(btnId, 3);
                });
                // Sets MiscId from the flags, replacing the saved id loaded in Awake.
                MiscId = index;
                AttachToCharacter(index, 3);
            }
            else if (buttonType.Equals("Purchased"))
            {
                MiscCustomButton[index].GetComponent<Image>().color = greyFore;
                Button btn = MiscCustomButton[index].GetComponent<Button>();
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() => {
                    EquipItem(btnId, 3);
                });
            }
            else
            {
                MiscCustomButton[index].GetComponent<Image>().color = greyFore;
                Button btn = MiscCustomButton[index].GetComponent<Button>();
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() => {
                    PreviewItem(btnId, 3);
                });
            }
            foreach (Transform child in MiscCustomButton[index].transform)
            {
                if (child.gameObject.name.Equals("ItemImage"))
                {
                    child.gameObject.GetComponent<Image>().sprite = MiscCustoms[index].CustomSprite;
                }
                else if (child.gameObject.name.Equals("DiamondImage"))
                {
                    if (buttonType.Equals("Equipped") || buttonType.Equals("Purchased"))
                    {
                        child.gameObject.SetActive(false);
                    }
                    else
                    {
                        child.gameObject.SetActive(true);
                        foreach (Transform child1 in child.transform)
                        {
                            if (child1.gameObject.name.Equals("AmountText"))
                            {
                                child1.gameObject.GetComponent<Text>().text = MiscCustoms[index].Cost.ToString();
                            }
                        }
                    }
                }
                else if (child.gameObject.name.Equals("BuyImage"))
                {
                    child.gameObject.SetActive(false);
                }
            }

        }
    }

    /// <summary>
    /// Rebuilds one button from its current flags and writes the slot's saved equip id to match:
    /// the Id when equipped, otherwise 99. The last call for a slot therefore decides what is
    /// saved. EquipItem calls it for the new item after UnEquipItem has called it for the old one.
    /// </summary>
    public void InitializeSpecificButton(int Id, int Type)
    {
        if(Type == 1)
        {
            string buttonType = string.Empty;
            int btnId = Id;
            buttonType = CheckIfPurcahsedOrEquipped(Id, 1);
            if (buttonType.Equals("Equipped"))
            {
                BodyCustomButton[Id].GetComponent<Image>().color = pinkBack;
                Button btn = BodyCustomButton[Id].GetComponent<Button>();
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() => {
                    UnEquipItem(btnId, 1);
                });
                BodyId = Id;
                AttachToCharacter(Id, 1);
                // In this file, the saved equip ids are written only by this method.
                _pl.BodyEquipId = BodyId;
            }
            else if (buttonType.Equals("Purchased"))
            {
                BodyCustomButton[Id].GetComponent<Image>().color = greyFore;
                Button btn = BodyCustomButton[Id].GetComponent<Button>();
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() => {
                    EquipItem(btnId, 1);
                });
                // An owned but unequipped item clears the saved id; for example, after
                // UnEquipItem(4, 1) the saved body id is 99.
                _pl.BodyEquipId = 99;
            }
            else
            {
                BodyCustomButton[Id].GetComponent<Image>().color = greyFore;
                Button btn = BodyCustomButton[Id].GetComponent<Button>();
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() => {
                    PreviewItem(btnId, 1);
                });
                // An unowned item also clears the saved id. This is the path taken when a preview
                // is cancelled.
                _pl.BodyEquipId = 99;
            }
            // The same child pass as the init methods, limited to this one button.
            foreach (Transform child in BodyCustomButton[Id].transform)
            {
                if (child.gameObject.name.Equals("ItemImage"))
                {
                    child.gameObject.GetComponent<Image>().sprite = BodyCustoms[Id].CustomSprite;
                }
                else if (child.gameObject.name.Equals("DiamondImage"))
                {
                    if (buttonType.Equals("Equipped") || buttonType.Equals("Purchased"))
                    {
                        child.gameObject.SetActive(false);
                    }
                    else
                    {
                        child.gameObject.SetActive(true);
                        foreach (Transform child1 in child.transform)
                        {
                            if (child1.gameObject.name.Equals("AmountText"))
                            {
                                child1.gameObject.GetComponent<Text>().text = BodyCustoms[Id].Cost.ToString();
                            }
                        }
                    }
                }
                else if (child.gameObject.name.Equals("BuyImage"))
                {
                    child.gameObject.SetActive(false);
                }
            }
        }
        else if (Type == 2)
        {
            // Head branch: the same rebuild, writing HeadEquipId.
            string buttonType = string.Empty;
            int btnId = Id;
            buttonType = CheckIfPurcahsedOrEquipped(Id, 2);
            if (buttonType.Equals("Equipped"))
            {
                HeadCustomButton[Id].GetComponent<Image>().color = brightblueBack;
                Button btn = HeadCustomButton[Id].GetComponent<Button>();
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() => {
                    UnEquipItem(btnId, 2);
                });
                HeadId = Id;
                AttachToCharacter(Id, 2);
                _pl.HeadEquipId = HeadId;
            }
            else if (buttonType.Equals("Purchased"))
            {
                HeadCustomButton[Id].GetComponent<Image>().color = greyFore;
                Button btn = HeadCustomButton[Id].GetComponent<Button>();
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() => {
                    EquipItem(btnId, 2);
                });
                _pl.HeadEquipId = 99;
            }
            else
            {
                HeadCustomButton[Id].GetComponent<Image>().color = greyFore;
                Button btn = HeadCustomButton[Id].GetComponent<Button>();
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() => {
                    PreviewItem(btnId, 2);
                });
                _pl.HeadEquipId = 99;
            }
            foreach (Transform child in HeadCustomButton[Id].transform)
            {
                if (child.gameObject.name.Equals("ItemImage"))
                {
                    child.gameObject.GetComponent<Image>().sprite = HeadCustoms[Id].CustomSprite;
                }
                else if (child.gameObject.name.Equals("DiamondImage"))
                {
                    if (buttonType.Equals("Equipped") || buttonType.Equals("Purchased"))
                    {
                        child.gameObject.SetActive(false);
                    }
                    else
                    {
                        child.gameObject.SetActive(true);
                        foreach (Transform child1 in child.transform)
                        {
                            if (child1.gameObject.name.Equals("AmountText"))
                            {
                                child1.gameObject.GetComponent<Text>().text = HeadCustoms[Id].Cost.ToString();
                            }
                        }
                    }
                }
                else if (child.gameObject.name.Equals("BuyImage"))
                {
                    child.gameObject.SetActive(false);
                }
            }
        }
        else if (Type == 3)
        {
            // Misc branch: the same rebuild, writing MiscEquipId.
            string buttonType = string.Empty;
            int btnId = Id;
            buttonType = CheckIfPurcahsedOrEquipped(Id, 3);
            if (buttonType.Equals("Equipped"))
            {
                MiscCustomButton[Id].GetComponent<Image>().color = greenBack;
                Button btn = MiscCustomButton[Id].GetComponent<Button>();
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() => {
                    UnEquipItem(btnId, 3);
                });
                MiscId = Id;
                AttachToCharacter(Id, 3);
                _pl.MiscEquipId = MiscId;
            }
            else if (buttonType.Equals("Purchased"))
            {
                MiscCustomButton[Id].GetComponent<Image>().color = greyFore;
                Button btn = MiscCustomButton[Id].GetComponent<Button>();
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() => {
                    EquipItem(btnId, 3);
                });
                _pl.MiscEquipId = 99;
            }
            else
            {
                MiscCustomButton[Id].GetComponent<Image>().color = greyFore;
                Button btn = MiscCustomButton[Id].GetComponent<Button>();
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() => {
                    PreviewItem(btnId, 3);
                });
                _pl.MiscEquipId = 99;
            }
            foreach (Transform child in MiscCustomButton[Id].transform)
            {
                if (child.gameObject.name.Equals("ItemImage"))
                {
                    child.gameObject.GetComponent<Image>().sprite = MiscCustoms[Id].CustomSprite;
                }
                else if (child.gameObject.name.Equals("DiamondImage"))
                {
                    if (buttonType.Equals("Equipped") || buttonType.Equals("Purchased"))
                    {
                        child.gameObject.SetActive(false);
                    }
                    else
                    {
                        child.gameObject.SetActive(true);
                        foreach (Transform child1 in child.transform)
                        {
                            if (child1.gameObject.name.Equals("AmountText"))
                            {
                                child1.gameObject.GetComponent<Text>().text = MiscCustoms[Id].Cost.ToString();
                            }
                        }
                    }
                }
                else if (child.gameObject.name.Equals("BuyImage"))
                {
                    child.gameObject.SetActive(false);
                }
            }
        }
        
    }

    /// <summary>
    /// Moves the slot sprites from the previous preview character to the current one. For each slot
    /// it hides the named child on CharacterSelection's prevChar, then either attaches the slot's
    /// item to the current character or, when the slot is empty, hides the child there too.
    /// previewCharacter must already name the new character, since AttachToCharacter reads it.
    /// </summary>
    public void DettachAndAttach()
    {
        // prevChar 99 means there is no previous character, and it is checked before each lookup
        // below.
        int prevChar = CharacterSelection.instance.prevChar;
        int selectedChar = CharacterSelection.instance.previewCharacter;

        if(BodyId != 99)
        {
            //Detach Cusstom Body
            if (prevChar != 99)
            {
                foreach (Transform child in CharacterSelection.instance.Characters[prevChar].transform)
                {
                    if (child.gameObject.name.Equals("CusBody"))
                    {
                        child.gameObject.SetActive(false);
                    }
                }
            }
            //Attach Cusstom Body
            AttachToCharacter(BodyId, 1);
        }
        else
        {
            if (prevChar != 99)
            {
                foreach (Transform child in CharacterSelection.instance.Characters[prevChar].transform)
                {
                    if (child.gameObject.name.Equals("CusBody"))
                    {
                        child.gameObject.SetActive(false);
                    }
                }
            }
            // With an empty body slot, the current character's CusBody is hidden as well, so no
            // sprite left over from earlier shows.
            foreach (Transform child in CharacterSelection.instance.Characters[selectedChar].transform)
            {
                if (child.gameObject.name.Equals("CusBody"))
                {
                    child.gameObject.SetActive(false);
                }
            }
        }

        // The head slot is handled the same way, using the CusFace child.
        if(HeadId != 99)
        {
            //Detach Cusstom Head
            if (prevChar != 99)
            {
                foreach (Transform child in CharacterSelection.instance.Characters[prevChar].transform)
                {
                    if (child.gameObject.name.Equals("CusFace"))
                    {
                        child.gameObject.SetActive(false);
                    }
                }
            }
            //Attach Cusstom Head
            AttachToCharacter(HeadId, 2);
        }
        else
        {
            if (prevChar != 99)
            {
                foreach (Transform child in CharacterSelection.instance.Characters[prevChar].transform)
                {
                    if (child.gameObject.name.Equals("CusFace"))
                    {
                        child.gameObject.SetActive(false);
                    }
                }
            }
            foreach (Transform child in CharacterSelection.instance.Characters[selectedChar].transform)
            {
                if (child.gameObject.name.Equals("CusFace"))
                {
                    child.gameObject.SetActive(false);
                }
            }
        }

        // The misc slot is handled the same way, using the CusMisc child.
        if (MiscId != 99)
        {
            //Detach Cusstom Misc
            if (prevChar != 99)
            {
                foreach (Transform child in CharacterSelection.instance.Characters[prevChar].transform)
                {
                    if (child.gameObject.name.Equals("CusMisc"))
                    {
                        child.gameObject.SetActive(false);
                    }
                }
            }
            //Attach Cusstom Misc
            AttachToCharacter(MiscId, 3);
        }
        else
        {
            if (prevChar != 99)
            {
                foreach (Transform child in CharacterSelection.instance.Characters[prevChar].transform)
                {
                    if (child.gameObject.name.Equals("CusMisc"))
                    {
                        child.gameObject.SetActive(false);
                    }
                }
            }
            foreach (Transform child in CharacterSelection.instance.Characters[selectedChar].transform)
            {
                if (child.gameObject.name.Equals("CusMisc"))
                {
                    child.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Takes an item out of its slot and refreshes its button; it also serves as the No answer on
    /// the confirmation panel, which it hides. UnEquipAll clears the flags, then
    /// InitializeSpecificButton reads Purchased or None for this Id, rewires the button and clears
    /// the saved id. The slot id is then set to 99 and the shield recomputed.
    /// </summary>
    public void UnEquipItem(int Id, int Type)
    {
        Debug.Log("UnEquiped called: " + Id + " CurId: " + BodyId + " " + HeadId + " "+ MiscId);
        // Both panels are hidden even when this is called from a shop button with no confirmation
        // open.
        ShopController.instance.HideBlockPanel();
        confirmationPanel.GetComponent<DoozyUI.UIElement>().Hide(true);
        if(Type == 1)
        {
            // The flag is cleared before the button rebuild, so the rebuild sees this item as not
            // equipped.
            UnEquipAll(Type);
            InitializeSpecificButton(Id, Type);
            // Set after the rebuild, so the shield check below sees an empty body slot and resets
            // the shield to 0.
            BodyId = 99;
        }else if (Type == 2)
        {
            UnEquipAll(Type);
            InitializeSpecificButton(Id, Type);
            HeadId = 99;
        }
        else if(Type == 3)
        {
            UnEquipAll(Type);
            InitializeSpecificButton(Id, Type);
            MiscId = 99;
        }
        ApplySurvivorShield();
    }

    /// <summary>
    /// Clears a slot: sets all eleven equip flags of the type to false, greys every button of the
    /// slot, hides every BuyImage and hides the slot's child on the current preview character. It
    /// does not rewire buttons or change BodyId, HeadId or MiscId; callers do that.
    /// </summary>
    public void UnEquipAll(int Type)
    {
        int selectedChar = CharacterSelection.instance.previewCharacter;
        if (Type == 1)
        {
            _pl.isItem1BodyEquipped = false;
            _pl.isItem2BodyEquipped = false;
            _pl.isItem3BodyEquipped = false;
            _pl.isItem4BodyEquipped = false;
            _pl.isItem5BodyEquipped = false;
            _pl.isItem6BodyEquipped = false;
            _pl.isItem7BodyEquipped = false;
            _pl.isItem8BodyEquipped = false;
            _pl.isItem9BodyEquipped = false;
            _pl.isItem10BodyEquipped = false;
            _pl.isItem11BodyEquipped = false;

            // Every button is reset, not just the equipped one, because a previewed button can
            // also be highlighted and show BuyImage.
            for (int index = 0; index < BodyCustomButton.Length; index++)
            {
                BodyCustomButton[index].GetComponent<Image>().color = greyFore;
                foreach(Transform child in BodyCustomButton[index].transform)
                {
                    if (child.gameObject.name.Equals("BuyImage"))
                    {
                        child.gameObject.SetActive(false);
                    }
                }
            }
            // Only the current preview character is touched; DettachAndAttach hides the child on
            // the previous one.
            foreach (Transform child in CharacterSelection.instance.Characters[selectedChar].transform)
            {
                if (child.gameObject.name.Equals("CusBody"))
                {
                    child.gameObject.SetActive(false);
                }
            }
        } else if (Type == 2)
        {
            _pl.isItem1HeadEquipped = false;
            _pl.isItem2HeadEquipped = false;
            _pl.isItem3HeadEquipped = false;
            _pl.isItem4HeadEquipped = false;
            _pl.isItem5HeadEquipped = false;
            _pl.isItem6HeadEquipped = false;
            _pl.isItem7HeadEquipped = false;
            _pl.isItem8HeadEquipped = false;
            _pl.isItem9HeadEquipped = false;
            _pl.isItem10HeadEquipped = false;
            _pl.isItem11HeadEquipped = false;

            for (int index = 0; index < HeadCustomButton.Length; index++)
            {
                HeadCustomButton[index].GetComponent<Image>().color = greyFore;
                foreach (Transform child in HeadCustomButton[index].transform)
                {
                    if (child.gameObject.name.Equals("BuyImage"))
                    {
                        child.gameObject.SetActive(false);
                    }
                }
            }
            
            foreach (Transform child in CharacterSelection.instance.Characters[selectedChar].transform)
            {
                if (child.gameObject.name.Equals("CusFace"))
                {
                    child.gameObject.SetActive(false);
                }
            }
        }
        else if (Type == 3)
        {
            _pl.isItem1MiscEquipped = false;
            _pl.isItem2MiscEquipped = false;
            _pl.isItem3MiscEquipped = false;
            _pl.isItem4MiscEquipped = false;
            _pl.isItem5MiscEquipped = false;
            _pl.isItem6MiscEquipped = false;
            _pl.isItem7MiscEquipped = false;
            _pl.isItem8MiscEquipped = false;
            _pl.isItem9MiscEquipped = false;
            _pl.isItem10MiscEquipped = false;
            _pl.isItem11MiscEquipped = false;
            for (int index = 0; index < MiscCustomButton.Length; index++)
            {
                MiscCustomButton[index].GetComponent<Image>().color = greyFore;
                foreach (Transform child in MiscCustomButton[index].transform)
                {
                    if (child.gameObject.name.Equals("BuyImage"))
                    {
                        child.gameObject.SetActive(false);
                    }
                }
            }
            foreach (Transform child in CharacterSelection.instance.Characters[selectedChar].transform)
            {
                if (child.gameObject.name.Equals("CusMisc"))
                {
                    child.gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Returns the state of one item as Equipped, Purchased or None, checked in that order, so an
    /// equipped flag wins over the purchased flag. Ids 0 to 10 read the flags isItem1 to isItem11.
    /// Any other Id, or a Type other than 1 to 3, returns the empty string, which matches none of
    /// the names callers compare against.
    /// </summary>
    public string CheckIfPurcahsedOrEquipped(int Id, int Type)
    {
        // Starts empty and stays so if no branch below matches.
        string CheckLevel = string.Empty;
        if(Type == 1)
        {
            if (Id == 0)
            {
                if (_pl.isItem1BodyEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem1BodyPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 1)
            {
                if (_pl.isItem2BodyEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem2BodyPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 2)
            {
                if (_pl.isItem3BodyEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem3BodyPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 3)
            {
                if (_pl.isItem4BodyEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem4BodyPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 4)
            {
                if (_pl.isItem5BodyEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem5BodyPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 5)
            {
                if (_pl.isItem6BodyEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem6BodyPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 6)
            {
                if (_pl.isItem7BodyEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem7BodyPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 7)
            {
                if (_pl.isItem8BodyEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem8BodyPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 8)
            {
                if (_pl.isItem9BodyEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem9BodyPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 9)
            {
                if (_pl.isItem10BodyEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem10BodyPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 10)
            {
                if (_pl.isItem11BodyEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem11BodyPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
        }
        // A separate if rather than else-if; since Type has a single value, at most one of the
        // three blocks runs.
        if (Type == 2)
        {
            if (Id == 0)
            {
                if (_pl.isItem1HeadEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem1HeadPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 1)
            {
                if (_pl.isItem2HeadEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem2HeadPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 2)
            {
                if (_pl.isItem3HeadEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem3HeadPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 3)
            {
                if (_pl.isItem4HeadEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem4HeadPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    // Returns at once, with the same value the other branches store.
                    return "None";
                }
            }
            else if (Id == 4)
            {
                if (_pl.isItem5HeadEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem5HeadPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 5)
            {
                if (_pl.isItem6HeadEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem6HeadPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 6)
            {
                if (_pl.isItem7HeadEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem7HeadPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 7)
            {
                if (_pl.isItem8HeadEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem8HeadPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 8)
            {
                if (_pl.isItem9HeadEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem9HeadPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 9)
            {
                if (_pl.isItem10HeadEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem10HeadPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 10)
            {
                if (_pl.isItem11HeadEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem11HeadPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
        }
        // Misc block, reading the isItem MiscEquipped and MiscPurchased flags the same way.
        if (Type == 3)
        {
            if (Id == 0)
            {
                if (_pl.isItem1MiscEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem1MiscPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 1)
            {
                if (_pl.isItem2MiscEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem2MiscPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 2)
            {
                if (_pl.isItem3MiscEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem3MiscPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 3)
            {
                if (_pl.isItem4MiscEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem4MiscPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 4)
            {
                if (_pl.isItem5MiscEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem5MiscPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 5)
            {
                if (_pl.isItem6MiscEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem6MiscPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 6)
            {
                if (_pl.isItem7MiscEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem7MiscPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 7)
            {
                if (_pl.isItem8MiscEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem8MiscPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 8)
            {
                if (_pl.isItem9MiscEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem9MiscPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 9)
            {
                if (_pl.isItem10MiscEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem10MiscPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
            else if (Id == 10)
            {
                if (_pl.isItem11MiscEquipped)
                {
                    CheckLevel = "Equipped";
                }
                else if (_pl.isItem11MiscPurchased)
                {
                    CheckLevel = "Purchased";
                }
                else
                {
                    CheckLevel = "None";
                }
            }
        }

        return CheckLevel;
    }
}
