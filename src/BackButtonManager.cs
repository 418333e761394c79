/*
 * Switches between a back button and a recommend button, and handles back presses. While Change is
 * true, a coroutine checks every frame whether either panel maker has an open panel. If one does,
 * the back button is shown; otherwise the recommend button is shown. A back press closes the
 * panelMaker panel first, or else the middle panel. Closing the middle panel also hides the
 * banner, runs a pending fade, and moves tutorial stage 8 on to 9.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BackButtonManager : MonoBehaviour {
	
	[SerializeField]
	GameObject recommendButton;

	[SerializeField]
	GameObject backButton;

	[SerializeField]
	MiddlePanelMaker middlePanelMaker;

	[SerializeField]
	PanelMaker panelMaker;

	public bool Change;

	IEnumerator loop;

	void OnEnable()
	{
		loop = Loop ();
		StartCoroutine (loop);
	}


	IEnumerator Loop(){
		while (true) {

			yield return null;

			if (Change) {

				/*どっちか表示しているか*/
				backButton.SetActive (CheckPanel ());
				// CheckPanel is evaluated twice, so exactly one of the two buttons is active after
				// each check.
				recommendButton.SetActive (!CheckPanel ());
			}
		}
	}

	bool CheckPanel(){
		//二つの「パネルのリスト」をみて
		//大きいほうのＵＩのバックボタンにする
		if (panelMaker.CheckPanel ()) {
			return true;
		}

		if (middlePanelMaker.CheckPanel ()) {
			return true;
		}


		return false;
	}

	/*バックボタン*/
	public void PushBackButton(){



		// panelMaker wins when both report a panel, so only one panel closes per press.
		if (panelMaker.CheckPanel ()) {
			panelMaker.PushBackButton ();

			/*ミドルバネル*/
		} else if (middlePanelMaker.CheckPanel ()) {
			middlePanelMaker.PushBackButton ();

			//バナー広告が表示されていたら消す
			if (AdfurikunManager.instance.isShowBanner) {
				AdfurikunManager.instance.ShowBannerAd (false);
			}

			//フェードが設定されていたら
			if (FadeManager.instance.FadeSet) {
				FadeManager.instance.BlackFadeStart (1.5f, Fade.FADE_TYPE.FADE_IN);
				FadeManager.instance.FadeSet = false;
			}

			if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_8) {
				TutorialManager.instance.nowTutorialStage = TutorialManager.TUTORIARUSTAGE.TUTORIAL_9;
				TutorialMainManager.instance.SetTutorial7 ();
			}
				
		}

		// The cancel sound plays even when no panel was open.
		AudioManager.instance.PlaySE ("03_cancell", false);
	}

	/// <summary>
	/// シーンを戻すボタン
	/// </summary>
	public void PushSeaneBackButton(){
		// At tutorial stage 12 the stage advances to 13 and the tutorial park loads; at any other
		// stage the normal park loads.
		if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_12) {
			TutorialManager.instance.nowTutorialStage = TutorialManager.TUTORIARUSTAGE.TUTORIAL_13;
			GameManager.instance.ChangeScene ("TutorialTestPark");
		} else {
			GameManager.instance.ChangeScene ("TestPark");
		}

	}




}
