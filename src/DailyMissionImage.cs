/*
 * Fills one daily-mission card and pays out its reward. Set stores the mission and picks the
 * required count for its difficulty. It sets the reward icon and amount from DailyMissonManager's
 * settings for that difficulty, then writes the title and progress text by category. A cleared
 * card gets the clear background and, depending on the saved "DailyMissionReceive" flag for its
 * ID, either an enabled claim button or the received marker. PushButtom fills the PresentData on
 * this GameObject for the same difficulty, hands it to PresentStock and saves the flag, so later
 * Set calls show the marker.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class DailyMissionImage : MonoBehaviour 
{
	[SerializeField]
	private Text titletext;
	[SerializeField]
	private Text achievement;
	[SerializeField]
	private GameObject Reward;
	[SerializeField]
	private Sprite[] PresentSprite;
	[SerializeField]
	private Sprite[] ClearSprite;
	[SerializeField]
	private Button buttom;
	[SerializeField]
	public DailyMissionData missiondat;
	[SerializeField]
	public GameObject getReward;

	public void Set(DailyMissionData dat)
	{
		Image rewardImage = Reward.GetComponent<Image> ();
		// Requires a child named "Text" under Reward for the amount label.
		Text rewardNumText = Reward.transform.Find ("Text").gameObject.GetComponent<Text> ();


		// ミッションデータ取得
		missiondat = dat;

		// 難易度で必要数変える
		int loadRequire = 0;
		// ミッションの達成度
		long clearContent = 0;
		switch (dat.difficulty) {
		case Mission.DIFFICULTY.DIFFICULTY_EASY:
			loadRequire = dat.requireEasy;
			if (dat.IsClear) {
				clearContent = dat.requireEasy;
			}
			// Icon order in PresentSprite is heart at 0, cat at 1 and ticket at 2, the same in
			// each difficulty branch. Any other reward category leaves the sprite as it was.
			if (DailyMissonManager.instance.REWARD_EASY == Mission.REWARD_CATEGORY.REWARD_CAT) {
				rewardImage.sprite = PresentSprite [1];
			} else if (DailyMissonManager.instance.REWARD_EASY == Mission.REWARD_CATEGORY.REWARD_HEART) {
				rewardImage.sprite = PresentSprite [0];
			} else if (DailyMissonManager.instance.REWARD_EASY == Mission.REWARD_CATEGORY.REWARD_TICKET) {
				rewardImage.sprite = PresentSprite [2];
			}
			rewardNumText.text = DailyMissonManager.instance.REWARD_EASY_NUM.ToString ();
			break;
		case Mission.DIFFICULTY.DIFFICULTY_NORMAL:
			loadRequire = dat.requireNarmal;
			if (dat.IsClear) {
				clearContent = dat.requireNarmal;
			}
			if (DailyMissonManager.instance.REWARD_NORMAL == Mission.REWARD_CATEGORY.REWARD_CAT) {
				rewardImage.sprite = PresentSprite [1];
			} else if (DailyMissonManager.instance.REWARD_NORMAL == Mission.REWARD_CATEGORY.REWARD_HEART) {
				rewardImage.sprite = PresentSprite [0];
			} else if (DailyMissonManager.instance.REWARD_NORMAL == Mission.REWARD_CATEGORY.REWARD_TICKET) {
				rewardImage.sprite = PresentSprite [2];
			}
			rewardNumText.text = DailyMissonManager.instance.REWARD_NORMAL_NUM.ToString ();
			break;
		case Mission.DIFFICULTY.DIFFICULTY_DIFFICULT:
			loadRequire = dat.requireDifficult;
			if (dat.IsClear) {
				clearContent = dat.requireDifficult;
			}
			if (DailyMissonManager.instance.REWARD_DIFFICULT == Mission.REWARD_CATEGORY.REWARD_CAT) {
				rewardImage.sprite = PresentSprite [1];
			} else if (DailyMissonManager.instance.REWARD_DIFFICULT == Mission.REWARD_CATEGORY.REWARD_HEART) {
				rewardImage.sprite = PresentSprite [0];
			} else if (DailyMissonManager.instance.REWARD_DIFFICULT == Mission.REWARD_CATEGORY.REWARD_TICKET) {
				rewardImage.sprite = PresentSprite [2];
			}
			rewardNumText.text = DailyMissonManager.instance.REWARD_DIFFICULT_NUM.ToString ();
			break;
		}
		// Example: a normal-difficulty fish mission with requireNarmal 30, not cleared, and
		// getFish 12 shows 30 in the title and "12/30" as progress. Once cleared it shows "30/30"
		// whatever the running total is.
		switch (dat.requireCategory) {
		case Mission.REQUIRE_CATEGORY.MISSION_GET_NEKO:
			if (!dat.IsClear) {
				clearContent = DailyMissonManager.instance.nekoGetNum;
			}
			titletext.text = "ねこを    " + loadRequire + "ひき    つなげよう";
			achievement.text = "達成度         " + clearContent.ToString () + "/" + loadRequire;
			break;
		case Mission.REQUIRE_CATEGORY.MISSION_GET_FISH:
			if (!dat.IsClear) {
				clearContent = DailyMissonManager.instance.getFish;
			}
			titletext.text = "おさかなを    " + loadRequire + "こ    あつめよう";
			achievement.text = "達成度         " + clearContent.ToString () + "/" + loadRequire;
			break;
		case Mission.REQUIRE_CATEGORY.MISSION_GET_SCORE:
			if (!dat.IsClear) {
				clearContent = DailyMissonManager.instance.getScore;
			}
			titletext.text = "スコアを    " + loadRequire + "点    あつめよう";
			achievement.text = "達成度  " + clearContent.ToString () + "/" + loadRequire;
			break;
		case Mission.REQUIRE_CATEGORY.MISSION_HEART_CONSUME:
			if (!dat.IsClear) {
				clearContent = DailyMissonManager.instance.dailyHeart;
			}
			titletext.text = "ハートを    " + loadRequire + "こ    消費しよう";
			achievement.text = "達成度         " + clearContent.ToString () + "/" + loadRequire;
			break;
		}

		// Only cleared cards touch the button or the marker here; an uncleared card keeps whatever
		// state they already had.
		if (dat.IsClear) {
			
			
			// 背景の画像を変える
			gameObject.GetComponent<Image> ().sprite = ClearSprite [0];
			int getRewardFlag = SaveData.instance.LoadInt ("DailyMissionReceive" + missiondat.missionID, 0);
			// 0 means the reward has not been taken yet, and SaveMissionData writes 0 for each
			// newly drawn mission. Any other value shows the received marker instead of enabling
			// the button.
			if (getRewardFlag == 0) {
				buttom.enabled = true;
			} 
			else {
				getReward.SetActive (true);
			}
		}
	}

	public void PushButtom()
	{
		// Needs a PresentData component on this same GameObject; its fields are overwritten on
		// each claim.
		PresentData getPresent = gameObject.GetComponent<PresentData> ();
		getPresent.presentDate = DateTime.Now;
		switch (missiondat.difficulty) {
		case Mission.DIFFICULTY.DIFFICULTY_EASY:
			// A cat reward is delivered as PRESENT_FISH; hearts and tickets map to their own
			// kinds. The amount and reason text come from the same difficulty's settings that Set
			// displayed.
			if (DailyMissonManager.instance.REWARD_EASY == Mission.REWARD_CATEGORY.REWARD_CAT) {
				getPresent.kind = PresentData.KIND.PRESENT_FISH;
				getPresent.presentNum = DailyMissonManager.instance.REWARD_EASY_NUM;
				getPresent.elseReasonText = "デイリーミッション報酬";
			}
			if (DailyMissonManager.instance.REWARD_EASY == Mission.REWARD_CATEGORY.REWARD_HEART) {
				getPresent.kind = PresentData.KIND.PRESENT_HEART;
				getPresent.presentNum = DailyMissonManager.instance.REWARD_EASY_NUM;
				getPresent.elseReasonText = "デイリーミッション報酬";
			}
			if (DailyMissonManager.instance.REWARD_EASY == Mission.REWARD_CATEGORY.REWARD_TICKET) {
				getPresent.kind = PresentData.KIND.PRESENT_NYANTIKE;
				getPresent.presentNum = DailyMissonManager.instance.REWARD_EASY_NUM;
				getPresent.elseReasonText = "デイリーミッション報酬";
			}
			break;
		case Mission.DIFFICULTY.DIFFICULTY_NORMAL:
			if (DailyMissonManager.instance.REWARD_NORMAL == Mission.REWARD_CATEGORY.REWARD_CAT) {
				getPresent.kind = PresentData.KIND.PRESENT_FISH;
				getPresent.presentNum = DailyMissonManager.instance.REWARD_NORMAL_NUM;
				getPresent.elseReasonText = "デイリーミッション報酬";
			}
			if (DailyMissonManager.instance.REWARD_NORMAL == Mission.REWARD_CATEGORY.REWARD_HEART) {
				getPresent.kind = PresentData.KIND.PRESENT_HEART;
				getPresent.presentNum = DailyMissonManager.instance.REWARD_NORMAL_NUM;
				getPresent.elseReasonText = "デイリーミッション報酬";
			}
			if (DailyMissonManager.instance.REWARD_NORMAL == Mission.REWARD_CATEGORY.REWARD_TICKET) {
				getPresent.kind = PresentData.KIND.PRESENT_NYANTIKE;
				getPresent.presentNum = DailyMissonManager.instance.REWARD_NORMAL_NUM;
				getPresent.elseReasonText = "デイリーミッション報酬";
			}
			break;
		case Mission.DIFFICULTY.DIFFICULTY_DIFFICULT:
			if (DailyMissonManager.instance.REWARD_DIFFICULT == Mission.REWARD_CATEGORY.REWARD_CAT) {
				getPresent.kind = PresentData.KIND.PRESENT_FISH;
				getPresent.presentNum = DailyMissonManager.instance.REWARD_DIFFICULT_NUM;
				getPresent.elseReasonText = "デイリーミッション報酬";
			}
			if (DailyMissonManager.instance.REWARD_DIFFICULT == Mission.REWARD_CATEGORY.REWARD_HEART) {
				getPresent.kind = PresentData.KIND.PRESENT_HEART;
				getPresent.presentNum = DailyMissonManager.instance.REWARD_DIFFICULT_NUM;
				getPresent.elseReasonText = "デイリーミッション報酬";
			}
			if (DailyMissonManager.instance.REWARD_DIFFICULT == Mission.REWARD_CATEGORY.REWARD_TICKET) {
				getPresent.kind = PresentData.KIND.PRESENT_NYANTIKE;
				getPresent.presentNum = DailyMissonManager.instance.REWARD_DIFFICULT_NUM;
				getPresent.elseReasonText = "デイリーミッション報酬";
			}
			break;
		}

		PresentStock.instance.AddPresent (getPresent);
		// Disabling the button and saving 1 under this mission ID stop a second claim from the
		// card. The saved flag also makes Set show the marker after a reload.
		buttom.enabled = false;
		SaveData.instance.Set ("DailyMissionReceive" + missiondat.missionID, 1);
		getReward.SetActive (true);
	}
}
