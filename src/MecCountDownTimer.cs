using UnityEngine;

public class MecCountDownTimer : MonoBehaviour
{
	public static MecCountDownTimer instance;

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	/// <summary>
	/// Saves the collected coin's id and makes the mech suit ready.
	/// </summary>
	public void GotMecCoin(int coinId)
	{
		PlayerSaveScript pl = GameController.instance.playerDets;
		pl.MecCoinId = coinId;
		pl.IsMecReady = true;
		GameController.instance.SavePlayerDets(pl);
	}
}
