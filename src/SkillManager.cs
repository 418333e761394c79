/*
 * Adds up skill strengths from the leader cat, ready items and active sub skills into fields,
 * which other managers read through getters. Sub skills depend on a count: AddSubSkillData and
 * DecreaseSubSkillData track how many copies of each cat are held, and DecisionSubSkill turns a
 * cat's sub skill on at RequiredNum copies and off below it. NowSubSkillDic holds the active cat
 * for each sub skill. UsedSubSkillDic records every cat ever activated, which blocks further
 * counting and reactivation. Some sub skills also call into NekoFactory, InGameManager or
 * NekoMotion when they start.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// スキルマネージャ
/// リーダースキルはフィーバーかリザルトの終了時に発動
/// サブスキルはそれぞれの条件を満たしたときに発動
/// </summary>
public class SkillManager : MonoBehaviour {

	// サブスキル発動に必要な数
	private int RequiredNum = 5;
	/// <summary>
	/// Divisor for percent-style values: a stored 20 is read as 20/100 + 1 = 1.2.
	/// </summary>
	private readonly int multi = 100;

	//***リーダースキル装着時***
	private static SkillManager _instance = null; 
	/// <summary>
	/// Each value field is a running sum: SetLeaderSkill, SetItemSkill and SetSubSkill add to it
	/// and DeleteSubSkill subtracts, so applying the same source twice counts it twice.
	/// </summary>
	private float timeUpValue;
	private float timeAddValue;
	private float gaugeDecreaseValue;
	private float gaugeMaxDownValue;
	private float gaugeUpValue;
	private float guardNumValue;
	private float guardProbabilityValue;
	private float scoreUpValue;
	private float matatabiValue;
	private float dashSpeedUpValue;
	private float speedUpValue;
	private float fishUpValue;
	private float staminaUpValue;
	private float charismaUpValue;
	private float nekodamariValue;
	private float obstacleDecreaseValue;
	private float stopTimeValue;
	private float staminaUnlimitedValue;
	private float maxDashValue;

	public static SkillManager instance{
		get{ return _instance; }
	}

	//***フィーバーマネージャー依存値***
	//タイムアップ（フィーバー時間アップ）
	public float TimeUPValue{
		get{ return timeUpValue; }
	}
	//秒数増加（フィーバー時間を延長させる）
	public float TimeAddValue{
		get{ return timeAddValue; }
	}
	//ゲージ消費ダウン（フィーバー時間に消費するゲージを減らす）
	public float GaugeDecreaseValue{
		get{ return gaugeDecreaseValue; }
	}
	//ゲージMAXダウン（フィーバーゲージの最大値を下げる[有能]）
	public float GaugeMaxDownValue{
		get{ return gaugeMaxDownValue; }
	}
	//ゲージ増加（フィーバーゲージを溜めるスピードを上げる）
	public float GaugeUpValue{
		// With no gauge skill this returns 1.0, and a sub skill value of 30 gives 1.3.
		get{ return gaugeUpValue/multi + 1.0f; }
	}
	//ガード数（整数値、ぶつかる回数をガード数回まで無効化する）
	public int GuardNumValue{
		// Stored as a float and truncated by the cast, so 2.9 reads as 2. The setter lets other
		// code overwrite the count directly.
		get{ return (int)guardNumValue; }
		set{ guardNumValue = value; }
	}
	//ガード発動率（フィーバー中の障害物を確率で無効化する）
	public float GuardProbabilityValue{
		get{ return guardProbabilityValue; }
	}
	//スコアアップ（スコアを増やす）
	public float ScoreUpValue{
		get{ return scoreUpValue/multi + 1.0f; }
	}
	//またたび（フィーバー中出会ったねこの個数を増やす）
	public int MatatabiValue{
		get{ return (int)matatabiValue; }
	}
	//突進力アップ（フィーバー中の突進力を増やす）
	public float DashSpeedUpValue{
		get{ return dashSpeedUpValue/multi + 1.0f; }
	}
	//スピードアップ（フィーバー中の猫の動きを速くする）
	public float SpeedUpValue{
		get{ return speedUpValue/multi + 1.0f; }
	}
	//魚増加（フィーバー中の魚の得点を上げる）
	public int FishUpvValue{
		get{ return (int)fishUpValue; }
	}
	//スタミナアップ（乗りこべす時のスタミナ消費量を減らす）
	public float StaminaUpValue{
		get{ return staminaUpValue/multi + 1.0f; }
	}

	//***ゲームマネージャー依存値***
	//カリスマアップ（リザルト時に入手できるねこの数を増やす）
	public float CharismaUpValue{
		get{ return charismaUpValue/multi + 1.0f; }
	}
	//ねこだまり（リザルト時に仲間に入るねこの数を増やす）
	public int NekodamariValue{
		get{ return (int)nekodamariValue; }
	}
	//障害物減少（プレイ中の障害物を減らす）
	public float ObstacleDecreaseValue{
		get{ return obstacleDecreaseValue; }
	}
	//止まる（一定秒数ねこが停止する[有能]）
	public float  StopTimeValue{
		get{ return stopTimeValue; }
	}
	//スタミナ無限化（スタミナの消費量をゼロにする）
	public float StaminaUnlimitedValue{
		get{ return staminaUnlimitedValue; }
	}

	//フルパワーアップ（どげこべす時の突進力を上げる）
	public float MaxDashValue{
		get{ return maxDashValue; }
	}

	/// <summary>
	/// Copies held per cat id. DecisionSubSkill removes entries that reach zero or below, or that
	/// fall below RequiredNum while active.
	/// </summary>
	private Dictionary<NekoData.NekoId,int> SubSkillDat;
	/// <summary>
	/// Cats whose sub skill is applied right now, kept to one cat per sub skill by
	/// DecisionSubSkill.
	/// </summary>
	private Dictionary<NekoData.NekoId ,NEKOSKILL.NEKO_SUB_SKILL> NowSubSkillDic;
	/// <summary>
	/// Cats whose sub skill has been applied at least once. Nothing here removes them, so
	/// AddSubSkillData ignores such a cat and it cannot activate again.
	/// </summary>
	private Dictionary<NekoData.NekoId, NEKOSKILL.NEKO_SUB_SKILL> UsedSubSkillDic;
	private NekoFactory nekoFactory;

	/// <summary>
	/// When false, AddSubSkillData and DecreaseSubSkillData do nothing.
	/// </summary>
	private bool on = true;

	// Use this for initialization
	void Awake () {
		// Only the first instance creates the dictionaries and finds NekoFactory; later copies
		// destroy themselves.
		if (_instance == null) {
			_instance = this;
 			SubSkillDat = new Dictionary<NekoData.NekoId, int>();
 			NowSubSkillDic =  new Dictionary<NekoData.NekoId, NEKOSKILL.NEKO_SUB_SKILL>();
			UsedSubSkillDic =  new Dictionary<NekoData.NekoId, NEKOSKILL.NEKO_SUB_SKILL>();
			// GameObject.Find returns null when no object has this name, so a NekoFactory object
			// must already be in the scene.
			nekoFactory = GameObject.Find ( "NekoFactory" ).GetComponent<NekoFactory>();
		}else{
			Destroy (gameObject);
		}
	}
	/// <summary>
	/// Adds the leader cat's MainSkillValue to the one field that matches its leader skill. A skill
	/// without a case changes nothing.
	/// </summary>
	public void SetLeaderSkill( NekoSkill dat){
		NEKOSKILL.NEKO_MAIN_SKILL skill = dat.LeaderSkill;

		switch(skill){
		case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_TIME_UP:
			timeUpValue += dat.MainSkillValue;
			break;
		case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_TIME_ADD:
			timeAddValue += dat.MainSkillValue;
			break;
		case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_GAUGE_DECREASE:
			gaugeDecreaseValue += dat.MainSkillValue;
			break;
		case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_GUARD_NUM:
			guardNumValue += dat.MainSkillValue;
			break;
		case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_GURD_PROBABILITY:
			guardProbabilityValue += dat.MainSkillValue; 
			break;
		case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_SCORE_UP:
			scoreUpValue += dat.MainSkillValue;
			break;
		case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_MATATABI:
			matatabiValue += dat.MainSkillValue;	
			break;
		case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_DASH_SPEED_UP:
			dashSpeedUpValue += dat.MainSkillValue;
			break;
		case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_FISH_UP:
			fishUpValue += dat.MainSkillValue;	
			break;
		case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_NEKODAMARI:
			nekodamariValue += dat.MainSkillValue;	
			break;
		case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_OBSTACLE_DECREASE:
			obstacleDecreaseValue += dat.MainSkillValue;
			// Obstacle decrease also acts at once, clearing obstacles from the map through
			// MapAssistant.
			MapAssistant mapAssistant = GameObject.Find ("MapAssistant").GetComponent<MapAssistant> ();
			mapAssistant.DeleteObstacleInMap ();
			break;
		case NEKOSKILL.NEKO_MAIN_SKILL.SKILL_GAUGE_MAXDOWN:
			gaugeMaxDownValue += dat.MainSkillValue;
			break;
		}
	}

	/// <summary>
	/// Adds the readyButtomDic value of each selected ready item to its field. An item listed twice
	/// is added twice, and a listed item with no dictionary entry makes the lookup throw.
	/// </summary>
	public void SetItemSkill(){
		for (int i = 0; i < PlayerDataManager.instance.readyButtomList.Count; i++) {
			READYBUTTOM.ITEMID itemID = PlayerDataManager.instance.readyButtomList [i];
			var value = PlayerDataManager.instance.readyButtomDic [itemID];
			switch(itemID){
			case READYBUTTOM.ITEMID.SPEED_UP:
				speedUpValue += value;
				break;
			case READYBUTTOM.ITEMID.STAMINA_UP:
				staminaUpValue += value;
				break;
			case READYBUTTOM.ITEMID.CHARISMA_UP:
				charismaUpValue += value;
				break;
			case READYBUTTOM.ITEMID.FISH_UP:
				fishUpValue += value;
				break;
			case READYBUTTOM.ITEMID.GURD_UP:
				guardNumValue += value;
				break;
			case READYBUTTOM.ITEMID.MATATABI_UP:
				matatabiValue += value;
				break;
			case READYBUTTOM.ITEMID.TIME_UP:
				timeUpValue += value;
				break;
			}
		}
	}

	/// <summary>
	/// Applies one cat's sub skill. Most kinds add SubSkillValue, but stop time, unlimited stamina
	/// and max dash overwrite their field, so a second cat of those kinds replaces the value
	/// instead of adding to it.
	/// </summary>
	public void SetSubSkill(NekoSkill dat){
		NEKOSKILL.NEKO_SUB_SKILL skill = dat.SubSkill;

		switch (skill) {
		case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_SPEED_UP:
			speedUpValue += dat.SubSkillValue;
			break;
		case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_STAMINA_UP:
			staminaUpValue += dat.SubSkillValue;
			break;
		case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_CHARISMA_UP:
			charismaUpValue += dat.SubSkillValue;
			break;
		case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_DASH_SPEED_UP:
			dashSpeedUpValue += dat.SubSkillValue;
			break;
		case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_SCORE_UP:
			scoreUpValue += dat.SubSkillValue;
			break;
		case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_GURD_PROBABILITY:
			guardProbabilityValue += dat.SubSkillValue;
			break;
		case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_NEKODAMARI:
			nekodamariValue += dat.SubSkillValue;	
			break;
		case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_FISHNEKO:
			fishUpValue += dat.SubSkillValue;
			break;
		case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_STOP_TIME:
			stopTimeValue = dat.SubSkillValue ;
			break;
		case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_MATATABI:
			matatabiValue += dat.SubSkillValue;
			break;
		case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_SUTAMINA_UNLIMITED:
			staminaUnlimitedValue = dat.SubSkillValue;
			break;
		case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_GAUGE_UP:
			gaugeUpValue += dat.SubSkillValue;	
			break;
		case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_GAUGE_MAXDOWN:
			gaugeMaxDownValue += dat.SubSkillValue;
			break;
		case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_MAX_DASH_SPEED_UP:
			maxDashValue = dat.SubSkillValue;
			break;
		}
	}

	/// <summary>
	/// Reverses SetSubSkill: it subtracts what was added and resets the three overwritten kinds to
	/// 0. It must get the NekoSkill of the same cat that was applied, or the sums drift.
	/// </summary>
	public void DeleteSubSkill(NekoSkill dat){
		NEKOSKILL.NEKO_SUB_SKILL skill = dat.SubSkill;

		switch (skill) {
		case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_SPEED_UP:
			speedUpValue -= dat.SubSkillValue;
			break;
		case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_STAMINA_UP:
			staminaUpValue -= dat.SubSkillValue;
			break;
		case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_CHARISMA_UP:
			charismaUpValue -= dat.SubSkillValue;
			break;
		case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_DASH_SPEED_UP:
			dashSpeedUpValue -= dat.SubSkillValue;
			break;
		case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_SCORE_UP:
			scoreUpValue -= dat.SubSkillValue;
			break;
		case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_GURD_PROBABILITY:
			guardProbabilityValue -= dat.SubSkillValue;
			break;
		case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_NEKODAMARI:
			nekodamariValue -= dat.SubSkillValue;	
			break;
		case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_FISHNEKO:
			fishUpValue -= dat.SubSkillValue;
			break;
		case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_STOP_TIME:
			stopTimeValue = 0.0f ;
			break;
		case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_MATATABI:
			matatabiValue -= dat.SubSkillValue;
			break;
		case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_SUTAMINA_UNLIMITED:
			staminaUnlimitedValue = 0.0f;
			break;
		case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_GAUGE_UP:
			gaugeUpValue -= dat.SubSkillValue;	
			break;
		case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_GAUGE_MAXDOWN:
			gaugeMaxDownValue -= dat.SubSkillValue;
			break;
		case NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_MAX_DASH_SPEED_UP:
			maxDashValue = 0.0f;
			break;
		}
	}

	/// <summary>
	/// Applies changes from the copy counts. Call it after counts change, because Add and Decrease
	/// only update numbers.
	/// </summary>
	public void DecisionSubSkill(){
		if (SubSkillDat.Count <= 0)
			return;
		// Keys are copied because SubSkillDat entries are removed inside the loop.
		List<NekoData.NekoId> keys = new List<NekoData.NekoId> (SubSkillDat.Keys);

		foreach(NekoData.NekoId nekoId in keys){
			int num = SubSkillDat[nekoId];

			// For example, a cat collected five times reaches a RequiredNum of 5 and is considered
			// here, while a cat at four is not.
			if (num >= RequiredNum) {
				NekoSkill skillDat = GetNekoSkill( nekoId );
				// A cat applied once before is skipped, even if its count is still high.
				if (!UsedSubSkillDic.ContainsKey (nekoId)) {

					//同じスキル所持ねこがいるなら強い方のスキルのみ発動する
					if (NowSubSkillDic.ContainsValue (skillDat.SubSkill)) {
						// Copied for the same reason, since the active entry is replaced during
						// the loop.
						List<NekoData.NekoId> nowKeys = new List<NekoData.NekoId> (NowSubSkillDic.Keys);
						foreach (NekoData.NekoId id in nowKeys) {
							NEKOSKILL.NEKO_SUB_SKILL skill = NowSubSkillDic [id];
							if (skill == skillDat.SubSkill) {
								NekoSkill skillData = GetNekoSkill (id);
								// The new cat wins only with a strictly higher value. With an
								// active 10 and a new 15, the 10 is removed and the 15 applied.
								// With a new 10 nothing changes and the new cat is not marked
								// used, so it is checked again on the next call.
								if (skillData.SubSkillValue < skillDat.SubSkillValue){
									DeleteSubSkill (skillData);
									SetSubSkill (skillDat);
									NowSubSkillDic.Remove (id);
									NowSubSkillDic.Add (nekoId, skillDat.SubSkill);
									UsedSubSkillDic.Add (nekoId, skillDat.SubSkill);
									// These start calls run only when a cat's skill becomes
									// active, whether by replacement or by first activation.
									if (skillDat.SubSkill == NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_MATATABI) {
										nekoFactory.SetLotteryTablePlusSkill ();
									}
									if (skillDat.SubSkill == NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_FISHNEKO) {
										nekoFactory.SetFishSetLotteryTablePlusSkill ();
									}
									if (skillDat.SubSkill == NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_STOP_TIME) {
										InGameManager.instance.SetStopTime ();
									}
									if (skillDat.SubSkill == NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_SUTAMINA_UNLIMITED) {
										NekoMotion nekoMotion = GameObject.Find ("PlayerNeko").GetComponent<NekoMotion> ();
										nekoMotion.SetUnlimitedDash ();
									}
									if (skillDat.SubSkill == NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_MAX_DASH_SPEED_UP) {
										NekoMotion nekoMotion = GameObject.Find ("PlayerNeko").GetComponent<NekoMotion> ();
										nekoMotion.SetFullforceDash ();
									}
								}
							}
						}
					} else {
						// No active cat holds this sub skill, so it is applied directly.
						SetSubSkill (skillDat);
						NowSubSkillDic.Add (nekoId, skillDat.SubSkill);
						//取得済みとする
						UsedSubSkillDic.Add (nekoId, skillDat.SubSkill);
						if (skillDat.SubSkill == NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_MATATABI) {
							nekoFactory.SetLotteryTablePlusSkill ();
						}
						if (skillDat.SubSkill == NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_FISHNEKO) {
							nekoFactory.SetFishSetLotteryTablePlusSkill ();
						}
						if (skillDat.SubSkill == NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_STOP_TIME) {
							InGameManager.instance.SetStopTime ();
						}
						if (skillDat.SubSkill == NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_SUTAMINA_UNLIMITED) {
							NekoMotion nekoMotion = GameObject.Find ("PlayerNeko").GetComponent<NekoMotion> ();
							nekoMotion.SetUnlimitedDash ();
						}
						if (skillDat.SubSkill == NEKOSKILL.NEKO_SUB_SKILL.SUBSKILL_MAX_DASH_SPEED_UP) {
							NekoMotion nekoMotion = GameObject.Find ("PlayerNeko").GetComponent<NekoMotion> ();
							nekoMotion.SetFullforceDash ();
						}
					}
				}
			}
			// Falling below RequiredNum turns an active skill off and drops the count entry. The
			// cat stays in UsedSubSkillDic, so it cannot count up again. For example, five copies
			// activate the skill, losing one leaves four, and the next call removes the effect.
			if (num < RequiredNum && NowSubSkillDic.ContainsKey (nekoId)) {
				NekoSkill skillData = GetNekoSkill (nekoId);
				DeleteSubSkill (skillData);
				NowSubSkillDic.Remove (nekoId);
				SubSkillDat.Remove (nekoId);
			}
			// Counts of zero or less are dropped. The key may already be gone, and Remove then
			// just returns false.
			if (num <= 0) {
				SubSkillDat.Remove (nekoId);
			}
		}
	}

	//一個追加
	public void AddSubSkillData(NekoData dat){
		if (!on)
			return;

		//取得済みのスキルは二個目以降無効にする
		if ( UsedSubSkillDic.ContainsKey (dat.nekoId) )
			return;
		// The first copy stores 1, and each later copy adds one.
		if (SubSkillDat.ContainsKey (dat.nekoId)) {
			int num = SubSkillDat [dat.nekoId];
			num++;
			SubSkillDat [dat.nekoId] = num;
		} else {
			SubSkillDat.Add (dat.nekoId, 1);
		}
		
	}
	//一個減らす
	public void DecreaseSubSkillData(NekoData dat){
		if (!on)
			return;

		// Only cats already counted are decremented. A count can reach zero or below until
		// DecisionSubSkill removes it.
		if (SubSkillDat.ContainsKey (dat.nekoId)) {
			int num = SubSkillDat [dat.nekoId];
			num--;
			SubSkillDat [dat.nekoId] = num;
		} 
	}

	/// <summary>
	/// Gets the cat's NekoData from NekoDataManager and reads the NekoSkill on the same object.
	/// </summary>
	public NekoSkill GetNekoSkill(NekoData.NekoId id){
		NekoData nekoData = NekoDataManager.instance.GetNekoData (id);
		return nekoData.GetComponent<NekoSkill> ();
	}

	/// <summary>
	/// Returns the live dictionary, so a caller that changes it changes which skills this manager
	/// treats as active.
	/// </summary>
	public Dictionary<NekoData.NekoId ,NEKOSKILL.NEKO_SUB_SKILL> GetNowSubSkillDictionary()
	{
		return NowSubSkillDic;
	}

	/// <summary>
	/// Turns off every active cat holding the given sub skill by subtracting its value. Those cats
	/// stay in UsedSubSkillDic and do not reactivate.
	/// </summary>
	public void DeleteNowSubSkill(NEKOSKILL.NEKO_SUB_SKILL deleteSkill)
	{
		List<NekoData.NekoId> nowKeys = new List<NekoData.NekoId> (NowSubSkillDic.Keys);
		foreach (NekoData.NekoId id in nowKeys) {
			NEKOSKILL.NEKO_SUB_SKILL skill = NowSubSkillDic [id];
			if (skill == deleteSkill) {
				NekoSkill skillData = GetNekoSkill (id);
				DeleteSubSkill (skillData);
				NowSubSkillDic.Remove (id);
			}
		}
	}
}
