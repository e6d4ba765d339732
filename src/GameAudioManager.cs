using UnityEngine;

public class GameAudioManager : MonoBehaviour
{
	public static GameAudioManager instance;

	/// <summary>
	/// Filled in the scene; PlaySound finds a sound by its clip's name.
	/// </summary>
	public AudioSource[] sounds;

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	public void PlaySound(string name)
	{
		if (GameController.instance.playerDets.IsSoundOff)
		{
			return;
		}
		foreach (AudioSource sound in sounds)
		{
			if (sound.clip.name == name)
			{
				sound.Play();
				return;
			}
		}
	}
}
