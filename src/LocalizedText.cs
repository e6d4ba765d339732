using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LocalizedText : MonoBehaviour
{
	/// <summary>
	/// Shows the text for key in this object's TMP_Text, or in its UI Text when it has no TMP_Text.
	/// </summary>
	public void LoadText(string key)
	{
		string value = GameController.instance.GetLocalizedValue(key);
		TMP_Text tmpText = GetComponent<TMP_Text>();
		if (tmpText != null)
		{
			tmpText.text = value;
		}
		else
		{
			GetComponent<Text>().text = value;
		}
	}
}
