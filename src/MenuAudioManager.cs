using UnityEngine;

/// <summary>
/// Menu music and sounds; the object survives scene loads until DestroyThis removes it.
/// </summary>
public class MenuAudioManager : MonoBehaviour
{
	public static MenuAudioManager instance;

	/// <summary>
	/// Filled in the scene; PlaySound finds a sound by its clip's name.
	/// </summary>
	public AudioSource[] sounds;

	void Awake()
	{
		// A copy arriving with a reloaded menu removes itself, as GameController.MakeSingleton does.
		if (instance != null)
		{
			Destroy(gameObject);
		}
		else
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
	}

	public void PlaySound(string name)
	{
		Play(sounds, name);
	}

	/// <summary>
	/// Plays the sound whose clip has that name, unless the player has turned sound off.
	/// </summary>
	public static void Play(AudioSource[] sounds, string name)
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

	public void DestroyThis()
	{
		Destroy(gameObject);
	}
}
