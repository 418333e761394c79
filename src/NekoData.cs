/*
 * Holds one cat's definition as set in the Unity inspector: id, kind, state, personality, colors,
 * rarity, base stats, level-up tables, sprites and skill. It also holds a count and a take point
 * that are loaded from saves. On Awake it builds two save keys from the cat's numeric id and loads
 * both counters through SaveData. The stat getters turn the affection value natsuki into a level
 * index over the level-up arrays and add the matching bonus to the base stat. The three
 * Set...NekoData methods copy chosen fields from one NekoData to another to configure stray,
 * helper and main cats.
 */
using UnityEngine;
using UnityEngine.UI;

public class NekoData : MonoBehaviour {
	
	
	/// <summary>
	/// Loaded in Awake from the save slot named by retentionKey; the setter only changes memory,
	/// and nothing in this class writes it back.
	/// </summary>
	protected int count;
	/// <summary>
	/// Loaded in Awake from the takeKey save slot, defaulting to 0 when nothing is saved.
	/// </summary>
	protected int takepoint;

	//猫ID
	public enum NekoId{
		//日常
		ID_NEKO_001, ID_NEKO_002, ID_NEKO_003, ID_NEKO_004, ID_NEKO_005, ID_NEKO_006, ID_NEKO_007, ID_NEKO_008, ID_NEKO_009, ID_NEKO_010,
		ID_NEKO_011, ID_NEKO_012, ID_NEKO_013, ID_NEKO_014, ID_NEKO_015, ID_NEKO_016, ID_NEKO_017, ID_NEKO_018, ID_NEKO_019, ID_NEKO_020,
		ID_NEKO_021, ID_NEKO_022, ID_NEKO_023, ID_NEKO_024, ID_NEKO_025, ID_NEKO_026, ID_NEKO_027, ID_NEKO_028, ID_NEKO_029, ID_NEKO_030,
		ID_NEKO_031, ID_NEKO_032, ID_NEKO_033, ID_NEKO_034, ID_NEKO_035, ID_NEKO_036, ID_NEKO_037, ID_NEKO_038, ID_NEKO_039, ID_NEKO_040,
		ID_NEKO_041, ID_NEKO_042, ID_NEKO_043, ID_NEKO_044, ID_NEKO_045, ID_NEKO_046, ID_NEKO_047, ID_NEKO_048, ID_NEKO_049, ID_NEKO_050,
		ID_NEKO_051, ID_NEKO_052, ID_NEKO_053, ID_NEKO_054, ID_NEKO_055, ID_NEKO_056, ID_NEKO_057, ID_NEKO_058, ID_NEKO_059, ID_NEKO_060,
		//念
		ID_NEKO_061, ID_NEKO_062, ID_NEKO_063, ID_NEKO_064, ID_NEKO_065, ID_NEKO_066, ID_NEKO_067, ID_NEKO_068, ID_NEKO_069, ID_NEKO_070, 
		ID_NEKO_071, ID_NEKO_072, ID_NEKO_073, ID_NEKO_074, ID_NEKO_075, ID_NEKO_076, ID_NEKO_077, ID_NEKO_078, ID_NEKO_079, ID_NEKO_080, 
		ID_NEKO_081, ID_NEKO_082, ID_NEKO_083, ID_NEKO_084, ID_NEKO_085, ID_NEKO_086, ID_NEKO_087, ID_NEKO_088, ID_NEKO_089, ID_NEKO_090, 
		ID_NEKO_091, ID_NEKO_092, ID_NEKO_093, ID_NEKO_094, ID_NEKO_095, ID_NEKO_096, ID_NEKO_097, ID_NEKO_098, ID_NEKO_099, ID_NEKO_100, 
		//未公開
		ID_NEKO_101, ID_NEKO_102,ID_NEKO_103,ID_NEKO_104,ID_NEKO_105,
		ID_NEKO_106,ID_NEKO_107,ID_NEKO_108, ID_NEKO_109, ID_NEKO_110,
		
		//総数
		ID_ALL,
		
	}
	/// <summary>
	/// Serialized id; its integer value feeds the save keys built in Awake, and NekoDataManager
	/// uses it as the dictionary key for this cat.
	/// </summary>
	[SerializeField]
	private NekoId _nekoId;
	public int Count{ 
		get{ 
			return count;
		}
		set{
			count =  value;
		}
	}
	public int TakePoint{
		get{ 
			return takepoint;
		}
		set{ 
			takepoint = value;
		}
	}
	public NekoId nekoId{
		get{ 
			return _nekoId;
		}
		set{ 
			_nekoId = value;
		}
	}
	
	//猫名前
	[SerializeField]
	private string _nekoName;
	public string nekoName{
		get{ 
			return _nekoName;
		}
		set{ 
			_nekoName = value;
		}
	}
	

	

	/// <summary>
	/// Built once in Awake from the id, so it reflects the id at Awake time and is not rebuilt if
	/// nekoId is assigned later.
	/// </summary>
	[HideInInspector]
	protected string retentionKey;
	public virtual string RetentionKey{
		get{
			return retentionKey;
		}
	}
	
	[HideInInspector]
	protected string takeKey;
	public virtual string TakeKey{
		get{
			return takeKey;
		}
	}
	
	//猫種別
	public enum NekoKind{
		NEKOKIND_PLAYER,//プレイヤー猫
		NEKOKIND_FOLLOWING,//随行猫
		NEKOKIND_STRAY,//迷子猫
		NEKOKIND_MAINSTAY,//メイン猫
		NEKOKIND_ALL,
		
	};
	[SerializeField]
	private NekoKind _nekoKind;
	public NekoKind nekoKind{
		get{ 
			return _nekoKind;
		}
		set{ 
			_nekoKind = value;
		}
	}
	
	//猫状態
	public enum NekoState{
		NEKOSTATE_SLEEP,//寝る
		NEKOSTATE_CIRCLING,//周回
		NEKOSTATE_GETAWAY,//逃げる
		NEKOSTATE_PLUNGING,//飛び込む
		NEKOSTATE_MAINCIRING,//メイン猫の動き
		/// <summary>
		/// NEKOSTATE_MOVING and NEKOSTATE_LIEBACK are declared after NEKOSTATE_ALL, so their
		/// integer values are larger than NEKOSTATE_ALL's.
		/// </summary>
		NEKOSTATE_ALL,
		NEKOSTATE_MOVING,
		NEKOSTATE_LIEBACK,
		
	};
	[SerializeField]
	private NekoState _nekoState;
	public NekoState nekoState{
		get{ 
			return _nekoState;
		}
		set{ 
			_nekoState = value;
		}
	}
	
	
	//ネコの性格
	public enum NekoPersonality{
		
		NEKOPERSONALITY_Natural,//普通の猫
		NEKOPERSONALITY_LaidBack,//マイペースな猫
		NEKOPERSONALITY_Chatter,//おしゃべりな猫
		NEKOPERSONALITY_HardWorker,//頑張り屋な猫
		NEKOPERSONALITY_Impatient,//せっかちな猫
		NEKOPERSONALITY_Naughty,//やんちゃな猫
		NEKOPERSONALITY_ALL,
		
	};
	[SerializeField]
	private NekoPersonality _nekoPersonality;
	public NekoPersonality nekoPersonality{
		get{ 
			return _nekoPersonality;
		}
		set{ 
			_nekoPersonality = value;
		}
	}
	//ネコの色
	public enum NekoColor{
		NEKOCOLOR_WHITE,//白
		NEKOCOLOR_BLACK,//黒
		NEKOCOLOR_BROWN,//茶色
		NEKOCOLOR_GRAY,//灰
		NEKOCOLOR_SPARKINGCOLOR,//柄
		NEKOCOLOR_CREAM,//クリーム
		NEKOCOLOR_ALL,
	};
	/// <summary>
	/// A cat may have several colors; SetStrayNekoData and SetMainNekoData assign this array by
	/// reference, so copies share the same array.
	/// </summary>
	[SerializeField]
	private  NekoColor[] _nekoColor;

	public NekoColor[] nekoColor{
		get{
			return _nekoColor;
		}
		set{
			_nekoColor = value;
		}
	}

	//猫のレアリティ
	public enum NekoRarity{
		
		NEKO_NORMAL,//通常
		NEKO_RERA,//レア猫
		NEKO_ALL
	};
	[SerializeField]
	private NekoRarity _nekoRarity;
	public NekoRarity nekoRarity{
		get{ 
			return _nekoRarity;
		}
		set{ 
			_nekoRarity = value;
		}
	}
	//猫の星数
	[SerializeField]
	private NPlaything.RARITY _RarityStarNum;
	/// <summary>
	/// Read-only here; NekoDataManager.LuckMaxConfirm switches on this star count to set
	/// luckLavelUp.
	/// </summary>
	public NPlaything.RARITY RarityStarNum{
		get{ 
			return _RarityStarNum;
		}
	}

	//ネコ登場場所
	[SerializeField]
	private Neko_enum.APPEARANCE  _nekoAppearance;
	
	public Neko_enum.APPEARANCE nekoAppearance {
		get{ 
			return _nekoAppearance;
		}
		set{ 
			_nekoAppearance = value;
		}
	} 

	/// <summary>
	/// Not serialized; only the Set...NekoData methods set it, to the enum name of this component's
	/// own nekoId.
	/// </summary>
	private string _nekoSoundKey;
	public string nekoSoundKey{
		get{ 
			return _nekoSoundKey;
		}
	}


	//ネコの初期パラメータ
	[SerializeField]
	private int _defaultSpeed;//速さ
	
	public int defaultSpeed {
		get{ 
			return _defaultSpeed;
		}
		set{ 
			_defaultSpeed = value;
		}
	}  

	[SerializeField]
	private int _defaultStamina;//スタミナ
	
	public int defaultStamina {
		get{ 
			return _defaultStamina;
		}
		set{ 
			_defaultStamina = value;
		}
	}
	
	[SerializeField]
	private int _defaultCharisma;//カリスマ
	
	public int defaultCharisma {
		get{ 
			return _defaultCharisma;
		}
		set{ 
			_defaultCharisma = value;
		}
	}

	//ネコのパラメータ
	public enum NekoParameters{
		NEKOPARAMETERS_SPEED,//速さ
		NEKOPARAMETERS_STAMINA,//スタミナ
		NEKOPARAMETERS_CHARISMA,//カリスマ
		NEKOPARAMETERS_ALL,
	};
	

	/// <summary>
	/// One entry per affection level: index 0 holds the bonus for level 1, so the array length is
	/// also the number of levels.
	/// </summary>
	[SerializeField]
	public int[] _levelUpSpeed;//速さ

	[SerializeField]
	public int[] _levelUpStamina;//スタミナ

	[SerializeField]
	public int[] _levelUpCharisma;//カリスマ

	/// <summary>
	/// Affection value; the stat getters divide it by the step width natsukiLevel / array length to
	/// find the current level.
	/// </summary>
	[SerializeField]
	public float _natsuki;
	
	[SerializeField]
	private float _natsukiLevel;//懐き度レベル



	//各パラメータの最大値上昇用？
	[HideInInspector]
	private int _luckLavelUp;//上昇用

	[SerializeField]
	private int _toyPoint; //紐

	/// <summary>
	/// The step width is natsukiLevel / Length; e.g. natsukiLevel 100 with 5 entries gives 20, so
	/// natsuki 45 gives 2.25, truncated to level 2, which returns levelUpSpeed[1]. Below one full
	/// step the level is 0 and the bonus is 0. With natsuki equal to natsukiLevel the level is
	/// Length, which reads the last entry.
	/// </summary>
	public int getGrowthSpeed(){
		float  a = _natsuki / (_natsukiLevel / _levelUpSpeed.Length);
		int s = (int)a;
		int result = 0;
		
		if (s >= 1){
			result = levelUpSpeed[s - 1];
		}
		
		return result;
	}
	/// <summary>
	/// Same level calculation as getGrowthSpeed, applied to levelUpStamina.
	/// </summary>
	public int getGrowthStamina(){
		float  a = _natsuki / (_natsukiLevel / _levelUpStamina.Length);
		int s = (int)a;
		int result = 0;
		
		if (s >= 1){
			result = levelUpStamina[s - 1];
		}
		
		
		return result;
		
	}
	/// <summary>
	/// Same level calculation, applied to levelUpCharisma.
	/// </summary>
	public int getGrowthCharisma(){
		float  a = _natsuki / (_natsukiLevel / _levelUpCharisma.Length);
		int s = (int)a;
		int result = 0;
		
		if (s >= 1){
			result = levelUpCharisma[s - 1];
		}
		return result;
	}

	/// <summary>
	/// Returns the base speed plus the bonus for the level found as in getGrowthSpeed; with natsuki
	/// below one step it is just defaultSpeed.
	/// </summary>
	public int getSpeed (){
		float  a = _natsuki / (_natsukiLevel / _levelUpSpeed.Length);
		int s = (int)a;
		int result = defaultSpeed;
		
		if (s >= 1){
			result = levelUpSpeed[s - 1] + defaultSpeed;
		}
		
		return result;
	}
	/// <summary>
	/// Base stamina plus the levelUpStamina bonus for the current level.
	/// </summary>
	public int getStamina(){
		float  a = _natsuki / (_natsukiLevel / _levelUpStamina.Length);
		int s = (int)a;
		int result = defaultStamina;
		
		if (s >= 1){
			result = levelUpStamina[s - 1] + defaultStamina;
		}
		
		
		return result;
		
	}
	/// <summary>
	/// Base charisma plus the levelUpCharisma bonus for the current level.
	/// </summary>
	public int getCharisma(){
		float  a = _natsuki / (_natsukiLevel / _levelUpCharisma.Length);
		int s = (int)a;
		int result = defaultCharisma;
		
		if (s >= 1){
			result = levelUpCharisma[s - 1] + defaultCharisma;
		}
		return result;
	}

	public int[] levelUpSpeed {
		get{ 
			return _levelUpSpeed;
		}
		set{ 
			_levelUpSpeed = value;
		}
	} 
	public int[] levelUpStamina{
		get{ 
			return _levelUpStamina;
		}
		set{ 
			_levelUpStamina = value;
		}
	}
	public int[] levelUpCharisma{
		get{ 
			return _levelUpCharisma;
		}
		set{ 
			_levelUpCharisma = value;
		}
	}
	
	public float  natsuki {
		get{ 
			return _natsuki;
		}
		set{ 
			_natsuki = value;
		}
	}
	public float  natsukiLevel {
		get{ 
			return _natsukiLevel;
		}
		set{ 
			_natsukiLevel = value;
		}
	} 
	public int luckLavelUp {
		get{ 
			return _luckLavelUp;
		}
		set{ 
			_luckLavelUp = value;
		}
	}

	public int toyPoint {
		get{ 
			return _toyPoint;
		}
		set{ 
			_toyPoint = value;
		}
	} 
	/// <summary>
	/// Runtime-only values, not serialized; Awake resets them to false and -1.
	/// </summary>
	public bool nekodamariMember{ get; set; }
	public int nekodamariNumber{ get; set; }

	//猫の自己資料アイコンスプライト
	[SerializeField]
	private Sprite _image;
	[SerializeField]
	private Sprite _gatyaImage;
	[SerializeField]
	private Sprite _nekoStopImage;
	[SerializeField]
	private Sprite _nekoPresentImage;

	
	public Sprite GetSleepImage ()
	{
		return _nekoStopImage;
	}
	public Sprite GetImage ()
	{
		return _image;
	}
	public Sprite GetGatyaImage ()
	{
		return _gatyaImage;
	}
	public Sprite GetPresentImage ()
	{
		return _nekoPresentImage;
	}

	[SerializeField]
	public Text[] FlavorText;//猫説明文(日本語)


	[SerializeField]
	public NekoSkill nekoSkillData;//取得したスキルデータ

	/// <summary>
	/// Needs SaveData.instance to exist already. With nekoId ID_NEKO_004 (value 3) the keys are
	/// "retention3" and "takeretention3", and missing saves load as 0.
	/// </summary>
	void Awake(){
		retentionKey = "retention" + (int)nekoId;
		takeKey = "take" + retentionKey;
		count = SaveData.instance.LoadInt(retentionKey,0,false);
		takepoint = SaveData.instance.LoadInt(takeKey,0,false);
		nekodamariMember = false;
		nekodamariNumber = -1;
	}
	//迷子猫のデータ設定
	public void SetStrayNekoData(NekoData nekoDataCs,NekoData trgNekoDataCs){
		nekoDataCs.nekoId = trgNekoDataCs.nekoId;
		nekoDataCs.nekoKind = trgNekoDataCs.nekoKind;
		nekoDataCs.nekoState = trgNekoDataCs.nekoState;
		nekoDataCs.nekoPersonality = trgNekoDataCs.nekoPersonality;
		nekoDataCs.nekoColor = trgNekoDataCs.nekoColor;
		nekoDataCs.nekoRarity = trgNekoDataCs.nekoRarity;
		nekoDataCs._levelUpSpeed = trgNekoDataCs._levelUpSpeed;
		nekoDataCs._levelUpStamina = trgNekoDataCs._levelUpStamina;
		nekoDataCs._levelUpCharisma = trgNekoDataCs._levelUpCharisma;
		nekoDataCs._natsuki = trgNekoDataCs._natsuki;
		nekoDataCs._natsukiLevel = trgNekoDataCs._natsukiLevel;
		nekoDataCs._toyPoint = trgNekoDataCs._toyPoint;
		nekoDataCs.defaultSpeed = trgNekoDataCs.defaultSpeed;
		nekoDataCs.defaultStamina = trgNekoDataCs.defaultStamina;
		nekoDataCs.defaultCharisma = trgNekoDataCs.defaultCharisma;
		_nekoSoundKey = nekoId.ToString();
		nekoDataCs.nekoAppearance = trgNekoDataCs.nekoAppearance;
	}
	
	//お助けネコのデータ設定
	public void SetPlayerNekoData(NekoData nekoDataCs,NekoData trgNekoDataCs){
		nekoDataCs.nekoId = trgNekoDataCs.nekoId;
		nekoDataCs.nekoPersonality = trgNekoDataCs.nekoPersonality;
		nekoDataCs._levelUpSpeed = trgNekoDataCs._levelUpSpeed;
		nekoDataCs._levelUpStamina = trgNekoDataCs._levelUpStamina;
		nekoDataCs._levelUpCharisma = trgNekoDataCs._levelUpCharisma;
		nekoDataCs._natsuki = trgNekoDataCs._natsuki;
		nekoDataCs._natsukiLevel = trgNekoDataCs._natsukiLevel;
		nekoDataCs.defaultSpeed = trgNekoDataCs.defaultSpeed;
		nekoDataCs.defaultStamina = trgNekoDataCs.defaultStamina;
		nekoDataCs.defaultCharisma = trgNekoDataCs.defaultCharisma;
		_nekoSoundKey = nekoId.ToString();
	}
	
	//メインネコのデータ設定
	public void SetMainNekoData(NekoData nekoDataCs,NekoData trgNekoDataCs){
		nekoDataCs.nekoId = trgNekoDataCs.nekoId;
		nekoDataCs.nekoColor = trgNekoDataCs.nekoColor;
		nekoDataCs.nekoRarity = trgNekoDataCs.nekoRarity;
		_nekoSoundKey = nekoId.ToString();
	}
	
}
