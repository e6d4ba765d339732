/*
 * Tests for the save file under Application.persistentDataPath and for localized text lookup.
 * Scene.Reset gives each run a new temp folder. Restoring the old path after a second Reset makes
 * a new GameController read the same file, as a later launch would.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using TMPro;
using UnityEngine;
using Xunit;

public class SaveAndLocalizationTests
{
    [Fact]
    public void FirstLaunch_WritesDefaults_LaterLaunchLoadsThem()
    {
        Scene.Reset();
        GameController first = Scene.Game();
        string path = Application.persistentDataPath;
        // The first GameController to wake writes the save file.
        Assert.True(File.Exists(path + "/PlayerSave.dat"));
        first.playerDets.DiamondCount = 42;
        first.SavePlayerDets(first.playerDets);
        Scene.Reset();
        // Reset chose a new folder, so the old path is put back for the later launch to find the
        // file written above.
        Application.persistentDataPath = path;
        GameController later = Scene.Game();
        Assert.Equal(42, later.playerDets.DiamondCount);
        // Fields that were never changed come back with their defaults, such as BodyEquipId 99 and
        // PlayerLevel 1.
        Assert.Equal(99, later.playerDets.BodyEquipId);
        Assert.Equal(1, later.playerDets.PlayerLevel);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Load_FileNamingForeignType_RefusedAndNextLaunchWritesDefaults(bool genericArg)
    {
        Scene.Reset();
        GameController gc = Scene.Game();
        // One case uses a list whose generic argument is the foreign type. The other case
        // serializes a Uri directly.
        object foreign = genericArg ? new List<DirectoryInfo>() : new System.Uri("https://example.com");
        using (FileStream fs = File.Create(Application.persistentDataPath + "/PlayerSave.dat"))
        {
#pragma warning disable SYSLIB0011
            new BinaryFormatter().Serialize(fs, foreign);
#pragma warning restore SYSLIB0011
        }
        // Loading must throw rather than return a foreign object.
        Assert.Throws<SerializationException>(() => gc.LoadPlayerDets());
        string path = Application.persistentDataPath;
        Scene.Reset();
        Application.persistentDataPath = path;
        // The next launch cannot use the file, so it writes defaults. After that, the earlier
        // controller also loads BodyEquipId 99.
        Assert.Equal(99, Scene.Game().playerDets.BodyEquipId);
        Assert.Equal(99, gc.LoadPlayerDets().BodyEquipId);
    }

    [Fact]
    public void LocalizedText_ShowsShippedText_AndNoValueForUnknownKey()
    {
        Scene.Reset();
        GameController gc = Scene.Game();
        GameObject label = Scene.Obj("Label");
        TMP_Text text = label.AddComponent<TMP_Text>();
        LocalizedText loc = label.AddComponent<LocalizedText>();
        label.SetActive(true);
        loc.LoadText("level3_name");
        Assert.Equal("Level 3", text.text);
        loc.LoadText("no_such_key");
        // A key with no entry shows the "No Value" text.
        Assert.Equal("No Value", text.text);
        Assert.Equal("Check out this game!", gc.GetLocalizedValue("checkoutgame_text"));
    }
}
