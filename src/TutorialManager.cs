using UnityEngine;

/// <summary>
/// Swipe hints, shown one at a time: each step hides the hint before it.
/// </summary>
public class TutorialManager : MonoBehaviour
{
	public static TutorialManager instance;

	public GameObject swipeHandTut;
	public GameObject secondSwipeTut;
	public GameObject secondSwipe2Tut;

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	public void StartSwipeHandTut()
	{
		swipeHandTut.SetActive(true);
	}

	public void ShowSecondSwipeTut()
	{
		swipeHandTut.SetActive(false);
		secondSwipeTut.SetActive(true);
	}

	public void ShowSecondSwipe2Tut()
	{
		secondSwipeTut.SetActive(false);
		secondSwipe2Tut.SetActive(true);
	}

	public void HideSecondSwipe2Tut2()
	{
		secondSwipe2Tut.SetActive(false);
	}
}
