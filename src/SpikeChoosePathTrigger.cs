/*
 * Hides an animated middle part until a scheduled time, then resets two diamonds to their starting
 * local positions and shows it again; entering a PipeDestroyer trigger hides it again.
 */
using UnityEngine;

public class SpikeChoosePathTrigger : MonoBehaviour
{
    public bool isLastPipe;

    public bool countTime;

    public float moveTimeStamp;

    public GameObject middlePart;

    public GameObject UpDiamond;

    public GameObject DownDiamond;

    private Vector3 UpDiamondIniPos;

    private Vector3 DownDiamondIniPos;

    // Start is called before the first frame update
    void Start()
    {
        middlePart.GetComponent<Animator>().enabled = false;
        middlePart.SetActive(false);
        // The start positions are captured once here, so each later StartPosition puts the
        // diamonds back to these spots.
        UpDiamondIniPos = UpDiamond.transform.localPosition;
        DownDiamondIniPos = DownDiamond.transform.localPosition;
    }

    private void FixedUpdate()
    {
        // Clearing countTime makes this fire once per arming; for example, with moveTimeStamp at 5
        // it runs on the first physics step at or after 5 seconds.
        if (countTime && moveTimeStamp <= Time.time)
        {
            StartPosition();
            countTime = false;
        }
    }

    void StartPosition()
    {
        UpDiamond.transform.localPosition = UpDiamondIniPos;
        DownDiamond.transform.localPosition = DownDiamondIniPos;

        middlePart.GetComponent<Animator>().enabled = true;
        middlePart.SetActive(true);
    }

    public void DestroyTest()
    {
        middlePart.GetComponent<Animator>().enabled = false;
        middlePart.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("PipeDestroyer"))
        {
            middlePart.GetComponent<Animator>().enabled = false;
            middlePart.SetActive(false);

            // Only the pipe flagged last tells the manager to destroy the obstacle.
            if (isLastPipe)
            {
                SpikeChoosePathManager.instance.DestroyObstacle();
            }
        }
    }

}
