/*
 * Restarts the assigned AudioSource from the beginning on each SoundPlay call.
 */
using UnityEngine;

public class SpikeChoosePathSound : MonoBehaviour
{
	public AudioSource SpikeSound;

	void Start()
	{
		
	}

	public void SoundPlay()
	{
		SpikeSound.Stop();
		SpikeSound.Play();
	}
}
