using UnityEngine;

public class MecSuitScript : MonoBehaviour
{
	public static MecSuitScript instance;

	/// <summary>
	/// True while the player wears the mech suit.
	/// </summary>
	public bool IsMecSuit;

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}
}
