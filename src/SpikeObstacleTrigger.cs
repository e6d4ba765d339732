/*
 * Keeps the top and bottom spikes hidden until a scheduled time, then shows and animates one of
 * them at random; entering a PipeDestroyer trigger hides both.
 */
using UnityEngine;

public class SpikeObstacleTrigger : MonoBehaviour
{
	public bool isLastPipe;

	public bool countTime;

	public float moveTimeStamp;

	public GameObject spikeTop;

	public GameObject spikeBottom;

	// Start is called before the first frame update
	void Start()
    {
		spikeTop.GetComponent<Animator>().enabled = false;
		spikeTop.SetActive(false);

		spikeBottom.GetComponent<Animator>().enabled = false;
		spikeBottom.SetActive(false);
	}

	private void FixedUpdate()
	{
		// Clearing countTime after the pick means one random choice per arming, made on the first
		// physics step once Time.time reaches moveTimeStamp.
		if (countTime && moveTimeStamp <= Time.time)
		{
			RandomStartPosition();
			countTime = false;
		}
	}

	void RandomStartPosition()
	{
		// Random.Range with ints excludes the upper bound, so randomStartInt is 1 or 2, an even
		// chance of top or bottom.
		int randomStartInt = Random.Range(1, 3);

		if (randomStartInt == 1)
		{
			spikeTop.GetComponent<Animator>().enabled = true;
			spikeTop.SetActive(true);
			// Hiding the other spike leaves exactly one visible; the unchosen spike's Animator is
			// not touched.
			spikeBottom.SetActive(false);
		}
		else
		{
			spikeBottom.GetComponent<Animator>().enabled = true;
			spikeBottom.SetActive(true);
			spikeTop.SetActive(false);
		}
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag.Equals("PipeDestroyer"))
		{
			spikeTop.GetComponent<Animator>().enabled = false;
			spikeTop.SetActive(false);
			spikeBottom.GetComponent<Animator>().enabled = false;
			spikeBottom.SetActive(false);

			// Only the pipe flagged last asks the manager to destroy the obstacle.
			if (isLastPipe)
			{
				SpikeObstacleManager.instance.DestroyObstacle();
			}
		}
	}

}
