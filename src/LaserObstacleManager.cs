/*
 * Keeps the first instance in a static field and lets callers destroy this obstacle's object.
 */
using UnityEngine;

public class LaserObstacleManager : MonoBehaviour
{
	public static LaserObstacleManager instance;

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	public void DestroyObstacle()
	{
		Destroy(gameObject);
	}
}
