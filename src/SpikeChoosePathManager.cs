/*
 * Keeps the first instance in a static field and lets callers destroy this obstacle.
 */
using UnityEngine;

public class SpikeChoosePathManager : MonoBehaviour
{
	public static SpikeChoosePathManager instance;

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
