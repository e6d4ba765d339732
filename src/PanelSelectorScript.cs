using UnityEngine;

public class PanelSelectorScript : MonoBehaviour
{
	public static PanelSelectorScript instance;

	public GameObject diamondsPanel;
	/// <summary>
	/// The shop's other panels, hidden while the diamonds panel shows.
	/// </summary>
	public GameObject[] otherPanels;

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	public void ActivateDiamondsPanel()
	{
		foreach (GameObject panel in otherPanels)
		{
			panel.SetActive(false);
		}
		diamondsPanel.SetActive(true);
	}
}
