/*
 * Twelve groups of fields, one per character slot, each give a position, rotation, scale, sorting
 * order and a flag for using the second sprite. The groups are separate fields rather than an
 * array, so each slot is read by its own name.
 */
using UnityEngine;

/// <summary>
/// Outfit data asset for one body, head or misc item. CustomName is a localization key. Each
/// CharacterN group places the sprite on the character at index N-1 of CharacterSelection.Characters.
/// </summary>
[System.Serializable]
[CreateAssetMenu(fileName = "ShopObjects/CustomizeObjects/NewCustomizeObject", menuName = "Create PlayerCustomizeObject", order = 1)]
public class PlayerCustomizeObject : ScriptableObject
{
	/// <summary>
	/// Price of the item.
	/// </summary>
	public int Cost;
	/// <summary>
	/// Starting lock state as stored in the asset.
	/// </summary>
	public bool isLocked;
	public string CustomName;
	public int ShieldMultiplier;
	public Sprite CustomSprite;
	public Sprite CustomSprite2;

	/// <summary>
	/// Rotation is kept as three numbers in a Vector3, not as a Quaternion.
	/// </summary>
	public Vector3 Character1TransFormPosition, Character1TransFormRotation, Character1TransFormScale;
	/// <summary>
	/// Sorting order for the item's sprite on this character.
	/// </summary>
	public int Character1SpriteOrder;
	/// <summary>
	/// Selects between CustomSprite and CustomSprite2 for this character.
	/// </summary>
	public bool Character1UseSprite2;

	/// <summary>
	/// Groups 2 to 12 repeat group 1's five fields. Supporting another character needs a new group
	/// here and code that reads it by name.
	/// </summary>
	public Vector3 Character2TransFormPosition, Character2TransFormRotation, Character2TransFormScale;
	public int Character2SpriteOrder;
	public bool Character2UseSprite2;

	public Vector3 Character3TransFormPosition, Character3TransFormRotation, Character3TransFormScale;
	public int Character3SpriteOrder;
	public bool Character3UseSprite2;

	public Vector3 Character4TransFormPosition, Character4TransFormRotation, Character4TransFormScale;
	public int Character4SpriteOrder;
	public bool Character4UseSprite2;

	public Vector3 Character5TransFormPosition, Character5TransFormRotation, Character5TransFormScale;
	public int Character5SpriteOrder;
	public bool Character5UseSprite2;

	public Vector3 Character6TransFormPosition, Character6TransFormRotation, Character6TransFormScale;
	public int Character6SpriteOrder;
	public bool Character6UseSprite2;

	public Vector3 Character7TransFormPosition, Character7TransFormRotation, Character7TransFormScale;
	public int Character7SpriteOrder;
	public bool Character7UseSprite2;

	public Vector3 Character8TransFormPosition, Character8TransFormRotation, Character8TransFormScale;
	public int Character8SpriteOrder;
	public bool Character8UseSprite2;

	public Vector3 Character9TransFormPosition, Character9TransFormRotation, Character9TransFormScale;
	public int Character9SpriteOrder;
	public bool Character9UseSprite2;

	public Vector3 Character10TransFormPosition, Character10TransFormRotation, Character10TransFormScale;
	public int Character10SpriteOrder;
	public bool Character10UseSprite2;

	public Vector3 Character11TransFormPosition, Character11TransFormRotation, Character11TransFormScale;
	public int Character11SpriteOrder;
	public bool Character11UseSprite2;

	public Vector3 Character12TransFormPosition, Character12TransFormRotation, Character12TransFormScale;
	public int Character12SpriteOrder;
	public bool Character12UseSprite2;
}
