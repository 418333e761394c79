/*
 * Shows one weekly mission row and hands out its reward. Set stores the mission, fills the reward
 * icon and amount from WeeklyMissionManager's per-difficulty reward settings, the title and
 * progress from the requirement category, and on a cleared mission either enables the receive
 * button or shows the received mark. PushButtom fills the PresentData on this object from the same
 * settings, adds it to PresentStock and stores the receive flag that Set and the panel's
 * receive-all read.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeeklyMissionImage : MonoBehaviour {
	[SerializeField]
	private Text titletext;
	[SerializeField]
	private Text achievement;

	[SerializeField]
	private GameObject Reward;
	/// <summary>
	/// Reward icons by category: 0 heart, 1 fish, 2 ticket.
	/// </summary>
	[SerializeField]
	private Sprite[] PresentSprite;
	[SerializeField]
	private Sprite[] ClearSprite;
	[SerializeField]
	private Button buttom;			//受け取りボタン


	/// <summary>
	/// Kept so PushButtom and the panel's receive-all know the difficulty, ID and clear state.
	/// </summary>
	[SerializeField]
	public WeeklyMissionData missiondat;

	[SerializeField]
	public GameObject getReward;

	public void Set(WeeklyMissionData dat){
		// The reward object must have an Image and a child named "Text" with a Text.
		Image reward = Reward.GetComponent<Image> ();
		Text rewardText = Reward.transform.Find ("Text").gameObject.GetComponent<Text> ();

		missiondat = dat;

		// num is the target for the mission's difficulty and achieve the progress shown against
		// it.
		int num = 0;
		long achieve = 0;
		// A difficulty outside these three leaves num at 0 and the reward icon and amount
		// untouched.
		switch (dat.difficulty) {
				case Mission.DIFFICULTY.DIFFICULTY_EASY:
					num = dat.requireEasy;	//ミッション成功条件
					// A cleared mission shows the full target, so requireEasy 50 reads 50/50
					// whatever the live counter is.
					if (dat.IsClear) {
						achieve = dat.requireEasy;
					}

					// A reward category outside these three leaves the prefab's sprite.
					if (WeeklyMissionManager.instance.REWARD_EASY == Mission.REWARD_CATEGORY.REWARD_FISH) {
						reward.sprite = PresentSprite [1];
					}else if (WeeklyMissionManager.instance.REWARD_EASY == Mission.REWARD_CATEGORY.REWARD_HEART) {
						reward.sprite = PresentSprite [0];
					}else if (WeeklyMissionManager.instance.REWARD_EASY == Mission.REWARD_CATEGORY.REWARD_TICKET) {
						reward.sprite = PresentSprite [2];
					}
					rewardText.text = WeeklyMissionManager.instance.REWARD_EASY_NUM.ToString ();
					break;
				case Mission.DIFFICULTY.DIFFICULTY_NORMAL:
					num = dat.requireNarmal;
					if (dat.IsClear) {
						achieve = dat.requireNarmal;
					}

					if (WeeklyMissionManager.instance.REWARD_NORMAL == Mission.REWARD_CATEGORY.REWARD_FISH) {
						reward.sprite = PresentSprite [1];
					}else if (WeeklyMissionManager.instance.REWARD_NORMAL == Mission.REWARD_CATEGORY.REWARD_HEART) {
						reward.sprite = PresentSprite [0];
					}else if (WeeklyMissionManager.instance.REWARD_NORMAL == Mission.REWARD_CATEGORY.REWARD_TICKET) {
						reward.sprite = PresentSprite [2];
					}
					rewardText.text = WeeklyMissionManager.instance.REWARD_NORMAL_NUM.ToString ();
					break;
				case Mission.DIFFICULTY.DIFFICULTY_DIFFICULT:
					num = dat.requireDifficult;
					if (dat.IsClear) {
						achieve = dat.requireDifficult;
					}
					if (WeeklyMissionManager.instance.REWARD_DIFFICULT == Mission.REWARD_CATEGORY.REWARD_FISH) {
						reward.sprite = PresentSprite [1];
					}else if (WeeklyMissionManager.instance.REWARD_DIFFICULT == Mission.REWARD_CATEGORY.REWARD_HEART) {
						reward.sprite = PresentSprite [0];
					}else if (WeeklyMissionManager.instance.REWARD_DIFFICULT == Mission.REWARD_CATEGORY.REWARD_TICKET) {
						reward.sprite = PresentSprite [2];
					}
					rewardText.text = WeeklyMissionManager.instance.REWARD_DIFFICULT_NUM.ToString ();
					break;
				}


				// Uncleared missions show the manager's live counter for the category; a category
				// outside these four leaves title and progress text untouched.
				switch (dat.requireCategory) {
				case Mission.REQUIRE_CATEGORY.MISSION_HEART_CONSUME:
					if (!dat.IsClear) {
						achieve = WeeklyMissionManager.instance.weeklyHeart;
					}
					titletext.text = "ハートを    " + num + "こ    消費しよう";
					achievement.text = "達成度         " + achieve + "/" + num;
					break;
				case Mission.REQUIRE_CATEGORY.MISSION_GET_NEKO:
					if (!dat.IsClear) {
						achieve = WeeklyMissionManager.instance.nekoGetNum;
					}
					titletext.text = "ねこを    " + num + "ひき    つなげよう";
					achievement.text = "達成度         " + achieve + "/" + num;
					break;
				case Mission.REQUIRE_CATEGORY.MISSION_GET_FISH:
					if (!dat.IsClear) {
						achieve = WeeklyMissionManager.instance.getFish;
					}
					titletext.text = "おさかなを    " + num + "こ    あつめよう";
					achievement.text = "達成度         " + achieve + "/" + num;
					break;
				case Mission.REQUIRE_CATEGORY.MISSION_GET_SCORE:
					if (!dat.IsClear) {
						achieve = WeeklyMissionManager.instance.getScore;
					}
					titletext.text = "スコアを    " + num + "点    あつめよう";
					achievement.text = "達成度  " + achieve + "/" + num;
					break;
				}
		// Only cleared missions get the ClearSprite[0] background and a change to the button or
		// received mark.
		if (dat.IsClear) {
			gameObject.GetComponent<Image>().sprite = ClearSprite [0];		//クリアしていたら

			// Flag 0 means not yet received, so the button is enabled; otherwise the received mark
			// is shown.
			int receiveFlag = SaveData.instance.LoadInt("WeeklyMissionReceive" + missiondat.missionID,0,false);
			if (receiveFlag == 0) {
				buttom.enabled = true;
			} else {
				getReward.SetActive (true);
			}

		}
	}

	public void PushButtom(){
		// The PresentData component on this row is filled in place, so each press overwrites its
		// fields.
		PresentData presentData = gameObject.GetComponent<PresentData> ();
		// Stamped with the local time of the press.
		presentData.presentDate = System.DateTime.Now;
		switch (missiondat.difficulty) {
		case Mission.DIFFICULTY.DIFFICULTY_EASY:
			// The checks compare one value, so at most one matches; if none does, kind and amount
			// keep their earlier values but the present is still added.
			if (WeeklyMissionManager.instance.REWARD_EASY == Mission.REWARD_CATEGORY.REWARD_FISH) {
				presentData.kind = PresentData.KIND.PRESENT_FISH;
				presentData.presentNum = WeeklyMissionManager.instance.REWARD_EASY_NUM;
			presentData.elseReasonText = "ウィークリーミッション報酬";
			}
			if (WeeklyMissionManager.instance.REWARD_EASY == Mission.REWARD_CATEGORY.REWARD_HEART) {
				presentData.kind = PresentData.KIND.PRESENT_HEART;
				presentData.presentNum = WeeklyMissionManager.instance.REWARD_EASY_NUM;	
			presentData.elseReasonText = "ウィークリーミッション報酬";
			}
			if (WeeklyMissionManager.instance.REWARD_EASY == Mission.REWARD_CATEGORY.REWARD_TICKET) {
				presentData.kind = PresentData.KIND.PRESENT_NYANTIKE;
				presentData.presentNum = WeeklyMissionManager.instance.REWARD_EASY_NUM;	
			presentData.elseReasonText = "ウィークリーミッション報酬";
			}
			break;
		case Mission.DIFFICULTY.DIFFICULTY_NORMAL:
			if (WeeklyMissionManager.instance.REWARD_NORMAL == Mission.REWARD_CATEGORY.REWARD_FISH) {
				presentData.kind = PresentData.KIND.PRESENT_FISH;
			presentData.presentNum = WeeklyMissionManager.instance.REWARD_NORMAL_NUM;
			presentData.elseReasonText = "ウィークリーミッション報酬";
			}
			if (WeeklyMissionManager.instance.REWARD_NORMAL == Mission.REWARD_CATEGORY.REWARD_HEART) {
				presentData.kind = PresentData.KIND.PRESENT_HEART;
			presentData.presentNum = WeeklyMissionManager.instance.REWARD_NORMAL_NUM;
			presentData.elseReasonText = "ウィークリーミッション報酬";
			}
			if (WeeklyMissionManager.instance.REWARD_NORMAL == Mission.REWARD_CATEGORY.REWARD_TICKET) {
				presentData.kind = PresentData.KIND.PRESENT_NYANTIKE;
			presentData.presentNum = WeeklyMissionManager.instance.REWARD_NORMAL_NUM;
			presentData.elseReasonText = "ウィークリーミッション報酬";
			}
			break;
		case Mission.DIFFICULTY.DIFFICULTY_DIFFICULT:
			if (WeeklyMissionManager.instance.REWARD_DIFFICULT == Mission.REWARD_CATEGORY.REWARD_FISH) {
				presentData.kind = PresentData.KIND.PRESENT_FISH;
				presentData.presentNum = WeeklyMissionManager.instance.REWARD_DIFFICULT_NUM;	
				presentData.elseReasonText = "ウィークリーミッション報酬";
			}
			if (WeeklyMissionManager.instance.REWARD_DIFFICULT == Mission.REWARD_CATEGORY.REWARD_HEART) {
				presentData.kind = PresentData.KIND.PRESENT_HEART;
				presentData.presentNum = WeeklyMissionManager.instance.REWARD_DIFFICULT_NUM;	
				presentData.elseReasonText = "ウィークリーミッション報酬";
			}
			if (WeeklyMissionManager.instance.REWARD_DIFFICULT == Mission.REWARD_CATEGORY.REWARD_TICKET) {
				presentData.kind = PresentData.KIND.PRESENT_NYANTIKE;
				presentData.presentNum = WeeklyMissionManager.instance.REWARD_DIFFICULT_NUM;
				presentData.elseReasonText = "ウィークリーミッション報酬";
			}
			break;
		}
		PresentStock.instance.AddPresent (presentData);
		// Disabling the button and saving flag 1 make later Set calls and receive-all treat the
		// reward as taken.
		buttom.enabled = false;
		SaveData.instance.Set("WeeklyMissionReceive" + missiondat.missionID,1,false);
		// The received mark replaces the button, as Set shows it for already-received missions.
		getReward.SetActive (true);
	}
}
