/*
 * Plain data asset, made from the editor's Create menu, holding one character's id, name, story
 * text, cost and locked flag.
 */
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(fileName = "ShopObjects/CharacterObjects/CharacterObject.asset", menuName = "Create CharacterObject", order = 1)]
public class CharacterObject : ScriptableObject
{
    public int CharacterId;
    public string CharacterName;
    public string CharacterBackgroundStory;
    public int Cost;
    public bool Locked;
}
