/*
 * Keeps the first instance in a static field and lets callers destroy the blade.
 */
using UnityEngine;

public class SwingBladeManager : MonoBehaviour
{
	public static SwingBladeManager instance;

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
