using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class FontMaterials
{
    public string LangMat { get; set; }
    public Material FontMaterial { get; set; }
}

[System.Serializable]
public class LocalizationData
{
    /// <summary>
    /// Array of key and value pairs, filled when serialized data is loaded into this type.
    /// </summary>
    public LocalizationItem[] items;
}



[System.Serializable]
public class LocalizationItem
{
    public string key;
    public string value;
}


/// <summary>
/// Loads the player's language file from StreamingAssets into GameController.localizedText. It
/// runs in Awake, after GameController's Awake and before the menus' Start read any text.
/// </summary>
public class LocalizationManager : MonoBehaviour
{
    /// <summary>
    /// English, used while playerDets.PlayerLanguageFile is empty. File names include ".json".
    /// </summary>
    const string DefaultLanguageFile = "localizedText_en.json";

    void Awake()
    {
        string fileName = GameController.instance.playerDets.PlayerLanguageFile;
        if (string.IsNullOrEmpty(fileName))
        {
            fileName = DefaultLanguageFile;
        }

        string json = File.ReadAllText(Path.Combine(Application.streamingAssetsPath, fileName));
        LocalizationData data = JsonUtility.FromJson<LocalizationData>(json);

        Dictionary<string, string> texts = new Dictionary<string, string>();
        foreach (LocalizationItem item in data.items)
        {
            texts[item.key] = item.value;
        }
        GameController.instance.localizedText = texts;
    }
}
