/*
 * Persistent singleton for player-wide state: the selected helper cat and toy, the fish count and
 * the login streak. Init restores them from SaveData with 0 as the default, so a fresh save casts
 * 0 to the first NekoId, ID_NEKO_001. Fish and login changes are written back at once, while
 * SetNeko and SetToy only change memory.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerDataManager : MonoBehaviour {


	private static PlayerDataManager _instance = null;

	public static PlayerDataManager instance {
		get{ return _instance; }
	}
	
	//初期化がすでに行われているかどうかの確認
	private bool isSetUp;
	
	//お助けねこ
	private NekoData.NekoId _neko;
	
	[HideInInspector]
	public NekoData.NekoId neko {
		get { return _neko; }
	}

	//おもちゃ
	private ToyData.ToyID _toy;

	[HideInInspector]
	public ToyData.ToyID toy {
		get{ return _toy; }
	}

	[HideInInspector]
	public Dictionary<READYBUTTOM.ITEMID, float> readyButtomDic =  new Dictionary<READYBUTTOM.ITEMID, float>();

	[HideInInspector]
	public List<READYBUTTOM.ITEMID> readyButtomList = new List<READYBUTTOM.ITEMID>();
	
	//魚　*スコアの代わり
	private int _fishNum;
	
	[HideInInspector]
	public int fishNum {
		get { return _fishNum; }
		set{_fishNum = value;}
	}
	
	//ログボ
	private int _continuousLogin;	//連続ログイン数
	
	public int continuousLogin {
		get { return _continuousLogin; }
		set{ _continuousLogin = value; }
	}
	

	void Awake () {
		
		//既存DataManagerがあるかチェック
		if (instance != null) {
			Destroy(this.gameObject);
			return;
		}
		_instance = this; // 変数に自信を代入
		DontDestroyOnLoad(this.gameObject);
		
		Init ();
	}

	
	/// <summary>
	/// Needs SaveData.instance to exist before this Awake runs.
	/// </summary>
	public void Init(){
		int savedNeko = SaveData.instance.LoadInt ("MainNekoKey", 0, false);
		int savedToy = SaveData.instance.LoadInt ("SelectToyKey", 0, false);
		
		_neko = (NekoData.NekoId)savedNeko;
		_toy = (ToyData.ToyID)savedToy;
		
		continuousLogin = SaveData.instance.LoadInt ("ContinuousLoginNumKey", 0, false);
		fishNum = SaveData.instance.LoadInt ("FishNumKey", 0, false);
	}
	
	
	//魚の数を加算していくメソッド
	public void AddFish(int addValue){
		Debug.Log ("魚は" + addValue + "増やします");
		_fishNum += addValue;
		_fishNum = _fishNum < 0 ? 0: _fishNum;
		SaveData.instance.SaveInt ("FishNumKey", fishNum, false);
	}
	/// <summary>
	/// A subValue larger than the stock clamps to 0, e.g. 3 minus 10 stores 0.
	/// </summary>
	public void SubFish(int subValue){
		Debug.Log ("魚は" + subValue + "減らします");
		_fishNum -= subValue;
		_fishNum = _fishNum < 0 ? 0: _fishNum;
		SaveData.instance.SaveInt ("FishNumKey", fishNum, false);
	}
	
	//指定分の魚があるか確認する
	public bool isFishEnough(int cost){
		
		if (fishNum >= cost) {
			return true;
		}
		
		return false;
	}

	//選択されたNekoIDをセット
	public void SetNeko(NekoData.NekoId id){
		_neko = id;
	}

	public void SetToy(ToyData.ToyID id){
		_toy = id;
	}

	/// <summary>
	/// 0 resets the streak and 1 adds one day; any other value leaves the streak unchanged but
	/// still saves it.
	/// </summary>
	public void ContinuousLoginSum(int num){
		switch (num) {
		case 0:
			//ログインしていない場合(日付が飛んでいる場合)
			continuousLogin = num;
			break;
		case 1:
			//ログインしている(日付が1日過ぎている場合)
			continuousLogin += num;
			break;
		}
		SaveData.instance.SaveInt ("ContinuousLoginNumKey", continuousLogin, false);
	}
}
