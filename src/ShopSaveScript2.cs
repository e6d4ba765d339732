/*
 * Holds shop progress as plain serializable flags: purchase flags for three boost levels, cancel
 * swipe, slow stunner, three swipe levels, three Mec levels and the survivor, then a purchased and
 * an equipped flag in each of the head, body and misc slots for items 1 to 10. The fields repeat
 * the shop block of PlayerSaveScript in name and type, though that class goes on to item 11.
 */
using System;
using UnityEngine;
[System.Serializable]

public class ShopSaveScript2
{
    /// <summary>
    /// Each level is its own bool, so level two can be set without level one; nothing in this class
    /// enforces an order between them.
    /// </summary>
    public bool IsBoostLevel1Purchased;
    public bool IsBoostLevel2Purchased;
    public bool IsBoostLevel3Purchased;
    public bool IsCancelSwipePurchased;
    public bool IsSlowStunnerPurchased;
    public bool IsSwipeLevel1Purchased;
    public bool IsSwipeLevel2Purchased;
    public bool IsSwipeLevel3Purchased;
    public bool IsMecLevel1Purchased;
    public bool IsMecLevel2Purchased;
    public bool IsMecLevel3Purchased;
    public bool IsSurvivorPurchased;
    /// <summary>
    /// Equipped and purchased flags are independent and all false on a fresh instance, so nothing
    /// reads as owned or worn until code sets them.
    /// </summary>
    public bool isItem1HeadEquipped;
    public bool isItem1HeadPurchased;
    public bool isItem1BodyEquipped;
    public bool isItem1BodyPurchased;
    public bool isItem1MiscEquipped;
    public bool isItem1MiscPurchased;

    public bool isItem2HeadEquipped;
    public bool isItem2HeadPurchased;
    public bool isItem2BodyEquipped;
    public bool isItem2BodyPurchased;
    public bool isItem2MiscEquipped;
    public bool isItem2MiscPurchased;

    public bool isItem3HeadEquipped;
    public bool isItem3HeadPurchased;
    public bool isItem3BodyEquipped;
    public bool isItem3BodyPurchased;
    public bool isItem3MiscEquipped;
    public bool isItem3MiscPurchased;

    public bool isItem4HeadEquipped;
    public bool isItem4HeadPurchased;
    public bool isItem4BodyEquipped;
    public bool isItem4BodyPurchased;
    public bool isItem4MiscEquipped;
    public bool isItem4MiscPurchased;

    public bool isItem5HeadEquipped;
    public bool isItem5HeadPurchased;
    public bool isItem5BodyEquipped;
    public bool isItem5BodyPurchased;
    public bool isItem5MiscEquipped;
    public bool isItem5MiscPurchased;

    public bool isItem6HeadEquipped;
    public bool isItem6HeadPurchased;
    public bool isItem6BodyEquipped;
    public bool isItem6BodyPurchased;
    public bool isItem6MiscEquipped;
    public bool isItem6MiscPurchased;

    public bool isItem7HeadEquipped;
    public bool isItem7HeadPurchased;
    public bool isItem7BodyEquipped;
    public bool isItem7BodyPurchased;
    public bool isItem7MiscEquipped;
    public bool isItem7MiscPurchased;

    public bool isItem8HeadEquipped;
    public bool isItem8HeadPurchased;
    public bool isItem8BodyEquipped;
    public bool isItem8BodyPurchased;
    public bool isItem8MiscEquipped;
    public bool isItem8MiscPurchased;

    public bool isItem9HeadEquipped;
    public bool isItem9HeadPurchased;
    public bool isItem9BodyEquipped;
    public bool isItem9BodyPurchased;
    public bool isItem9MiscEquipped;
    public bool isItem9MiscPurchased;

    /// <summary>
    /// Item 10 is the last here; PlayerSaveScript adds item 11, which has no matching fields in
    /// this class.
    /// </summary>
    public bool isItem10HeadEquipped;
    public bool isItem10HeadPurchased;
    public bool isItem10BodyEquipped;
    public bool isItem10BodyPurchased;
    public bool isItem10MiscEquipped;
    public bool isItem10MiscPurchased;
    
}
