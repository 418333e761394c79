/*
 * Keeps three rarity weights set in the inspector, turns them into percentages in Awake, and lets
 * callers overwrite those percentages for a given rarity and flag. ChangeProbablyValue reads and
 * then clears the singleton's ProbabilityDoubledFlag, so a boost affects one call only.
 * GetProbablyValue reads the current percentages, and GetCapsule picks a uniformly random toy from
 * one of the child tables. Awake must run before either getter because it allocates the percentage
 * array.
 */
using UnityEngine;
public class CapsuleData : MonoBehaviour
{
    [SerializeField]
    string personalTableKey = string.Empty;
	[SerializeField]
	public float [] rareProbability;
	/// <summary>
	/// Working percentages, one per weight; ChangeProbablyValue writes only indexes 0 to 2.
	/// </summary>
	float [] probablityPercent;

    [SerializeField]
    int[] _resetFlagIndex;
    /// <summary>
    /// Has no setter, but callers receive the serialized array itself and can change its elements.
    /// </summary>
    public int[] resetFlagIndex { get { return _resetFlagIndex; } }

    [SerializeField]
    int offsetEventProbability;

	[SerializeField]
	public CapsuleDataTable[] capsuleDataTable;
	void Awake()
	{
		float	totalsum = 0;
		// Allocated here, so any read before Awake hits a null array.
		probablityPercent = new float[rareProbability.Length];
		//全てを足して
		for (int i = 0; i<rareProbability.Length; i++) 
		{
			totalsum += rareProbability[i];
		}
		// The sum becomes a scale factor, so the percentages add up to 100: weights 6, 3, 1 sum to
		// 10, the factor is 10, and the results are 60, 30, 10.
		totalsum = 100 / totalsum;
		for(int i = 0;i < rareProbability.Length;i++)
		{
			probablityPercent [i] = rareProbability [i] * totalsum;
			Debug.Log (probablityPercent[i]);
		}
	}

	/// <summary>
	/// レア度に対応する排出率の設定。
	/// 引数のレア度は0：ギャラリー   1＝ピッグ
	/// 引数の数値は-1：通常専用   0,１：ボール率↑  2：ブロック率↑  3,4,5：ボール、ピッグ、ブロック100％　6：完全ハズレ
	/// </summary>
	/// <returns><c>true</c>, if probablity value was changed, <c>false</c> otherwise.</returns>
	/// <param name="rarety">Rarety.</param>
	/// <param name="flag">Flag.</param>
	public bool ChangeProbablyValue(int rarety,int flag)
	{
		bool isSoldOut = false;
		// Read once before the switch because it is cleared at the end whichever branch runs.
		var iszone = AdfurikunManager.instance.ProbabilityDoubledFlag;

		// Every nonzero rarety takes the second branch, whose fixed splits lean harder toward one
		// slot.
		if (rarety == 0) 
		{	
			switch (flag) 
			{
			// With the boost, slots 1 and 2 double and slot 0 takes the rest of 100. For example,
			// 20 and 10 become 40 and 20, leaving 40. It starts from the capsule's own percents,
			// so an earlier boost or fixed mode does not add up.
			case -1:
				if (iszone) {
					probablityPercent[1] = rareProbability[1] * 2;
					probablityPercent[2] = rareProbability[2] * 2;
					probablityPercent [0] = 100f - (probablityPercent[1] + probablityPercent[2]);
				} else {
				//ノーマルガチャなので変更はなしで
					probablityPercent [0] = rareProbability[0];
					probablityPercent [1] = rareProbability[1];
					probablityPercent [2] = rareProbability[2];
				}
				break;
			case 0:
				probablityPercent [0] = 0;
				probablityPercent [1] = 90;
				probablityPercent [2] = 10;
				// The boost moves 10 points from slot 1 to slot 2, giving 80 and 20.
				if (iszone) {
					probablityPercent [1] = 80;
					probablityPercent [2] = 20;
				}
				break;
			case 1:
				probablityPercent [0] = 90;
				probablityPercent [1] = 0;
				probablityPercent [2] = 10;
				if (iszone) {
					probablityPercent [0] = 80;
					probablityPercent [2] = 20;
				}
				break;
			case 2:
				probablityPercent [0] = 70;
				probablityPercent [1] = 30;
				probablityPercent [2] = 0;
				if (iszone) {
					// Here the boost moves 30 points from slot 0 to slot 1, giving 40 and 60.
					probablityPercent [0] = 40;
					probablityPercent [1] = 60;
				}
				break;
			case 3:
				probablityPercent [0] = 0;
				probablityPercent [1] = 0;
				probablityPercent [2] = 100;
				break;
			case 4:
				probablityPercent [0] = 0;
				probablityPercent [1] = 100;
				probablityPercent [2] = 0;
				break;
			case 5:
				probablityPercent [0] = 100;
				probablityPercent [1] = 0;
				probablityPercent [2] = 0;
				break;
			case 6:
				probablityPercent [0] = 0;
				probablityPercent [1] = 0;
				probablityPercent [2] = 0;
				// This case is the only one that returns true, and it leaves all three percentages
				// at zero.
				isSoldOut = true;
				break;
			}
		} 
		else 
		{
			// A flag outside -1 to 6 matches no case, so the percentages stay unchanged, but the
			// boost is still cleared below.
			switch (flag) 
			{
			case -1:
				if (iszone) {
					probablityPercent[1] = rareProbability[1] * 2;
					probablityPercent[2] = rareProbability[2] * 2;
					probablityPercent [0] = 100f - (probablityPercent[1] + probablityPercent[2]);
				} else {
				//ノーマルガチャなので変更はなしで
					probablityPercent [0] = rareProbability[0];
					probablityPercent [1] = rareProbability[1];
					probablityPercent [2] = rareProbability[2];
				}
				break;
			case 0:
				probablityPercent [0] = 0;
				if (iszone) {
					probablityPercent [1] = 90;
					probablityPercent [2] = 10;
				} else {
					probablityPercent [1] = 95;
					probablityPercent [2] = 5;
				}
				break;
			case 1:
				probablityPercent [0] = 95;
				probablityPercent [1] = 0;
				probablityPercent [2] = 5 ;
				if (iszone) {
					probablityPercent [0] = 90;
					probablityPercent [2] = 10;
				}
				break;
			case 2:
				probablityPercent [0] = 86;
				probablityPercent [1] = 14;
				probablityPercent [2] = 0;
				// Boosted values are exactly double the normal slot 1 share, 14 to 28, with slot 0
				// taking the rest.
				if (iszone) {
					probablityPercent [0] = 72;
					probablityPercent [1] = 28;
				}
				break;
			case 3:
				probablityPercent [0] = 0;
				probablityPercent [1] = 0;
				probablityPercent [2] = 100;
				break;
			case 4:
				probablityPercent [0] = 0;
				probablityPercent [1] = 100;
				probablityPercent [2] = 0;
				break;
			case 5:
				probablityPercent [0] = 100;
				probablityPercent [1] = 0;
				probablityPercent [2] = 0;
				break;
			case 6:
				probablityPercent [0] = 0;
				probablityPercent [1] = 0;
				probablityPercent [2] = 0;
				isSoldOut = true;
				break;
			}
		}
		// Cleared on every call, so the next call is unboosted unless something sets the flag
		// again.
		AdfurikunManager.instance.ProbabilityDoubledFlag = false;
		return isSoldOut;
	}

	/// <summary>
	/// 配列の数値を返す。
	/// </summary>
	/// <returns>The probablity value.</returns>
	/// <param name="id">Identifier.</param>
	public float GetProbablyValue(int id)
	{
		// An id outside the array's range throws IndexOutOfRangeException.
		return probablityPercent [id];
	}
	/// <summary>
	/// ディクショナリー専用キーの名前を得るメソッド
	/// 
	/// 
	/// </summary>
	/// <returns>Personals the table key.</returns>
	/// <param name="i">The index.</param>
	public string GetPersonalTableKey(int i)
	{
		// A key of Box with index 3 gives Box[3].
		return personalTableKey + "[" + i + "]";
	}

	/// <summary>
	/// IDを返すメソッド
	/// </summary>
	/// <returns>The capsule.</returns>
	/// <param name="tableId">Table identifier.</param>
	public ToyData.ToyID GetCapsule(int tableId)
	{
		int index = 0;
		Debug.Log ("衣装種別チェックなし");
		GameManager.instance.RandomInit ();
		// The integer Random.Range excludes its upper bound, so index falls from 0 to count minus
		// 1. An empty table yields 0, and the lookup below then throws.
		index = UnityEngine.Random.Range (0, capsuleDataTable [tableId].PlaythingsListCount());
		while(index == capsuleDataTable [tableId].PlaythingsListCount()) 
		{
			index = UnityEngine.Random.Range (0, capsuleDataTable [tableId].PlaythingsListCount());
		}
		Debug.Log (index + "番がでました");
		return  capsuleDataTable [tableId].GetPlaythingDataKey (index);
	}

	public CapsuleDataTable GetCapsuleDataTable(int tableId)
	{
		return capsuleDataTable [tableId];
	}

}
