/*
 * Keeps a saved count that grows toward 100 and turns a completed hundred into a present. Both
 * methods reload the count from SaveData before using it, so the property only mirrors the last
 * saved value.
 */
using UnityEngine;

public class UsuallyMissionManager : MonoBehaviour {

	//ガチャでねころびぃを引いた回数

	private const string UsuallyMissionSaveKey = "GatyaNekoNum";

	private static UsuallyMissionManager _instance = null;
	public static UsuallyMissionManager instance
	{
		get {return _instance;}
	}

	public int GatyanekoNum{ get; set; }

	private UsuallyMissionManager()
	{

	}

	private void Awake()
	{
		if( _instance == null )
		{
			_instance = this;
			DontDestroyOnLoad(this.gameObject);
		}else{
			Destroy(this.gameObject);
		}
	}

	public void AddGatyanekoNum(int num)
	{
		GatyanekoNum = SaveData.instance.LoadInt(UsuallyMissionSaveKey);
		GatyanekoNum += num;

		SaveData.instance.Set(UsuallyMissionSaveKey,GatyanekoNum);
	}

	public bool CheckGataynekoNum()
	{
		GatyanekoNum = SaveData.instance.LoadInt(UsuallyMissionSaveKey);

		if(GatyanekoNum >= 100){
			// The remainder carries over: 130 becomes 30 and is saved. Only one present is added
			// even for 230.
			GatyanekoNum %= 100;
			PresentData presentData = this.gameObject.GetComponent<PresentData>();
			presentData.presentDate = System.DateTime.Now;
			PresentStock.instance.AddPresent(presentData);

			SaveData.instance.Set(UsuallyMissionSaveKey,GatyanekoNum);

			return true;
		}else{
			return false;
		}
	}
}
