/*
 * Keeps one GameController alive across scene loads as the shared holder of the player's saved
 * record, some shared fonts, materials and score tables, and a localization lookup. Awake makes
 * the singleton, fixes the save path and then either loads the save file or writes a fresh default
 * record, so the path must be set before any save or load call. Saving serializes the whole
 * PlayerSaveScript with BinaryFormatter into one file under Application.persistentDataPath.
 * Loading reads it back through a nested SerializationBinder that accepts only the game's own
 * types and a narrow set of core System types.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Runtime.Serialization;
using System;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Assigned only by MakeSingleton, so it stays null until the first GameController's Awake has
    /// run.
    /// </summary>
    public static GameController instance; // So that we can call it from any class.
    /// <summary>
    /// Replaced wholesale by a successful load, but mutated in place by SavePlayerDefaults.
    /// </summary>
    public PlayerSaveScript playerDets = new PlayerSaveScript();

    public TMPro.TMP_FontAsset FontToUse;
    public Material OrangeMatToUse;
    public Material BlackMatToUse;
    public Material GreenMatToUse;

    public string LanguageCode;
    /// <summary>
    /// Never filled here; it must be assigned before GetLocalizedValue is called, or ContainsKey
    /// throws a NullReferenceException.
    /// </summary>
    public Dictionary<string, string> localizedText;

    public bool noDiamondsLevel;

    public GamePlayDefaultObject gamePlayDefaultObject;

    /// <summary>
    /// Ten ascending values, 100 apart, starting at 0.
    /// </summary>
    public int[] playerLevelScore = new int[]
    {
        0, 100, 200, 300, 400, 500, 600, 700, 800, 900,
    };

    /// <summary>
    /// Equals the spacing between the entries of playerLevelScore.
    /// </summary>
    public int playerHigherLevelScore = 100;

    /// <summary>
    /// Six ascending values.
    /// </summary>
    public int[] playerMedalScore = new int[]
    {
        10, 20, 25, 30, 35, 40,
    };

    /// <summary>
    /// Both are cleared in Awake on every launch; nothing here ever sets them to true.
    /// </summary>
    public bool checkNotificationsScheduled, notificationsScheduled;

    /// <summary>
    /// Working copies of the saved achievement counters, filled from playerDets only by
    /// LoadTempIncrementalAchivements.
    /// </summary>
    public double proTapperCount, proSwipperCount, theMechanicCount, theUnderTakerCount, proBoosterCount, theStrategistCount;

    public bool justWatchedAd;

    string playerSaveLoc;
    string levelSaveLoc;
    string shopSaveLoc;
    string characterSaveLoc;

    void Awake()
    {
        MakeSingleton(); //maekes the GameController a singleton

        notificationsScheduled = false;
        checkNotificationsScheduled = false;
        // Every save and load uses this path, so it must be set before
        // IsTheGameStartedForTheFirstTime runs on the next line.
        playerSaveLoc = Application.persistentDataPath + "/PlayerSave.dat";

        // This runs even on an instance MakeSingleton has just destroyed, because Destroy takes
        // effect later in the frame.
        IsTheGameStartedForTheFirstTime();
    }

    void Start()
    {
        // Start runs after every Awake, so these flags are reset once per scene load of this
        // object. They are not reset by the singleton's survival across scenes.
        justWatchedAd = false;
        noDiamondsLevel = false;
    }

    void MakeSingleton()
    {
        // The first instance wins; later copies, for example from reloading a scene that contains
        // this object, remove their whole GameObject.
        if (instance != null)
        {
            GameObject.Destroy(this.gameObject);
        }
        else
        {
            instance = this;
            GameObject.DontDestroyOnLoad(this.gameObject);
        }
    }

    /// <summary>
    /// The existence of the save file decides first launch; a file present but unreadable is
    /// replaced with defaults.
    /// </summary>
    void IsTheGameStartedForTheFirstTime()
    {
        // A missing file means first launch: defaults are built from gamePlayDefaultObject and
        // written out at once.
        if (!File.Exists(playerSaveLoc))
        {
            SavePlayerDefaults();
        }
        else
        {
            try
            {
                // Only SerializationException is caught. An IO failure such as a locked file
                // propagates out of Awake.
                playerDets = LoadPlayerDets();
            }
            catch (SerializationException)
            {
                // When the load throws, playerDets is never reassigned, so the defaults are
                // written into whatever instance it already held.
                SavePlayerDefaults();
            }
        }
    }

    public string GetLocalizedValue(string key)
    {
        // A missing key yields this fixed text rather than an exception; a null key still throws
        // from the dictionary.
        string result = "No Value";
        if (localizedText.ContainsKey(key))
        {
            result = localizedText[key];
        }
        return result;
    }

    /// <summary>
    /// Copies the counters once. Later changes to these fields do not reach playerDets unless
    /// something copies them back.
    /// </summary>
    public void LoadTempIncrementalAchivements()
    {
        proTapperCount = playerDets.ProTapperCount;
        proSwipperCount = playerDets.ProSwipperCount;
        theMechanicCount = playerDets.TheMechanicCount;
        theUnderTakerCount = playerDets.TheUnderTakerCount;
        proBoosterCount = playerDets.ProBoosterCount;
        theStrategistCount = playerDets.TheStrategistCount;
    }

    /// <summary>
    /// Requires gamePlayDefaultObject to be assigned in the inspector; otherwise the first line
    /// throws before anything is saved. It overwrites the existing playerDets instance field by
    /// field, so any field not named here keeps its current value.
    /// </summary>
    public void SavePlayerDefaults()
    {
        playerDets.SelectedPlayerCharacter = 0; playerDets.SelectedLevel = 0; playerDets.PlayerLevel = 1; playerDets.PlayerSpeed = gamePlayDefaultObject.playerSpeed;
        playerDets.PlayerBounceSpeed = gamePlayDefaultObject.playerBounceSpeed; playerDets.PlayerSpeedChangeValue = gamePlayDefaultObject.playerSpeedChangeValue;
        playerDets.PlayerSpeedChangeTime = gamePlayDefaultObject.playerSpeedChangeTime; playerDets.PlayerProtectionDuration = gamePlayDefaultObject.playerProctectionDuration;
        playerDets.HighestScore = 0; playerDets.TotalScore = 0; playerDets.PlayerDeadCount = 0; playerDets.DiamondCount = 0; playerDets.SpinToken = 0;
        // The three equip ids start at 99.
        playerDets.HighestCupArchieved = 0; playerDets.BodyEquipId = 99; playerDets.HeadEquipId = 99; playerDets.MiscEquipId = 99;
        playerDets.BoostDuration = gamePlayDefaultObject.boostDuration; playerDets.BoostCoolDownDuration = gamePlayDefaultObject.boostCoolDownDuration;
        playerDets.BoostSpeed = gamePlayDefaultObject.boostSpeed; playerDets.StopCoolDownDuration = gamePlayDefaultObject.stopCoolDownDuration; playerDets.PhoenixAshNo = 0; playerDets.ShieldNo = 0;
        playerDets.SurvivorCount = 0; playerDets.TotalSurvivorRescued = 0; playerDets.HighestSurvivorRescued = 0; playerDets.IsCancelSwipe = false;
        playerDets.IsSlowStun = false; playerDets.PlayerSwipeDrawTime = gamePlayDefaultObject.swipeDrawTime; playerDets.PlayerSwipeWaitTime = gamePlayDefaultObject.swipeWaitTime;
        playerDets.MecSpawnDuration = 1f; playerDets.MecShieldNo = gamePlayDefaultObject.MecSurvivorAdd; playerDets.MecAlliKillchance = 1f;
        // These timestamps use local time and are back-dated from the moment of saving:
        // LastDailyBonus sits 22 hours earlier, and LastFreeBonus 58 minutes earlier.
        playerDets.HasUedDailyBonus = false; playerDets.LastDailyBonus = System.DateTime.Now.AddHours(-(22)); playerDets.LastFreeBonus = System.DateTime.Now.AddMinutes(-(58));
        playerDets.HasNoAds = false; playerDets.IsMecReady = false; playerDets.MecCoinId = 1; playerDets.MecNumberUsed = 0; playerDets.MecLastUsed = 0; playerDets.MecWaitTime = gamePlayDefaultObject.mecWaitTime;
        playerDets.MecCoinSpawnTime = gamePlayDefaultObject.mecCoinSpawnTime; playerDets.ReviePanelWaitTime = gamePlayDefaultObject.revivePanelWaitTime;
        playerDets.ReviveWaitTime = gamePlayDefaultObject.reviveWaitTime; playerDets.DoubleWaitTime = gamePlayDefaultObject.DoubleWaitTime;
        playerDets.DoubleLastUsed = 0; playerDets.ReviveLastUsed = 0; playerDets.SurvivorSuitNo = 0; playerDets.SurvivorGameNo = 0; playerDets.SurvivorAddGame = 0;
        playerDets.Cutscene1Watched = false; playerDets.Cutscene2Watched = false; playerDets.Cutscene3Watched = false;
        // Stored as raw ticks of 100 nanoseconds. For example, 122 minutes back is 122 × 60 ×
        // 10,000,000 = 73,200,000,000 ticks before now. The ulong cast keeps the value, because
        // DateTime ticks are never negative.
        playerDets.SpinVideoLastUsed = (ulong)(System.DateTime.Now.AddMinutes(-122)).Ticks;
        playerDets.BuyVideoLastUsed = (ulong)(System.DateTime.Now.AddMinutes(-2)).Ticks;
        playerDets.HasRated = false; playerDets.RateDeathCount = gamePlayDefaultObject.RateDeathCountAdd; playerDets.HasLikedFB = false;
        playerDets.PlayerDeadCount = 0; playerDets.OpenedGameCount = 0;
        playerDets.PlayerLanguage = string.Empty; playerDets.PlayerLanguageFile = string.Empty;
        playerDets.IsFreeSpinTokenReady = false; playerDets.IsMusicOff = false; playerDets.IsSoundOff = false; playerDets.SwipeTutWatchCounter = 0;
        // LastSpinTokenSpawn is likewise back-dated, here by 27 minutes.
        playerDets.IsSpinTokenReady = false; playerDets.SpinTokenReadyCount = 0; playerDets.LastSpinTokenSpawn = System.DateTime.Now.AddMinutes(-27);
        playerDets.HasPurchasedAny = false; playerDets.HasPurchasedBonus = false; playerDets.PlayerShareCount = 0; playerDets.WhichDay = 1;
        // The notification date starts one day in the past.
        playerDets.NotificationSchduledDate = System.DateTime.Now.AddDays(-1); playerDets.RewardDay1Claimed = false; playerDets.RewardDay2Claimed = false; playerDets.RewardDay3Claimed = false;
        playerDets.RewardDay4Claimed = false; playerDets.RewardDay5Claimed = false; playerDets.RewardDay6Claimed = false; playerDets.RewardDay7Claimed = false;
        playerDets.RewardDay8Claimed = false; playerDets.RewardDay9Claimed = false; playerDets.RewardDay10Claimed = false;

        playerDets.Level1TotalScore = 0; playerDets.Level2TotalScore = 0; playerDets.Level3TotalScore = 0; playerDets.Level4TotalScore = 0; playerDets.Level5TotalScore = 0;
        playerDets.Level6TotalScore = 0; playerDets.Level7TotalScore = 0; playerDets.Level8TotalScore = 0; playerDets.Level9TotalScore = 0; playerDets.Level10TotalScore = 0;
        playerDets.ProTapperCount = 0; playerDets.ProSwipperCount = 0; playerDets.TheMechanicCount = 0; playerDets.TheUnderTakerCount = 0; playerDets.ProBoosterCount = 0;
        playerDets.TheStrategistCount = 0;
        playerDets.isCharacter2Purchased = false; playerDets.isCharacter3Purchased = false; playerDets.isCharacter4Purchased = false; playerDets.isCharacter5Purchased = false;
        playerDets.isCharacter6Purchased = false; playerDets.isCharacter7Purchased = false; playerDets.isCharacter8Purchased = false; playerDets.isCharacter9Purchased = false;
        playerDets.isCharacter10Purchased = false; playerDets.isCharacter11Purchased = false; playerDets.isCharacter12Purchased = false;

        playerDets.Level1HighScore = 0; playerDets.Level1HighCup = 0; playerDets.isLeve2Unlocked = false;
        playerDets.Level2HighScore = 0; playerDets.Level2HighCup = 0; playerDets.isLeve3Unlocked = false;
        playerDets.Level3HighScore = 0; playerDets.Level3HighCup = 0; playerDets.isLeve4Unlocked = false;
        playerDets.Level4HighScore = 0; playerDets.Level4HighCup = 0; playerDets.isLeve5Unlocked = false;
        playerDets.Level5HighScore = 0; playerDets.Level5HighCup = 0; playerDets.isLeve6Unlocked = false;
        playerDets.Level6HighScore = 0; playerDets.Level6HighCup = 0; playerDets.isLeve7Unlocked = false;
        playerDets.Level7HighScore = 0; playerDets.Level7HighCup = 0; playerDets.isLeve8Unlocked = false;
        playerDets.Level8HighScore = 0; playerDets.Level8HighCup = 0; playerDets.isLeve9Unlocked = false;
        playerDets.Level9HighScore = 0; playerDets.Level9HighCup = 0; playerDets.isLeve10Unlocked = false;
        playerDets.Level10HighScore = 0; playerDets.Level10HighCup = 0;

        playerDets.IsBoostLevel1Purchased = false; playerDets.IsBoostLevel2Purchased = false; playerDets.IsBoostLevel3Purchased = false;
        playerDets.IsCancelSwipePurchased = false; playerDets.IsSlowStunnerPurchased = false;
        playerDets.IsSwipeLevel1Purchased = false; playerDets.IsSwipeLevel2Purchased = false; playerDets.IsSwipeLevel3Purchased = false;
        playerDets.IsMecLevel1Purchased = false; playerDets.IsMecLevel2Purchased = false; playerDets.IsMecLevel3Purchased = false;
        playerDets.IsSurvivorPurchased = false;

        playerDets.isItem1HeadEquipped = false; playerDets.isItem1HeadPurchased = false; playerDets.isItem1BodyEquipped = false;
        playerDets.isItem1BodyPurchased = false; playerDets.isItem1MiscEquipped = false; playerDets.isItem1MiscPurchased = false;
        playerDets.isItem2HeadEquipped = false; playerDets.isItem2HeadPurchased = false; playerDets.isItem2BodyEquipped = false;
        playerDets.isItem2BodyPurchased = false; playerDets.isItem2MiscEquipped = false; playerDets.isItem2MiscPurchased = false;
        playerDets.isItem3HeadEquipped = false; playerDets.isItem3HeadPurchased = false; playerDets.isItem3BodyEquipped = false;
        playerDets.isItem3BodyPurchased = false; playerDets.isItem3MiscEquipped = false; playerDets.isItem3MiscPurchased = false;
        playerDets.isItem4HeadEquipped = false; playerDets.isItem4HeadPurchased = false; playerDets.isItem4BodyEquipped = false;
        playerDets.isItem4BodyPurchased = false; playerDets.isItem4MiscEquipped = false; playerDets.isItem4MiscPurchased = false;
        playerDets.isItem5HeadEquipped = false; playerDets.isItem5HeadPurchased = false; playerDets.isItem5BodyEquipped = false;
        playerDets.isItem5BodyPurchased = false; playerDets.isItem5MiscEquipped = false; playerDets.isItem5MiscPurchased = false;
        playerDets.isItem6HeadEquipped = false; playerDets.isItem6HeadPurchased = false; playerDets.isItem6BodyEquipped = false;
        playerDets.isItem6BodyPurchased = false; playerDets.isItem6MiscEquipped = false; playerDets.isItem6MiscPurchased = false;
        playerDets.isItem7HeadEquipped = false; playerDets.isItem7HeadPurchased = false; playerDets.isItem7BodyEquipped = false;
        playerDets.isItem7BodyPurchased = false; playerDets.isItem7MiscEquipped = false; playerDets.isItem7MiscPurchased = false;
        playerDets.isItem8HeadEquipped = false; playerDets.isItem8HeadPurchased = false; playerDets.isItem8BodyEquipped = false;
        playerDets.isItem8BodyPurchased = false; playerDets.isItem8MiscEquipped = false; playerDets.isItem8MiscPurchased = false;
        playerDets.isItem9HeadEquipped = false; playerDets.isItem9HeadPurchased = false; playerDets.isItem9BodyEquipped = false;
        playerDets.isItem9BodyPurchased = false; playerDets.isItem9MiscEquipped = false; playerDets.isItem9MiscPurchased = false;
        playerDets.isItem10HeadEquipped = false; playerDets.isItem10HeadPurchased = false; playerDets.isItem10BodyEquipped = false;
        playerDets.isItem10BodyPurchased = false; playerDets.isItem10MiscEquipped = false; playerDets.isItem10MiscPurchased = false;
        playerDets.isItem11HeadEquipped = false; playerDets.isItem11HeadPurchased = false; playerDets.isItem11BodyEquipped = false;
        playerDets.isItem11BodyPurchased = false; playerDets.isItem11MiscEquipped = false; playerDets.isItem11MiscPurchased = false;

        // Writes the defaults to disk at once, so the next launch finds a file and loads it
        // instead of rebuilding.
        SavePlayerDets(playerDets);
    }

    public void SavePlayerDets(PlayerSaveScript pd)
    {
        BinaryFormatter bF = new BinaryFormatter();
        // Serialized in memory first, so a failure inside Serialize leaves the old save whole.
        MemoryStream mS = new MemoryStream();

        // Throws a SerializationException if PlayerSaveScript, or any object it references, is not
        // serializable. The file is then left untouched.
        bF.Serialize(mS, pd);
        // Creates the file or replaces its entire contents in a single call.
        File.WriteAllBytes(playerSaveLoc, mS.ToArray());
    }

    public PlayerSaveScript LoadPlayerDets()
    {
        // When the file is absent, this is returned as built by the constructor, not with the
        // values SavePlayerDefaults would set.
        PlayerSaveScript pD = new PlayerSaveScript();

        if (File.Exists(playerSaveLoc))
        {
            BinaryFormatter bF = new BinaryFormatter();
            // Without the binder, the stream could name any loadable type; with it, each type name
            // goes through BindToType before an object is created.
            bF.Binder = new PlayerSaveBinder();
            using FileStream fS = File.Open(playerSaveLoc, FileMode.Open);
            // A corrupt file, or one naming a type the binder refuses, throws here; the using
            // declaration still closes the stream.
            pD = (PlayerSaveScript)bF.Deserialize(fS);
            fS.Close();
            // The cast throws an InvalidCastException if the file's root object is some other
            // allowed type.
            return pD;
        }
        else
        {
            return pD;
        }
    }

    // Only lets the save file name the game's own types and plain system value and collection types.
    sealed class PlayerSaveBinder : SerializationBinder
    {
        /// <summary>
        /// Runs for every type name read from the stream, nested ones included; an unknown or
        /// disallowed name aborts the whole load with a SerializationException, which
        /// LoadPlayerDets passes on to its caller.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            // The Type.GetType overload used returns null rather than throwing when the name
            // cannot be resolved. That null is turned into the same rejection as a disallowed
            // type.
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsAllowed(type))
            {
                throw new SerializationException("Type not allowed in save file: " + typeName);
            }
            return type;
        }

        static bool IsAllowed(Type type)
        {
            // Arrays are judged by their element type, recursively. For example, int[][] resolves
            // to int[] and then to int, which is allowed.
            if (type.IsArray)
            {
                return IsAllowed(type.GetElementType());
            }
            // Delegates are refused before the assembly check, so even delegate types declared in
            // the game's own assembly are rejected.
            if (typeof(Delegate).IsAssignableFrom(type) || type.FullName == "System.DelegateSerializationHolder")
            {
                return false;
            }
            // Every type argument must pass on its own before the open definition is checked. For
            // example, Dictionary<string,int> checks string and int, then Dictionary`2, and all
            // three lie in allowed namespaces of the core library.
            if (type.IsGenericType)
            {
                foreach (Type arg in type.GetGenericArguments())
                {
                    if (!IsAllowed(arg))
                    {
                        return false;
                    }
                }
                type = type.GetGenericTypeDefinition();
            }
            // Any type from the assembly holding PlayerSaveScript passes, whatever its namespace.
            if (type.Assembly == typeof(PlayerSaveScript).Assembly)
            {
                return true;
            }
            // Only the core library qualifies here, and only with an exact namespace match, so
            // types from sub-namespaces such as System.IO are rejected.
            return type.Assembly == typeof(object).Assembly
                && (type.Namespace == "System" || type.Namespace == "System.Collections.Generic");
        }
    }
}
