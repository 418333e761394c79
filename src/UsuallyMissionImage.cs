/*
 * Shows GatyanekoNum from UsuallyMissionManager as progress out of 100 in the achievement text.
 */
using UnityEngine;
using UnityEngine.UI;

public class UsuallyMissionImage : MonoBehaviour {
	
	[SerializeField]
	private Text achievement;
	
	public void Set()
	{
		achievement.text = "達成度         " + UsuallyMissionManager.instance.GatyanekoNum.ToString() + "/100";
	}
}
