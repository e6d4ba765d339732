/*
 * Keeps the first instance in a static field and lets callers remove this obstacle.
 */
using UnityEngine;

public class SpikeObstacleManager : MonoBehaviour
{
	public static SpikeObstacleManager instance;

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
