/*
 * PlaySound hands the MedalSpin clip to the shared audio manager.
 */
using UnityEngine;

public class MedalSpinSound : MonoBehaviour
{
    public void PlaySound()
    {
        GameAudioManager.instance.PlaySound("MedalSpin");

    }
}
