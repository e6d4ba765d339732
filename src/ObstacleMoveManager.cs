using UnityEngine;

/// <summary>
/// Settings shared by the moving pipes of one obstacle (read by ObstacleMoveTrigger).
/// </summary>
public class ObstacleMoveManager : MonoBehaviour
{
	public static ObstacleMoveManager instance;

	public float moveXDistance;
	public float moveSpeed;
	public bool isMoveY;
	/// <summary>
	/// Range of the random y offset; the result is clamped to pipeMin..pipeMax.
	/// </summary>
	public float minMoveYDistance, maxMoveYDistance;
	public float pipeMin, pipeMax;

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
