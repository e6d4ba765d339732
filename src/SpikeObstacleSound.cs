/*
 * Sets the spike AudioSource's mute once at start from the player's sound setting, and restarts
 * the clip from the beginning on each SoundPlay call.
 */
using UnityEngine;

public class SpikeObstacleSound : MonoBehaviour
{
    public AudioSource SpikeSound;

    // Start is called before the first frame update
    void Start()
    {
        if (GameController.instance.playerDets.IsSoundOff)
        {
            SpikeSound.mute = true;
        }
        else
        {
            SpikeSound.mute = false;
        }
    }

    public void SoundPlay()
    {
        SpikeSound.Stop();
        SpikeSound.Play();
    }
}
