/*
 * Result screen panel that plays an interstitial ad as a bonus. It stores a present holding the
 * current time and the result's fish count, then returns to the Main scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class ResultMovie : BackButton {

	private GameManager gameManagerCs;
	private ResultManager resultManager;

	/// <summary>
	/// Both managers are found by name once, so they must exist when this object wakes.
	/// </summary>
	void Awake () {
		gameManagerCs = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		resultManager = GameObject.Find ("ResultManager").GetComponent<ResultManager> ();
	}

	/// <summary>
	/// Nothing happens unless an interstitial is ready, and the present is stored only on this
	/// path.
	/// </summary>
	public void YesButton(){
		if (!AdfurikunManager.instance.isInterstitialReady) {
			return;
		}
		//広告再生
		AdfurikunManager.instance.ShowMovieInterstitialAd();
		PresentData presentData = gameObject.GetComponent<PresentData> ();
		//プレゼントに日時と魚をセットする
		presentData.presentDate = DateTime.Now;
		presentData.presentNum = resultManager.GetFishNum ();
		PresentStock.instance.AddPresent (presentData);
		PushButton ();
	}
	public override void PushButton(){
		resultManager.resultState = ResultManager.ResultState.RESULTSTATE_CAT;
		gameManagerCs.gameScene = GameManager.GameScene.GAMESTATE_MAIN;
		// LoadScene takes effect on the next frame, so the audio and flag changes below still run.
		SceneManager.LoadScene ("Main");
		//BGM,SEを殺す＆BGMをフィールド用に変更
		AudioManager.instance.Stop("06_ingame_result");
		AudioManager.instance.PlayBGM ("01_home",true);
		//スキップフラグもとに戻す
		resultManager.skipFlag = false;
		Destroy (gameObject);
	}
}
