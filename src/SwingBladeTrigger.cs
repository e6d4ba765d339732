/*
 * Keeps a blade hidden with its Animator off until Time.time reaches moveTimeStamp while countTime
 * is set, then shows and animates it; a PipeDestroyer trigger hides it again.
 */
using UnityEngine;

public class SwingBladeTrigger : MonoBehaviour
{
    public bool isLastPipe;

    public bool countTime;

    public float moveTimeStamp;

    public GameObject Blade;

    private void Start()
    {
        Blade.GetComponent<Animator>().enabled = false;
        Blade.SetActive(false);
    }

    private void FixedUpdate()
    {
        if (countTime && moveTimeStamp <= Time.time)
        {
            RandomStart();
            countTime = false;
        }
    }

    void RandomStart()
    {
        Blade.GetComponent<Animator>().enabled = true;
        Blade.SetActive(true);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("PipeDestroyer"))
        {
			Blade.GetComponent<Animator>().enabled = false;
			Blade.SetActive(false);

			// Only the pipe flagged last calls the manager's DestroyObstacle.
			if (isLastPipe)
			{
				SwingBladeManager.instance.DestroyObstacle();
			}
		}
    }
}
