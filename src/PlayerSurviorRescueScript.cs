using UnityEngine;

public class PlayerSurviorRescueScript : MonoBehaviour
{
	/// <summary>
	/// Each child of this object is a cage bar; all of them are made whole again.
	/// </summary>
	public void RebuildCage()
	{
		foreach (Transform bar in transform)
		{
			bar.gameObject.SetActive(true);
		}
	}
}
