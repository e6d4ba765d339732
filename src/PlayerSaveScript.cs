/*
 * Collects one player's whole saved state in a single serializable class of public fields with no
 * methods: selections, tuning values, scores and counters, timers and last-use stamps, settings,
 * daily reward flags, and per-level and shop progress. The per-level block repeats
 * LevelSaveScript2 and the shop block repeats ShopSaveScript2 in names and types, with item 11
 * added here. A field added to one of these layouts has to be added to the others by hand to keep
 * them matching. A fresh instance holds zeros, false and null strings.
 */
using System;
using UnityEngine;
[System.Serializable]

public class PlayerSaveScript
{
    public int SelectedPlayerCharacter;
    public int SelectedLevel;
    public int PlayerLevel;
    /// <summary>
    /// Movement tuning lives in the saved record rather than in constants, and a fresh instance has
    /// all of it at zero, so defaults must be written in before use.
    /// </summary>
    public float PlayerSpeed;
    public float PlayerBounceSpeed;
    public float PlayerSpeedChangeValue;
    public float PlayerSpeedChangeTime;
    public float PlayerProtectionDuration;
    /// <summary>
    /// HighestScore and TotalScore are independent of the LevelNTotalScore and LevelNHighScore
    /// fields below; nothing in this class derives one from the others.
    /// </summary>
    public int HighestScore;
    public int TotalScore;
    public int PlayerDeathCount;
    public int DiamondCount;

    public int SpinToken;
    public int HighestCupArchieved;
    public int BodyEquipId;
    public int HeadEquipId;
    public int MiscEquipId;

    /// <summary>
    /// Boost settings sit beside the boost count, while the boost level purchase flags further down
    /// are separate fields, so setting a purchase flag doesn't by itself change these numbers.
    /// </summary>
    public int BoostNo;
    public float BoostDuration;
    public float BoostCoolDownDuration;
    public float BoostSpeed;
    public float StopCoolDownDuration;
    public int PhoenixAshNo;
    public int ShieldNo;
    public int SurvivorCount;
    public int TotalSurvivorRescued;
    public int HighestSurvivorRescued;
    
    /// <summary>
    /// These two toggles are separate from IsCancelSwipePurchased and IsSlowStunnerPurchased below;
    /// nothing here ties a toggle to its purchase flag.
    /// </summary>
    public bool IsCancelSwipe;
    public bool IsSlowStun;
    public float PlayerSwipeDrawTime;
    public float PlayerSwipeWaitTime;
    public float MecSpawnDuration;
    public int MecShieldNo;
    public float MecAlliKillchance;
    public bool HasUedDailyBonus;
    /// <summary>
    /// DateTime is a struct, so these can't be null; an unset one holds DateTime.MinValue.
    /// </summary>
    public DateTime LastDailyBonus;
    public DateTime LastFreeBonus;
    public bool HasNoAds;
    public bool IsMecReady;
    public int MecCoinId;
    /// <summary>
    /// Last-use stamps for the Mec, revive, double, spin video and buy video are ulong, unlike the
    /// DateTime bonus fields, so the two groups can't be compared without converting one form to
    /// the other.
    /// </summary>
    public ulong MecLastUsed;
    public int MecNumberUsed;
    public float MecWaitTime;
    public float MecCoinSpawnTime;

    /// <summary>
    /// ReviePanelWaitTime has no last-use stamp of its own, unlike ReviveWaitTime and
    /// DoubleWaitTime, which each pair with one.
    /// </summary>
    public float ReviePanelWaitTime;
    public float ReviveWaitTime;
    public ulong ReviveLastUsed;
    public float DoubleWaitTime;
    public ulong DoubleLastUsed;

    public int SurvivorSuitNo;
    public int SurvivorGameNo;
    public int SurvivorAddGame;
    public bool Cutscene1Watched;
    public bool Cutscene2Watched;
    public bool Cutscene3Watched;
    public ulong SpinVideoLastUsed;
    public ulong BuyVideoLastUsed;
    public bool HasRated;
    public int RateDeathCount;
    public bool HasLikedFB;
    /// <summary>
    /// PlayerDeadCount is a separate field from PlayerDeathCount and RateDeathCount; the class
    /// keeps no link between them.
    /// </summary>
    public int PlayerDeadCount;
    public int OpenedGameCount;

    /// <summary>
    /// Both strings are null on a fresh instance, unlike the value-type fields around them, so
    /// readers must handle null before a language is set.
    /// </summary>
    public string PlayerLanguage;
    public string PlayerLanguageFile;

    /// <summary>
    /// IsFreeSpinTokenReady and IsSpinTokenReady are two distinct flags, and SpinTokenReadyCount is
    /// a third value beside them; none of them updates another.
    /// </summary>
    public bool IsFreeSpinTokenReady;
    public bool IsMusicOff;
    public bool IsSoundOff;
    public int SwipeTutWatchCounter;
    public bool IsSpinTokenReady;
    public int SpinTokenReadyCount;
    public DateTime LastSpinTokenSpawn;
    public bool HasPurchasedAny;
    public bool HasPurchasedBonus;
    public int PlayerShareCount;
    /// <summary>
    /// WhichDay is a plain int next to twelve separate RewardDayNClaimed flags, so a day past
    /// twelve has no flag to set.
    /// </summary>
    public int WhichDay;
    public DateTime NotificationSchduledDate;

    public bool RewardDay1Claimed;
    public bool RewardDay2Claimed;
    public bool RewardDay3Claimed;
    public bool RewardDay4Claimed;
    public bool RewardDay5Claimed;
    public bool RewardDay6Claimed;
    public bool RewardDay7Claimed;
    public bool RewardDay8Claimed;
    public bool RewardDay9Claimed;
    public bool RewardDay10Claimed;
    public bool RewardDay11Claimed;
    public bool RewardDay12Claimed;

    /// <summary>
    /// One total per level as its own field; adding an eleventh level means adding fields here, in
    /// the level block below, and in LevelSaveScript2.
    /// </summary>
    public int Level1TotalScore;
    public int Level2TotalScore;
    public int Level3TotalScore;
    public int Level4TotalScore;
    public int Level5TotalScore;
    public int Level6TotalScore;
    public int Level7TotalScore;
    public int Level8TotalScore;
    public int Level9TotalScore;
    public int Level10TotalScore;

    //Achievement counters
    public double ProTapperCount;
    /// <summary>
    /// This and the other achievement counters are double, unlike the int counts elsewhere in the
    /// class.
    /// </summary>
    public double ProSwipperCount;
    public double TheMechanicCount;
    public double TheUnderTakerCount;
    public double ProBoosterCount;
    public double TheStrategistCount;

    /// <summary>
    /// Character purchase flags start at 2; there is no flag for a first character.
    /// </summary>
    public bool isCharacter2Purchased;
    public bool isCharacter3Purchased;
    public bool isCharacter4Purchased;
    public bool isCharacter5Purchased;
    public bool isCharacter6Purchased;
    public bool isCharacter7Purchased;
    public bool isCharacter8Purchased;
    public bool isCharacter9Purchased;
    public bool isCharacter10Purchased;
    public bool isCharacter11Purchased;
    public bool isCharacter12Purchased;

    /// <summary>
    /// From here to Level10HighCup the fields match LevelSaveScript2 one for one, including the
    /// missing unlock flag for level one.
    /// </summary>
    public int Level1HighScore;
    public int Level1HighCup;


    public bool isLeve2Unlocked;
    public int Level2HighScore;
    public int Level2HighCup;


    public bool isLeve3Unlocked;
    public int Level3HighScore;
    public int Level3HighCup;


    public bool isLeve4Unlocked;
    public int Level4HighScore;
    public int Level4HighCup;


    public bool isLeve5Unlocked;
    public int Level5HighScore;
    public int Level5HighCup;


    public bool isLeve6Unlocked;
    public int Level6HighScore;
    public int Level6HighCup;


    public bool isLeve7Unlocked;
    public int Level7HighScore;
    public int Level7HighCup;


    public bool isLeve8Unlocked;
    public int Level8HighScore;
    public int Level8HighCup;


    public bool isLeve9Unlocked;
    public int Level9HighScore;
    public int Level9HighCup;


    public bool isLeve10Unlocked;
    public int Level10HighScore;
    public int Level10HighCup;

    /// <summary>
    /// From here the fields match ShopSaveScript2 one for one up to item 10.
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
    /// Equipped and purchased are independent bools, and HeadEquipId, BodyEquipId and MiscEquipId
    /// above hold a separate per-slot id that nothing here keeps in step with these flags.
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

    public bool isItem10HeadEquipped;
    public bool isItem10HeadPurchased;
    public bool isItem10BodyEquipped;
    public bool isItem10BodyPurchased;
    public bool isItem10MiscEquipped;
    public bool isItem10MiscPurchased;

    /// <summary>
    /// Item 11 exists only in this class; ShopSaveScript2 ends at item 10.
    /// </summary>
    public bool isItem11HeadEquipped;
    public bool isItem11HeadPurchased;
    public bool isItem11BodyEquipped;
    public bool isItem11BodyPurchased;
    public bool isItem11MiscEquipped;
    public bool isItem11MiscPurchased;



}
