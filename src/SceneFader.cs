/*
 * Keeps the first instance in a static field; FadeIn loads the named scene at once, with no fade
 * in between.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneFader : MonoBehaviour
{
	public static SceneFader instance;

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	public void FadeIn(string scene)
	{
		SceneManager.LoadScene(scene);
	}
}
