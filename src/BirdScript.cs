using UnityEngine;

public class BirdScript : MonoBehaviour
{
	public static BirdScript instance;

	/// <summary>
	/// True while the bird lives.
	/// </summary>
	public bool isAlive = true;

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}
}
