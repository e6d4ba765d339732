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
		MenuAudioManager.Play(sounds, name);
	}
}
