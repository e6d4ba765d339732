using UnityEngine;

/// <summary>
/// Sits on each laser box and switches its beam.
/// </summary>
public class LaserController : MonoBehaviour
{
	public GameObject laserBeam;

	public void StartLaser()
	{
		laserBeam.SetActive(true);
	}

	public void StopLaser()
	{
		laserBeam.SetActive(false);
	}

	/// <summary>
	/// Leaves the beam on or off, an even chance of each.
	/// </summary>
	public void RandomStart()
	{
		laserBeam.SetActive(Random.Range(1, 3) == 1);
	}
}
