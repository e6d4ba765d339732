using UnityEngine;

public class PrivacyCheck : MonoBehaviour
{
	public static PrivacyCheck instance;

	/// <summary>
	/// Asks for ad consent; shown only to players in the EEA.
	/// </summary>
	public GameObject consentPanel;

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	void Start()
	{
		ExampleEEARegionDetector.CheckWithCustomMethodList();
	}

	public void AfterRegionCheck(bool inEEA)
	{
		consentPanel.SetActive(inEEA);
	}
}
