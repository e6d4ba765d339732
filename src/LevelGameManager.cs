using UnityEngine;

public class LevelGameManager : MonoBehaviour
{
	public static LevelGameManager instance;

	/// <summary>
	/// True while a rocket is out; Rocket clears it when it is gone.
	/// </summary>
	public bool isRocketSpawned;

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	public void DestroyZombies(GameObject horde)
	{
		Destroy(horde);
	}
}
