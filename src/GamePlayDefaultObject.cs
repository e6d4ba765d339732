using UnityEngine;

/// <summary>
/// Starting gameplay values; GameController.SavePlayerDefaults copies them into a new save.
/// </summary>
[System.Serializable]
[CreateAssetMenu(fileName = "GamePlayDefaults/GamePlayDefaultObject.asset", menuName = "Create GamePlayDefaultObject", order = 1)]
public class GamePlayDefaultObject : ScriptableObject
{
	public float playerSpeed;
	public float playerBounceSpeed;
	public float playerSpeedChangeValue;
	public float playerSpeedChangeTime;
	public float playerProctectionDuration;
	public float boostDuration;
	public float boostCoolDownDuration;
	public float boostSpeed;
	public float stopCoolDownDuration;
	public float swipeDrawTime;
	public float swipeWaitTime;
	public int MecSurvivorAdd;
	public float mecWaitTime;
	public float mecCoinSpawnTime;
	public float revivePanelWaitTime;
	public float reviveWaitTime;
	public float DoubleWaitTime;
	public int RateDeathCountAdd;
	/// <summary>
	/// In milliseconds, as SpinWheelManager.TimerCountDisplay reads it (60000 is one minute).
	/// </summary>
	public float spinWatchVideoWaitTime;
}
