/*
 * Off deactivates each OffObj entry, On activates each OnObj entry, and buttonoff makes every
 * Offbutton non-interactable. The activeSelf checks skip objects already in the wanted state.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialObjActive : MonoBehaviour {

	[SerializeField]
	private GameObject[] OffObj;
	[SerializeField]
	private GameObject[] OnObj;
	[SerializeField]
	private Button[] Offbutton;

	public void Off () {
		foreach (GameObject obj in OffObj)
		{
			if (obj.activeSelf)
			{
				obj.SetActive(false);
			}
		}
	}

	public void On()
	{
		foreach (GameObject obj in OnObj)
		{
			if (!obj.activeSelf)
			{
				obj.SetActive(true);
			}
		}
	}

	public void buttonoff()
	{
		foreach (Button button in Offbutton)
		{
			button.interactable = false;
		}
	}
}
