using UnityEngine;

/// <summary>
/// Reports Google Play achievements; the object survives scene loads.
/// </summary>
public class GooglePlayLnA : MonoBehaviour
{
	public static GooglePlayLnA instance;

	void Awake()
	{
		if (instance != null)
		{
			Destroy(gameObject);
		}
		else
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
	}

	public void SpinUsed()
	{
		Social.ReportProgress(GPGSIds.achievement_the_strategist, 100.0, (bool success) => { });
	}

	public void SuitAttached()
	{
		Social.ReportProgress(GPGSIds.achievement_the_survialist, 100.0, (bool success) => { });
	}
}
