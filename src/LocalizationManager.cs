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
