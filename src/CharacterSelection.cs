using UnityEngine;

public class CharacterSelection : MonoBehaviour
{
	public static CharacterSelection instance;

	/// <summary>
	/// The shop's preview characters, indexed like SelectedPlayerCharacter.
	/// </summary>
	public GameObject[] Characters;
	public int previewCharacter;
	/// <summary>
	/// The character previewed before this one; 99 means none.
	/// </summary>
	public int prevChar = 99;

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}
}
