/*
 * Fills a scrolling panel with mission rows for one of four tabs: 0 daily, 1 weekly, 2 limited, 3
 * usual. Every tab switch runs Destroy, SetUp, Create in that order: Destroy removes the old rows,
 * SetUp picks the row count, background sprite and visible receive-all button and sizes the parent
 * to fit, and Create instantiates one prefab per row and hands it its data by index. Enabling the
 * panel opens the daily tab.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MissionPanelMaker: MonoBehaviour {

	/// <summary>
	/// Row count picked by SetUp; Create makes this many rows and the content height is this many
	/// row heights.
	/// </summary>
	private int _missionNumObj;

	[SerializeField]
	private Button allGetButton;


	[SerializeField]
		private GameObject DailybaseObject;      
		[SerializeField]
		private GameObject WeeklybaseObject;
		  
		[SerializeField]
		private GameObject UsuallycaseObject;   

	[SerializeField]
	private GameObject LimitbaseObject;

	[SerializeField]
		private GameObject allGetButtomDaily;   
		[SerializeField]
		private GameObject allGetButtomWeekly;  
		[SerializeField]
		private GameObject allGetButtomLimit;   

	[SerializeField]
		private GameObject paperbase;
		/// <summary>
		/// Backgrounds per tab: 0 daily, 1 weekly, 2 usual, 3 limited, and 4 to 7 in the same order
		/// while the limited event is on, so at least eight entries are needed.
		/// </summary>
		[SerializeField]
		private Sprite[] paperbasesprite;    

		[SerializeField]
		private Scrollbar bar;

	[SerializeField]
	private GameObject LimitButtom;

	/// <summary>
	/// Row size read from the daily prefab in Awake; every tab's content height is computed from
	/// it.
	/// </summary>
	private Vector2 ObjectSize = Vector2.zero;
	private List<PresentData> list;

	void Awake() {
		RectTransform prefabTransform = DailybaseObject.GetComponent<RectTransform>();
		if(prefabTransform != null){
			ObjectSize = prefabTransform.sizeDelta;
		}
		// The limited tab button only shows while the limited event is on.
		if (!LimitMissionManager.instance.LimitMissionOn) {
			LimitButtom.SetActive (false);
		}
	}
		


	void OnEnable(){
		SetUp (0);	//ここで表示するミッションを判定してる
		Create (0);
	}		

		private void SetUp(int num)//ここで表示するミッションを判定してる
	{						
		switch (num) {
		case 0:
			// Only the daily and weekly tabs reset the scrollbar; the other tabs keep its
			// position.
			bar.value = 1.0f;
			_missionNumObj = DailyMissonManager.instance.DailyMissionCount;
			paperbase.GetComponent<Image> ().sprite = paperbasesprite [0];
			if (LimitMissionManager.instance.LimitMissionOn) {
				paperbase.GetComponent<Image> ().sprite = paperbasesprite [4];
			}

			allGetButtomDaily.SetActive (true);
			allGetButtomWeekly.SetActive (false);	
			allGetButtomLimit.SetActive (false);
			break;

		case 1:
			bar.value = 1.0f;
			paperbase.GetComponent<Image> ().sprite = paperbasesprite [1];
			if (LimitMissionManager.instance.LimitMissionOn) {
				paperbase.GetComponent<Image> ().sprite = paperbasesprite [5];
			}
			allGetButtomDaily.SetActive (false);
			allGetButtomWeekly.SetActive (true);
			allGetButtomLimit.SetActive (false);
			_missionNumObj = WeeklyMissionManager.instance.WeeklyMissionCount;
			break;

		case 2:
			_missionNumObj = LimitMissionManager.instance.LimitMissionCount;
			paperbase.GetComponent<Image> ().sprite = paperbasesprite [3];
			if (LimitMissionManager.instance.LimitMissionOn) {
				paperbase.GetComponent<Image> ().sprite = paperbasesprite [7];
			}
			allGetButtomDaily.SetActive (false);
			allGetButtomWeekly.SetActive (false);
			allGetButtomLimit.SetActive (true);
			break;
			
		case 3:
			_missionNumObj = 1;
			paperbase.GetComponent<Image> ().sprite = paperbasesprite [2];
			if (LimitMissionManager.instance.LimitMissionOn) {
				paperbase.GetComponent<Image> ().sprite = paperbasesprite [6];
			}							
			allGetButtomDaily.SetActive (false);
			allGetButtomWeekly.SetActive (false);
			allGetButtomLimit.SetActive (false);		
			break;
		}

		RectTransform trans = this.transform.parent.GetComponent<RectTransform>();
		// Content height grows with the row count: a 150 high row and 3 missions give a height of
		// 450, width unchanged.
		trans.sizeDelta = new Vector2(ObjectSize.x,ObjectSize.y*_missionNumObj);
	}


	/// <summary>
	/// Must follow SetUp with the same num, since it reads _missionNumObj, and each manager's list
	/// must hold at least that many items because rows take data[i].
	/// </summary>
	private void Create(int num)//ミッション項目の生成
	{
		switch (num) {
				case 0:
					for (int i = 0; i < _missionNumObj; i++) {
						// プレハブからインスタンスを生成
						GameObject gObject = Instantiate (DailybaseObject, this.transform.position, Quaternion.identity);
						gObject.transform.SetParent (this.transform);

						// 生成したゲームオブジェクトの位置を0に設定
						RectTransform trans = gObject.GetComponent<RectTransform> ();
						// SetParent keeps world placement, so position and scale are reset to the
						// parent's local origin and unit scale.
						trans.localPosition = new Vector2 (0, 0);
						trans.localScale = new Vector3 (1f, 1f, 1f);

						List<DailyMissionData> data = new List<DailyMissionData>();
						data = DailyMissonManager.instance.todayMissionData;
						DailyMissionImage missionImage = gObject.GetComponent<DailyMissionImage> ();
						missionImage.Set (data [i]);

					}
					break;
				case 1:
					for (int i = 0; i < _missionNumObj; i++) {
						// プレハブからインスタンスを生成
						GameObject gObject = Instantiate (WeeklybaseObject, this.transform.position, Quaternion.identity);
						gObject.transform.SetParent (this.transform);

						// 生成したゲームオブジェクトの位置を0に設定
						RectTransform trans = gObject.GetComponent<RectTransform> ();
						trans.localPosition = new Vector2 (0, 0);
						trans.localScale = new Vector3 (1f, 1f, 1f);

						List<WeeklyMissionData> data = new List<WeeklyMissionData>();
						data = WeeklyMissionManager.instance.weeklyMissionData;
						WeeklyMissionImage missionImage = gObject.GetComponent<WeeklyMissionImage> ();
						missionImage.Set (data [i] );
					}
					break;

				case 2:
					for (int i = 0; i < _missionNumObj; i++) {
						// プレハブからインスタンスを生成
						GameObject gObject = Instantiate (LimitbaseObject, this.transform.position, Quaternion.identity);
						gObject.transform.SetParent (this.transform);

						// 生成したゲームオブジェクトの位置を0に設定
						RectTransform trans = gObject.GetComponent<RectTransform> ();
						trans.localPosition = new Vector2 (0,0);
						trans.localScale = new Vector3 (1f, 1f, 1f);

						List<LimitMissionData> data = new List<LimitMissionData>();
						data = LimitMissionManager.instance.todayMissionData;
						LimitMissionImage missionImage = gObject.GetComponent<LimitMissionImage> ();
						// Limited rows also receive their index in the list.
						missionImage.Set (data[i],i);
					}
					break;

					case 3:
						// プレハブからインスタンスを生成
						GameObject gObj = Instantiate (UsuallycaseObject, this.transform.position, Quaternion.identity);
						gObj.transform.SetParent (this.transform);

						// 生成したゲームオブジェクトの位置を0に設定
						RectTransform tras = gObj.GetComponent<RectTransform> ();
						tras.localPosition = new Vector2 (0, 0);
						tras.localScale = new Vector3 (1f, 1f, 1f);

					UsuallyMissionImage usuallyMissionImage = gObj.GetComponent<UsuallyMissionImage> ();
						usuallyMissionImage.Set ();

					break;
		}
	}

	/// <summary>
	/// Counts down so removing a child doesn't shift the ones still to visit; each child is
	/// detached first because Destroy only takes effect at the end of the frame, and a Create right
	/// after would otherwise share the parent with the old rows.
	/// </summary>
	public void Destroy(){	//ミッション項目の削除
		for (int i = this.transform.childCount -1; 0 <= i; i--) {
			Transform child =this.transform.GetChild (i);
			child.parent = null;
			Destroy(child.gameObject);
		}
		list = null;
	}

	public void ListUpdate(int num) {
		Destroy ();
		SetUp (num);
		Create (num);
	}
	/// <summary>
	/// Presses the receive button on every cleared daily row whose saved receive flag is still 0;
	/// each child must carry DailyMissionImage, so this is for the daily tab.
	/// </summary>
	public void PushDailyAllGetDailyButtom(){	//全て受け取るボタン
		foreach (Transform child in gameObject.transform) {
			DailyMissionImage DISp = child.gameObject.GetComponent<DailyMissionImage>();
			if (DISp.missiondat.IsClear) {
				int receiveFlag = SaveData.instance.LoadInt("DailyMissionReceive" + DISp.missiondat.missionID,0,false);
				if (receiveFlag == 0) {
					DISp.PushButtom ();
				}
			}
		}
	}

	/// <summary>
	/// Weekly version of the same check, reading the weekly receive flags.
	/// </summary>
	public void PushWeeklyAllGetDailyButtom(){
		foreach (Transform child in gameObject.transform) {
			WeeklyMissionImage WMIp = child.gameObject.GetComponent<WeeklyMissionImage>();
			if (WMIp.missiondat.IsClear) {
				int receiveFlag = SaveData.instance.LoadInt("WeeklyMissionReceive" + WMIp.missiondat.missionID,0,false);
				if (receiveFlag == 0) {
					WMIp.PushButtom ();
				}
			}
		}
	}

	public void PushDailyButtom(){
		Destroy ();
		SetUp (0);
		Create (0);
	}

	public void PushWeeklyButtom(){
		Destroy ();
		SetUp (1);
		Create (1);
	}

	public void PushUsuallyButtom(){
		Destroy ();
		SetUp (3);
		Create (3);
	}

	public void PushLimitButtom(){
		Destroy ();
		SetUp (2);
		Create (2);
	}
}
