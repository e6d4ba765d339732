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

	/// <summary>
	/// Called by the shop's character buttons: previews the character at index and moves the outfits to it.
	/// </summary>
	public void PreviewCharacter(int index)
	{
		prevChar = previewCharacter;
		previewCharacter = index;
		Characters[prevChar].SetActive(false);
		Characters[previewCharacter].SetActive(true);
		PlayerAccessoriesManager.instance.DettachAndAttach();
	}
}
