using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Serializable so a list of these can be filled in the Inspector, one entry per language.
/// </summary>
[System.Serializable]
public class LanguagesButton
{
    //for the display
    public string langName;
    //the gameobject to set inactive for the selected
    public GameObject langButton;
    //the file
    public string fileName;
}
