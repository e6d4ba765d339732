using UnityEngine;

/// <summary>
/// Level select data asset; LevelName and WhenUnlockText are localization keys, not shown text.
/// </summary>
[System.Serializable]
[CreateAssetMenu(fileName = "LevelObjects/NewLevelObject", menuName = "Create LevelObject", order = 1)]
public class LevelObject : ScriptableObject
{
	public int Cost;
	public Sprite LevelImage;
	public string LevelName;
	public string WhenUnlockText;
}
