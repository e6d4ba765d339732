using UnityEngine;

public class GamePlayController : MonoBehaviour
{
	public static GamePlayController instance;

	public bool IsGamePaused;
	/// <summary>
	/// Set by ScreenCaptureScript with the last capture.
	/// </summary>
	public Texture2D ScreenShotImage;

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	/// <summary>
	/// A collected spin token is added to the save at once.
	/// </summary>
	public void GetSpinCoin()
	{
		GameController.instance.playerDets.SpinToken++;
		GameController.instance.SavePlayerDets(GameController.instance.playerDets);
	}
}
