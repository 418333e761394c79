/*
 * Persistent singleton that indexes the NekoData, NekoSkill and NekoAnimatorData components of the
 * objects in NekoDataObj by cat id. It also records the released ids in the order the objects
 * appear. Awake creates the dictionaries before SetUp fills them, and SetUp also sets each cat's
 * luckLavelUp from its star rarity.
 */
using UnityEngine;
using System.Collections.Generic;

public class NekoDataManager : MonoBehaviour {
	
	
	private static NekoDataManager _instance = null;
	public static NekoDataManager instance {
		get { return _instance; }
	}
	
	public bool isSetUp;
	
	private Dictionary<NekoData.NekoId, NekoData> dat;
	private Dictionary<NekoData.NekoId, NekoAnimatorData> animeDat;
	//リリースしているネコID
	private List<NekoData.NekoId> nekoIDs;
	
	void Awake () {
		
		// Any later instance destroys its own GameObject, so the first instance and its
		// dictionaries stay in place.
		if (instance != null) {
			Destroy(this.gameObject);
			return;
		}
		_instance = this; // 変数に自信を代入
		DontDestroyOnLoad(this.gameObject);
		
		dat = new Dictionary<NekoData.NekoId, NekoData> ();
		skillDat = new Dictionary<NekoData.NekoId, NekoSkill> ();
		animeDat = new Dictionary<NekoData.NekoId, NekoAnimatorData> ();
		nekoIDs = new List<NekoData.NekoId>();
		SetUp ();
	}
	//初期化
	public void SetUp(){
		if (!isSetUp) {
			// Each object in NekoDataObj needs a NekoData with a unique nekoId, because
			// Dictionary.Add throws on a repeated id. isSetUp stays false if the array is empty.
			for (int i = 0; i < NekoDataObj.Length; i++) {
				
				NekoData nekocs = NekoDataObj [i].GetComponent<NekoData> ();
				NekoSkill skillcs = NekoDataObj [i].GetComponent<NekoSkill> ();
				NekoAnimatorData animatorcs = NekoDataObj [i].GetComponent<NekoAnimatorData> ();
				//何個集めたら、Lvがマックスになるか計算
				LuckMaxConfirm(nekocs);
				dat.Add (nekocs.nekoId, nekocs);
				skillDat.Add (nekocs.nekoId, skillcs);
				animeDat.Add (nekocs.nekoId, animatorcs);
				nekoIDs.Add(nekocs.nekoId);
				isSetUp = true;
			}
		}
	}
	//登録されているねこのリストを返す
	public Dictionary<NekoData.NekoId,NekoData> GetNekoDataList(){
		return dat;
	}
	
	//引数で指定したdatを返す
	public NekoData GetNekoData(NekoData.NekoId id){
		// The indexer throws KeyNotFoundException for an unreleased id; IsReleaseNeko can check
		// the id first.
		return dat [id];
	}
	public NekoSkill GetNekoSkill(NekoData.NekoId id){
		return skillDat [id];
	}
	public NekoAnimatorData GetNekoAnimeData (NekoData.NekoId id){
		return animeDat [id];
	}
	
	//リリースしているネコIDを返す
	public List<NekoData.NekoId> GetNekoIDs(){
		return nekoIDs;
	}
	
	//リリースの確認
	public bool IsReleaseNeko(NekoData.NekoId nekoId)
	{
		return dat.ContainsKey(nekoId);
	}
	
	//各レアリティごとにレベルアップ回数を決めます
	private void LuckMaxConfirm(NekoData data){
		// Only cats with APPEARANCE_INGAME get rarity-based values, from 1000 at one star down to
		// 100 at five. A rarity outside the five cases leaves the value unchanged, and any other
		// appearance gets 1.
		if (Neko_enum.APPEARANCE.APPEARANCE_INGAME == data.nekoAppearance) {
			switch (data.RarityStarNum) {
			case NPlaything.RARITY.RARITY_ONE:
				data.luckLavelUp = 1000;
				break;
			case NPlaything.RARITY.RARITY_TWO:
				data.luckLavelUp = 600;
				break;
			case NPlaything.RARITY.RARITY_THREE:
				data.luckLavelUp = 400;
				break;
			case NPlaything.RARITY.RARITY_FOUR:
				data.luckLavelUp = 200;
				break;
			case NPlaything.RARITY.RARITY_FIVE:
				data.luckLavelUp = 100;
				break;
			}
		} else {
			data.luckLavelUp = 1;
		}
	}
	
	
	//ネコのデータ(オブジェクトから)
	[SerializeField]
	public GameObject[] NekoDataObj;
	//NekoSkillのリスト(取得しています)
	private Dictionary<NekoData.NekoId, NekoSkill> skillDat;
	
}
