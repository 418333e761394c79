/*
 * Watches a connect-cats mission: on the first frame after activation it sets a goal CatConnectNum
 * above InGameManager.NekoList's current count minus one, and once the list reaches it, passes the
 * bonus time and score to InGameManager, counts a clear, signals MissionFactory and deactivates
 * itself.
 */
using UnityEngine;

public class MissionConnect : MonoBehaviour {

	GameObject InGMGameObject;
	InGameManager InGameManagerCs;
		GameObject missionFGameObject;
	MissionFactory missionFactoryCs;
		private int CatConnectGoalNum;

	public float CompensationTime =10f;
	public long CompensationScore = 10000;
	public int CatConnectNum = 10;

	bool FirstFlag = true;

	void Start () {
		InGMGameObject  = GameObject.Find ("InGameManager");
		InGameManagerCs  = InGMGameObject.GetComponent<InGameManager>();

		missionFGameObject = GameObject.Find ("MissionFactory");
		missionFactoryCs = missionFGameObject.GetComponent<MissionFactory> ();
	}

	void Update () {
		MissionConnectUpdate ();
	}

	void MissionConnectUpdate(){
		if (FirstFlag) {
			// With CatConnectNum 10 and 4 list entries the goal is 13, met once the list holds 14.
			CatConnectGoalNum = CatConnectNum + InGameManagerCs.NekoList.Count - 1;
			FirstFlag = false;
		}
		if (CatConnectGoalNum <= InGameManagerCs.NekoList.Count - 1) {
			InGameManagerCs.CompensationTime = CompensationTime;
			InGameManagerCs.CompensationScore = CompensationScore;
			InGameManagerCs.clearCount = InGameManagerCs.clearCount + 1;
			missionFactoryCs.On = true;
			CatConnectGoalNum = 0;
			FirstFlag = true;
			missionFactoryCs.timeleft = 1.0f;
			gameObject.SetActive(false);
			Debug.Log ("ミッションボーナス" + InGameManagerCs.CompensationTime + "秒"  + InGameManagerCs.CompensationScore + "点");
		}
	}
}
