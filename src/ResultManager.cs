/*
 * Start gathers a finished run's numbers, from InGameManager or, when testResult is set, from
 * fixed test values. It then credits the fish, updates the saved bests for cat count, score, play
 * time and total cats, and sets movieflag from the ad state. A coroutine started at the end of
 * Start calls ResultUpdate every frame, and each stage redraws its digit sprites through
 * NumberImage. The final stage picks a title sprite from the cat count, saves the best rank,
 * shrinks the title toward scale 1 and then sets EndFlag.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Drives the result screen as a per-frame state machine: each count-up stage ticks its number by
/// one per frame (the score faster), waits modeMoveTime seconds at the final value, then hands over to
/// the next stage. Setting skipFlag during any count-up jumps straight to the title stage.
/// </summary>
public class ResultManager : MonoBehaviour{

	public enum ResultState {
		RESULTSTATE_CAT,		// ねこ数の表示
		RESULTSTATE_SCORE,		// スコア数の表示
		RESULTSTATE_FISH,		// 魚数の表示
		RESULTSTATE_CLEAR,		// クリアステージ数の表示
		RESULTSTATE_SECONDS,	// 時間数の表示
		RESULTSTATE_GETTITLE	,	// 称号の表示
	};

	public enum RESULTTITLE {
		RESULTTITLE_0001,
		RESULTTITLE_0002,
		RESULTTITLE_0003,
		RESULTTITLE_0004,
		RESULTTITLE_0005,
		RESULTTITLE_0006,
		RESULTTITLE_0007,
		RESULTTITLE_0008,
		RESULTTITLE_0009,
		RESULTTITLE_0010,
		RESULTTITLE_0011,
		RESULTTITLE_0012,
		RESULTTITLE_0013,
		RESULTTITLE_0014,
		RESULTTITLE_0015,
		RESULTTITLE_0016,
		RESULTTITLE_0017,
		RESULTTITLE_0018,
		RESULTTITLE_0019,
		RESULTTITLE_0020,
		RESULTTITLE_0021,
		RESULTTITLE_0022,
		RESULTTITLE_0023,
		RESULTTITLE_0024,
		RESULTTITLE_0025,
		RESULTTITLE_0026,
		RESULTTITLE_0027,
		RESULTTITLE_0028,
		RESULTTITLE_0029,
		RESULTTITLE_0030,
		RESULTTITLE_0031,
		RESULTTITLE_0032,
		RESULTTITLE_0033,
		RESULTTITLE_0034,
		RESULTTITLE_0035,
		RESULTTITLE_0036,
		RESULTTITLE_0037,
		RESULTTITLE_0038,
		RESULTTITLE_0039,
		RESULTTITLE_0040,
		RESULTTITLE_0041,
		RESULTTITLE_0042,
		RESULTTITLE_0043,
		RESULTTITLE_0044,
		RESULTTITLE_0045,
		RESULTTITLE_0046,
		RESULTTITLE_0047,
		RESULTTITLE_0048,
		RESULTTITLE_0049,
		RESULTTITLE_0050,
		RESULTTITLE_MAX,
	}
	
	/// <summary>
	/// The first ResultManager to wake claims this; any later one destroys its own GameObject in
	/// Awake.
	/// </summary>
	static ResultManager _instance = null;
	public static ResultManager instance{
		get{
			return _instance;
		}
		
	}
	[HideInInspector]
	ResultState _resultState;
	public  ResultState resultState{
		get{
			return _resultState;
		}
		set{
			_resultState=value;
		}
	}

	//キャラクター
	GameObject GMGameObject;
	GameManager gameManagerCs;

	//数字
	NumberImage numberImage;
	//数字_最終
	public GameObject[]	resultCatNumber;
	public GameObject[]	resultScoreNumber;
	public GameObject[]	resultFishNumber;
	public GameObject[]	resultClearNumber;
	public GameObject[]	resultSecondsNumber;
	// ベストねこ数の表示
	public GameObject[] resultBestNekoNum;
	
	//ゲームオーバー_称号
	[SerializeField]
	private Sprite[]		resultTitleImage;
	[SerializeField]
	private GameObject		resultTitle;
	[SerializeField]
	private UnityEngine.UI.Image		resultMyNeko;
	
	//数字
	int lastCatNum;
	long lastScoreNum;
	int lastFishNum;
	int lastClearNum=0;
	int lastSecondsNum;
	/// <summary>
	/// Each moveX field is the value currently on screen and counts up from 0 toward the matching
	/// lastX final value; a stage starts its pause once they meet.
	/// </summary>
	int moveCatNum;
	int bestNekoNum;
	long bestScore;
	int allGetNekoNum;
	int bestPlayTime;
	[HideInInspector]
	public int cameraCatNum=0;
	long moveScoreNum;
	int moveFishNum;
	int moveClearNum;
	int moveSecondsNum;

	//タイム
	float time = 1.0f;
	float modeMoveTime = 1.0f;	//遷移時間
	
	//初速（カウントアップ）
	const int COUNT_UP_NUM_1 = 1;
	
	// ここから数の限界
	const int RESULT_CAT_MAX			= 999;
	/// <summary>
	/// Digits are redrawn only while the shown value is at or below these limits; above them
	/// NumberImageUpadte is not called at all.
	/// </summary>
	const int RESULT_BESTCAT_MAX		= 999;
	const System.Int64 RESULT_SCORE_MAX	= 9999999999;
	const int RESULT_FISH_MAX			= 9999;			// 上から4桁
	const int RESULT_CLEAR_MAX			= 999;			// 上から3桁
	const int RESULT_SECONDS_MAX		= 999;			// 上から3桁

	// スキップフラグ
	public bool skipFlag=false;

	// 終了フラグ
	public bool EndFlag=false;

	// テスト習得数表示
	public bool testResult=false;
	
	[SerializeField]
	GameObject newScore;

	// フキダシ
	[SerializeField]
	PanelMaker panelMaker;

	// 広告遷移ボバン表示
	[SerializeField]
	GameObject ResultMovie;
	public bool movieflag;

	void Awake(){
		//シーン遷移でインスタンスを消す処理
		if(instance!=null)
		{
			Destroy(gameObject);
			
		}else{
			
			_instance=this;
		}	
	}

	// Use this for initialization
	void Start () {
		// Test mode never touches GameManager or SaveData: the cat count comes from
		// ResultNekoFactory, the other numbers are fixed, and no bests are loaded or saved.
		if(testResult){
			ResultNekoFactory resultNekoFactory = GameObject.Find("ResultNekoFactory").GetComponent<ResultNekoFactory>();
			lastCatNum=resultNekoFactory.testCatNum;
			lastScoreNum=1000000;
			lastFishNum=100;
			lastClearNum=2;
			lastSecondsNum=100;
			bestNekoNum=100;
		}else{

			GMGameObject = GameObject.Find("GameManager");
			gameManagerCs = GMGameObject.GetComponent<GameManager>();

			lastCatNum = InGameManager.instance.lastCatNum;
			lastScoreNum = InGameManager.instance.lastScoreNum;
			lastFishNum = InGameManager.instance.lastFishNum;
			lastClearNum = InGameManager.instance.lastClearNum;
			lastSecondsNum = InGameManager.instance.lastSecondsNum;

			//魚の取得数を更新
			AddFish();
 
			//取得したばかりのねこを取得
			NekoData frontNekoData = NekoDataManager.instance.GetNekoData(PlayerDataManager.instance.neko);
			resultMyNeko.sprite = frontNekoData.GetGatyaImage();
			
			//ハイスコアの処理
			bestNekoNum = SaveData.instance.LoadInt("HighScoreNekoKey");
			// The best score is stored as a string so it can hold a long; an empty or missing
			// value counts as 0.
			string bestScoreText = SaveData.instance.LoadString("HighScoreKey");
			if(string.IsNullOrEmpty(bestScoreText)){
				bestScore = 0;
			}else{
				bestScore = long.Parse(bestScoreText);
			}
			bestPlayTime = SaveData.instance.LoadInt("HighScrePlayTimeKey");

			//今回の食べた猫の数がベストよりも上だったら置き換える
			if(bestNekoNum < lastCatNum){
				SaveData.instance.Set("HighScoreNekoKey", lastCatNum);
				newScore.SetActive(true);
			}
			
			//今回のスコアがベストスコアよりも上だったら置き換える
			if (lastScoreNum > bestScore){ // ベストスコアの最大表示以上だったら
				// Scores of 10,000,000 or more are saved as 9,999,999. For example, 12,345,678
				// stores 9999999, and a later run of that size again compares higher and saves
				// again.
				if (lastScoreNum >= 10000000){
					bestScore = 9999999;
				}else {
					bestScore = lastScoreNum;	// スコープのためこちらも更新しておく
				}
				SaveData.instance.Set("HighScoreKey",bestScore.ToString());
			}
			
			//時間比較
			if(lastSecondsNum > bestPlayTime){
				// Play time is capped the same way, so 1000 seconds or more is saved as 999.
				if(lastSecondsNum >= 1000){
					bestPlayTime = 999;
				}else {
					bestPlayTime = lastSecondsNum;	// スコープのためこちらも更新しておく
				}
				SaveData.instance.Set("HighScrePlayTimeKey",bestPlayTime);
			}
			
			//総ねこ数
			allGetNekoNum = SaveData.instance.LoadInt("HighScoreTotalNekoKey");
			allGetNekoNum += lastCatNum;
			// The running total of cats is capped at 99,999,999, so it never uses more than eight
			// digits.
			if(allGetNekoNum>= 100000000){
				allGetNekoNum = 99999999;  
			}
			SaveData.instance.Set("HighScoreTotalNekoKey", allGetNekoNum);
		}
		
		// NumberImage is looked up in both modes because test mode also draws digits.
		numberImage = GameObject.FindObjectOfType<NumberImage>();

		// 最高ねこ数の表示
		int digitNum = 1;
		// digitNum goes 1, 10, 100… as i rises, so array element i is drawn with place value 10^i;
		// a best above 999 leaves these sprites untouched.
		for(int i = 0; i < resultBestNekoNum.Length; i++){
			if(bestNekoNum <= RESULT_BESTCAT_MAX){
				numberImage.NumberImageUpadte(bestNekoNum, digitNum, resultBestNekoNum, i);
			}
			digitNum *= 10;
		}

		// 広告を表示させるか
		if(AdfurikunManager.instance.InGameplay() != 0){ // 遊び終わるまで広告を終了させない
			movieflag = false;
		}else if(lastFishNum != 0){
			movieflag = true;
		}else{ // 魚が獲得できない場合はそのままステージ選択に戻る
			movieflag = false;
			AdfurikunManager.instance.PlayInGame -- ;
		}
		
		// The loop yields before its first ResultUpdate, so stages start on the frame after Start.
		StartCoroutine(loop());
	}

	private IEnumerator loop()
	{
		while (true)
		{
			yield return null;
			ResultUpdate();
		}
	}

	void ResultUpdate () {
		// Exactly one stage runs per frame. A stage changes resultState only when it finishes or
		// is skipped, so the next stage begins on the following frame.
		switch (resultState) {
		case ResultState.RESULTSTATE_CAT:
			ResultCatNum();
			break;
		case ResultState.RESULTSTATE_SCORE:
			ResultScoreNum();
			break;
		case ResultState.RESULTSTATE_FISH:
			ResultFishNum();
			break;
		case ResultState.RESULTSTATE_CLEAR:
			ResultClearNum();
			break;
		case ResultState.RESULTSTATE_SECONDS:
			ResultSecondsNum();
			break;
		case ResultState.RESULTSTATE_GETTITLE:
			ResultTitleSet();
			break;
		default:
			break;
		}		
	}
	public void AddFish(){
		PlayerDataManager.instance.AddFish(lastFishNum);
	}
	
	public int GetFishNum(){
		return lastFishNum;
	}

	//ねこ数
	void ResultCatNum () {
		// The count rises by one per frame but never past cameraCatNum. For example, with
		// lastCatNum 12 and cameraCatNum 5 the display holds at 5 until cameraCatNum grows.
		if(moveCatNum < lastCatNum){
			if(moveCatNum < cameraCatNum){
				moveCatNum += COUNT_UP_NUM_1;
			}

			// Skipping sets the final value, draws it below, and jumps past the remaining stages;
			// ResultTitleSet then redraws all five numbers.
			if (skipFlag) {
				moveCatNum = lastCatNum;
				resultState = ResultState.RESULTSTATE_GETTITLE; 
			}

			int digitNum = 1;
			for(int cN = 0; cN < resultCatNumber.Length; cN++){
				if(moveCatNum <= RESULT_CAT_MAX){
					numberImage.NumberImageUpadte(moveCatNum, digitNum, resultCatNumber, cN);
				}
				digitNum *= 10;
			}
		}else{
			// With lastCatNum 0 no count-up happens and only the pause runs before the score
			// stage.
			moveCatNum = lastCatNum;
			
			time -= Time.deltaTime;
			if(time <= 0){
				time=modeMoveTime;		   
				resultState = ResultState.RESULTSTATE_SCORE ; 
			}
		}
	}
	
	//スコア
	void ResultScoreNum () {
		// Example: a final score of 250,000 gains 2,501 per frame and is reached on frame 100,
		// while a score under 100 gains 1 per frame.
		if(moveScoreNum < lastScoreNum){			
			// The score rises by one plus a hundredth of the final score per frame, stopping at the
			// final score, so even a large score is counted up in about 100 frames.
			moveScoreNum = System.Math.Min(moveScoreNum + COUNT_UP_NUM_1 + lastScoreNum / 100, lastScoreNum);
			
			if (skipFlag) {
				moveScoreNum = lastScoreNum;
				resultState = ResultState.RESULTSTATE_GETTITLE; 
			}

			int digitNum = 1;
			for(int sN = 0; sN < resultScoreNumber.Length; sN++){
				if(moveScoreNum <= RESULT_SCORE_MAX) {
					numberImage.NumberImageUpadte(moveScoreNum, digitNum, resultScoreNumber, sN);
				}
				digitNum *= 10;
			}
		}else{
			moveScoreNum = lastScoreNum; 
			time -= Time.deltaTime;
			if(time <= 0){
				time=modeMoveTime;
				resultState = ResultState.RESULTSTATE_FISH ; 
			}
		}
	}
	
	//魚
	void ResultFishNum () {
		// Fish, clears and seconds each rise by exactly one per frame, so 100 fish take 100 frames
		// before the pause.
		if(moveFishNum < lastFishNum){
			moveFishNum += COUNT_UP_NUM_1;

			if (skipFlag) {
				moveFishNum = lastFishNum;
				resultState = ResultState.RESULTSTATE_GETTITLE; 
			}

			int digitNum = 1;
			for(int fN = 0; fN < resultFishNumber.Length; fN++){
				if(moveFishNum <= RESULT_FISH_MAX){
					numberImage.NumberImageUpadte(moveFishNum, digitNum, resultFishNumber, fN);
				}
				digitNum *= 10;
			}
		}else{
			moveFishNum = lastFishNum;
			time -= Time.deltaTime;
			if(time <= 0){
				time=modeMoveTime;
				resultState = ResultState.RESULTSTATE_CLEAR ; 
			}
		}
	}
	
	//クリア数
	void ResultClearNum () {
		if(moveClearNum < lastClearNum){
			moveClearNum += COUNT_UP_NUM_1;
			
			if (skipFlag) {
				moveClearNum = lastClearNum;
				resultState = ResultState.RESULTSTATE_GETTITLE; 
			}

			int digitNum = 1;
			for(int cN = 0; cN < resultClearNumber.Length; cN++){
				if(moveClearNum <= RESULT_CLEAR_MAX){
					numberImage.NumberImageUpadte(moveClearNum, digitNum, resultClearNumber, cN);
				}
				digitNum *= 10;
			}
		}else{
			moveClearNum = lastClearNum;
			time -= Time.deltaTime;
			if(time <= 0){
				time=modeMoveTime;
				resultState = ResultState.RESULTSTATE_SECONDS ; 
			}
		}
	}
	
	//ゲーム時間
	void ResultSecondsNum () {
		
		// This is the last count-up stage; when its pause ends, control passes to the title stage.
		if(moveSecondsNum < lastSecondsNum){
			moveSecondsNum += COUNT_UP_NUM_1;

			if (skipFlag) {
				moveSecondsNum = lastSecondsNum;
				resultState = ResultState.RESULTSTATE_GETTITLE; 
			}

			int digitNum = 1;
			for(int sN = 0; sN < resultSecondsNumber.Length; sN++){
				if(moveSecondsNum <= RESULT_SECONDS_MAX){
					numberImage.NumberImageUpadte(moveSecondsNum, digitNum, resultSecondsNumber, sN);
				}
				digitNum *= 10;
			}
		}else{
			moveSecondsNum = lastSecondsNum;
			time -= Time.deltaTime;
			if(time <= 0){
				time=modeMoveTime;		   
				resultState = ResultState.RESULTSTATE_GETTITLE ; 
			}
		}
	}
	
	//ゲームオーバー_称号
	void ResultTitleSet () {
		
		// A skip from any stage leaves the later numbers undrawn, so all five are drawn here at
		// their final values. Clearing skipFlag limits this to one frame.
		if (skipFlag) {
			moveCatNum = lastCatNum;
			moveScoreNum = lastScoreNum;
			moveFishNum = lastFishNum;
			moveClearNum = lastClearNum;
			moveSecondsNum = lastSecondsNum;

			int digitNum = 1;
			for(int cN = 0; cN < resultCatNumber.Length; cN++){
				if(moveCatNum <= RESULT_CAT_MAX){
					numberImage.NumberImageUpadte(moveCatNum, digitNum, resultCatNumber, cN);
				}
				digitNum *= 10;
			}
			digitNum = 1;
			for(int sN = 0; sN < resultScoreNumber.Length; sN++){
				if(moveScoreNum <= RESULT_SCORE_MAX) {
					numberImage.NumberImageUpadte(moveScoreNum, digitNum, resultScoreNumber, sN);
				}
				digitNum *= 10;
			}
			digitNum = 1;
			for(int fN = 0; fN < resultFishNumber.Length; fN++){
				if(moveFishNum <= RESULT_FISH_MAX){
					numberImage.NumberImageUpadte(moveFishNum, digitNum, resultFishNumber, fN);
				}
				digitNum *= 10;
			}
			digitNum = 1;
			for(int cN = 0; cN < resultClearNumber.Length; cN++){
				if(moveClearNum <= RESULT_CLEAR_MAX){
					numberImage.NumberImageUpadte(moveClearNum, digitNum, resultClearNumber, cN);
				}
				digitNum *= 10;
			}
			
			digitNum = 1;
			for(int sN = 0; sN < resultSecondsNumber.Length; sN++){
				if(moveSecondsNum <= RESULT_SECONDS_MAX){
					numberImage.NumberImageUpadte(moveSecondsNum, digitNum, resultSecondsNumber, sN);
				}
				digitNum *= 10;
			}
			
			skipFlag = false;
		}
		
		// There is one title per 5 cats, capped at index 49. For example, 37 cats gives 7 and 260
		// cats gives 49, so resultTitleImage needs an entry for every index reached.
		int rankCount = lastCatNum/5;//取得猫数で、獲得称号が交換(今は小数点は切り捨て)
		if(rankCount > (int)RESULTTITLE.RESULTTITLE_MAX-1){ // 最高ランクを出力
			rankCount = (int)RESULTTITLE.RESULTTITLE_MAX-1;   
		}

		// This stage never hands over, so the load, the sprite assignment and the scale step
		// repeat every frame; the rank is written only when it beats the stored one.
		int tmpSaveRank = SaveData.instance.LoadInt("HighScoreRankKey");
		if(tmpSaveRank < rankCount){
			SaveData.instance.Set("HighScoreRankKey",rankCount);
		}
			
		resultTitle.SetActive(true);
		resultTitle.GetComponent<UnityEngine.UI.Image>().sprite = resultTitleImage[rankCount];
		
		// The title shrinks by 0.05 per frame from its starting scale. For example, starting at
		// 1.5 it takes about 10 frames, then it snaps to 1 and EndFlag is set.
		float scaleTitle = resultTitle.transform.localScale.x;
		if (scaleTitle >1) {
			scaleTitle -= 0.05f;
			resultTitle.transform.localScale = new Vector3 (scaleTitle, scaleTitle, 1.0f);
		} else if (scaleTitle <= 1) {
			resultTitle.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
			EndFlag=true;
		}
		
	}

	public void ActiveDigit(long num, int digitNum, int i, bool branch){
		long tmp = num;
		tmp /= digitNum;
		if(tmp!= 0){
		}
	}  

	/// <summary>
	/// The ResultMovie panel is created at the origin through panelMaker.
	/// </summary>
	public void ResultMoviePanelCreate(){
		panelMaker.CreatePanel(ResultMovie,Vector2.zero);
	}
}
