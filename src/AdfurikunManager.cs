/*
 * Keeps one persistent object that wraps a banner utility and two movie ad utilities, an
 * interstitial and a reward, and exposes flags and show calls to the rest of the game. Awake keeps
 * the first instance and destroys any later copy. Start then connects the movie utilities'
 * callbacks to handlers that set a ready flag on prepare success and clear it when playing starts.
 * Other code reads isShowBanner, isInterstitialReady and isRewardReady and calls the Show methods.
 * InGameplay keeps a view counter that wraps every three calls.
 */
using UnityEngine;

public class AdfurikunManager : MonoBehaviour {

	[SerializeField]
	AdfurikunUtility adfurikun;

	[SerializeField]
	AdfurikunMovieInterstitialUtility adfurikunMovieInterstitial;

	[SerializeField]
	AdfurikunMovieRewardUtility		  adfurikunMovieReward;


	/// <summary>
	/// インゲームの中で何回動画広告を見たか
	/// </summary>
	[HideInInspector]
	public int PlayInGame;

	[HideInInspector]
	public bool isShowBanner;

	[HideInInspector]
	public bool isInterstitialReady;			//動画広告の読み込みが完了したか

	[HideInInspector]
	public bool isRewardReady;					//報酬の動画広告の読み込みが完了したか

	[HideInInspector]
	public bool ProbabilityDoubledFlag;			//ネコの確率を２倍にするのか

	//インスタンス
	private static AdfurikunManager _instance = null;
	/// <summary>
	/// Null until the first Awake runs, and it is never replaced after that, because later copies
	/// destroy themselves.
	/// </summary>
	public static AdfurikunManager instance{
		get{
			return _instance;
		}
	}

	void Awake() {
		//インスタンスが入っているかどうか
		if(_instance == null){

			//代入
			_instance = this;
			// The object survives scene loads, so the flags and PlayInGame keep their values
			// between scenes.
			DontDestroyOnLoad(gameObject);

		}else{
			Destroy(this.gameObject);
		}
	}

	// Use this for initialization
	void Start () {
		// Wiring runs in Start, after every Awake in the scene has run.
		SetUp ();
	}

	/// <summary>
	/// それぞれの準備をセット
	/// </summary>
	void SetUp(){
		//バナー広告は消しておく
		ShowBannerAd (false);


		//デリゲートセット
		adfurikunMovieInterstitial.onPrepareSuccess     = onPrepareSuccess;
		// Plain assignment replaces any handler already stored in these delegate fields instead of
		// adding to it.
		adfurikunMovieInterstitial.onStartPlaying       = onStartPlaying;
		adfurikunMovieInterstitial.onFinishPlaying      = onFinishPlaying;
		adfurikunMovieInterstitial.onFailedPlaying      = onFailedPlaying;
		adfurikunMovieInterstitial.onCloseAd            = onCloseAd;

		// Only the prepare and start handlers change state; the finish, fail and close handlers
		// for both ad kinds are empty.
		adfurikunMovieReward.onPrepareSuccess             =  RewardAdoonPrepareSuccess;
		adfurikunMovieReward.onStartPlaying               =	 RewardAdonStartPlaying;
		adfurikunMovieReward.onFinishPlaying              =	 RewardAdonFinishedPlaying;
		adfurikunMovieReward.onFailedPlaying              =	 RewardAdonFailedPlaying;
		adfurikunMovieReward.onCloseAd                    =	 RewardAdonAdClose;
	}


	/// <summary>
	/// The banner is hidden whenever this object is destroyed.
	/// </summary>
	void OnDestroy()
	{
		//バナー広告を消す
		ShowBannerAd (false);
	}

	//バナー広告を表示する場合はtrue
	public void ShowBannerAd(bool ShowBanner){
		if (ShowBanner) {
			// Show and hide both pass the same index 0.
			adfurikun.showBannerAd(0);
			// The flag records the last request made here, not whether a banner actually appeared.
			isShowBanner = true;
		} else {
			adfurikun.hideBannerAd(0);
			isShowBanner = false;
		}
	}

	/// <summary>
	/// 動画インタースティシャル広告を表示する
	/// </summary>
	public void ShowMovieInterstitialAd(){
		// There is no readiness check here; callers are expected to consult isInterstitialReady
		// first.
		adfurikunMovieInterstitial.playMovieInterstitial ();
	}

	private void onPrepareSuccess(string appId)
	{
		isInterstitialReady = true;
	}

	private void onStartPlaying(string appId, string adnetworkKey)
	{
		// The flag is cleared once playing starts, so the same ad is not reported ready again
		// until the next prepare callback.
		isInterstitialReady = false;
	}

	private void onFinishPlaying(string appId, string adnetworkKey)
	{
	}

	private void onFailedPlaying(string appId, string adnetworkKey)
	{
	}

	private void onCloseAd(string appId, string adnetworkKey)
	{
	}

	/// <summary>
	/// Shows the adfuriku movie reward AD.
	/// </summary>
	public void ShowadfurikunMovieRewardAd(){
		// Like the interstitial, this plays without checking isRewardReady.
		adfurikunMovieReward.playMovieReward ();
	}


	private void RewardAdoonPrepareSuccess(string appId)
	{
		isRewardReady = true;
	}

	private void RewardAdonStartPlaying(string appId, string adnetworkKey)
	{
		isRewardReady = false;
	}

	private void RewardAdonFinishedPlaying(string appId, string adnetworkKey)
	{
	}

	private void RewardAdonFailedPlaying(string appId, string adnetworkKey)
	{
	}

	private void RewardAdonAdClose(string appId, string adnetworkKey)
	{
	}

	/// <summary>
	/// インゲームで動画広告を見た回数を増やす
	/// 初めて動画広告を見た合図になる値２を返す
	/// </summary>
	/// <returns>The gameplay.</returns>
	public int InGameplay(){
		PlayInGame++;
		// Starting from 0, successive calls return 1, 2, 0, 1, 2, and so on, so 2 comes back on
		// every third call, beginning with the second.
		PlayInGame %= 3;
		return PlayInGame;
	}

}
