/*
 * While enabled, a coroutine rewrites this object's child Text named "Text" every frame as
 * progress/goal for the MissionCatch two levels up, taking the goal from GoalNum at the factory's
 * clearNum.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MissionProgress : MonoBehaviour {

	private Text targetText;

	private MissionCatch missionCatch;

	private IEnumerator loop;

	private IEnumerator Loop()
	{
		while(true)
		{
			// Yields first, so the text is first written the frame after enabling.
			yield return null;

				missionCatch = transform.parent.gameObject.transform.parent.gameObject.GetComponent<MissionCatch> ();
				targetText = gameObject.transform.Find ("Text").gameObject.GetComponent<Text> ();

				switch (missionCatch.TYPE) {
				case MissionCatch.MissionType.CATCH:
					// Catch progress is list count minus one minus countNum: 8 entries and
					// countNum 2 show 5.
					targetText.text = (InGameManager.instance.NekoList.Count - 1 - missionCatch.countNum) + "/" + missionCatch.GoalNum [missionCatch.missionFactoryCs.clearNum].ToString();
					break;

				case MissionCatch.MissionType.CONTINUITY:
					targetText.text = InGameManager.instance.nekoContinuity + "/" + missionCatch.GoalNum [missionCatch.missionFactoryCs.clearNum].ToString();
					break;

				case MissionCatch.MissionType.FIVER:
					targetText.text = (FiverBarManager.instance.fiverNum - missionCatch.countNum) + "/" + missionCatch.GoalNum [missionCatch.missionFactoryCs.clearNum].ToString();
					break;
				}
		}
	}

	void OnEnable() {
		loop = Loop ();
		StartCoroutine (loop);
	}
}
