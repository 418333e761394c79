/*
 * Holds one rarity's inspector list of toys and returns toy IDs by list position for the random
 * draw in CapsuleData. PlaythingsListCount refreshes the public size field, so size is current
 * only after a count.
 */
using UnityEngine;
using System.Collections.Generic;

public class CapsuleDataTable : MonoBehaviour
{

	[SerializeField]
	public NPlaything.RARITY rarity;
	[SerializeField]
	List<ToyData> playthings = null;

	[HideInInspector]
	public int size = 0;
	public int eventPartition;

	void Awake(){
		var tr = transform.Find("NormalTable");
	}

	public List<ToyData> PlaythingListReturn()
	{
		return playthings;
	}


	/// <summary>
	/// IDを返すメソッド
	/// IDで玩具の配列を上から指定して、その玩具のIDを返してあげるメソッドです。
	/// </summary>
	/// <returns>The play data key.</returns>
	/// <param name="id">Identifier.</param>
	public ToyData.ToyID GetPlaythingDataKey(int id)
	{
		Debug.Log (playthings[id].toyID + "の遊具が出ました");
		// The id must lie from 0 to Count minus 1, or the List indexer throws.
		return playthings[id].toyID;
	}
	public bool isFullRarityTable()
	{
		return true;
	}

	// デバック用
	public void PlaythingsListAdd(ToyData addData){
		// Adding or removing changes the count that the next draw uses; Remove deletes only the
		// first equal entry.
		playthings.Add(addData);
	}
	public void PlaythingListRemove(ToyData RemoveData){
		playthings.Remove(RemoveData);
	}
	/// <summary>
	/// 玩具の数を数えるメソッド。
	/// </summary>
	/// <returns>The lists count.</returns>
	public int PlaythingsListCount()
	{
		size =playthings.Count;
		return size;
	}
}
