/*
 * When a PipeDestroyer-tagged collider enters, the current laser box gets a random start, and the
 * last pipe also has LaserObstacleManager destroy the obstacle. When the Player enters, the
 * current laser stops and, unless this is the last pipe, the next box's laser starts.
 */
using UnityEngine;

public class LaserObstacleTrigger : MonoBehaviour
{
    public bool isLastPipe;
    public GameObject nextLaserBox;
    public GameObject curLaserBox;

    void OnTriggerEnter2D(Collider2D other)
    {
        //StartLaser after this player passed obstacle
        if (other.gameObject.tag.Equals("PipeDestroyer"))
        {
            //randomStart Laser
            curLaserBox.GetComponent<LaserController>().RandomStart();

            //Workaround to kill pipe after last check
            if (isLastPipe)
            {
                LaserObstacleManager.instance.DestroyObstacle();
            }
        }
        else if (other.gameObject.tag.Equals("Player"))
        {
            //nextLaserBox Start and curSelfOff
            if (!isLastPipe)
            {
                curLaserBox.GetComponent<LaserController>().StopLaser();
                // nextLaserBox is read only here, so it has to be assigned on every pipe that is
                // not the last.
                nextLaserBox.GetComponent<LaserController>().StartLaser();
            }
            //curSelfOff
            else
            {
                curLaserBox.GetComponent<LaserController>().StopLaser();
            }
        }
    }
}
