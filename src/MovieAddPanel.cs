/*
 * Panel that gives one charge item for watching a reward ad, with the watched count shown out of
 * three.
 */
using UnityEngine;
using UnityEngine.UI;

public class MovieAddPanel : BackButton {

	//広告の視聴済み数
	[SerializeField]
	Text movieNum;

	public void SetUp(int movie){
		movieNum.text = movie+" / 3";
	}
	public void YesButton(){
		if (!AdfurikunManager.instance.isRewardReady) {
			return;
		}
		// The count is incremented and saved before the ad call. For example, a saved 1 becomes 2,
		// and MovieTrade then shows "2/3".
		int savedAlreadyShowMovieNum = SaveData.instance.LoadInt("MovieAddKey",0,false);
		//視聴回数が進む
		savedAlreadyShowMovieNum++;
		SaveData.instance.SaveInt ("MovieAddKey",savedAlreadyShowMovieNum,false);
		//広告の再生
		AdfurikunManager.instance.ShowadfurikunMovieRewardAd();	
		MovieTrade movieTrade = GameObject.Find ("MovieTrade").GetComponent<MovieTrade> ();
		movieTrade.SetUp (savedAlreadyShowMovieNum);
		//チャージアイテム1個を受け取る
		PurchasableCurrencyManager.instance.AddCurrency (1);
		// Closing goes through PushButton, so the cancel sound also plays after a successful view.
		PushButton ();
	}

	public override void PushButton(){
		AudioManager.instance.PlaySE ("03_cancell");
		Destroy (gameObject);
	}
}
