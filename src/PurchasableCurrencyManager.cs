/*
 * Singleton holding the player's count of bought currency, stored through SaveData under one key.
 * The first instance survives scene loads, loads the count, creates a Purchaser over
 * CurrencyAssets, subscribes its own handlers and builds a pack-name dictionary; later instances
 * destroy themselves. Buy looks up the pack and forwards its name to Purchaser. When the store
 * reports success, the handler adds that pack's count and saves it. Counts are clamped at zero and
 * saved on each change, and again on pause or quit after the first startup.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 購入で得た通貨を管理する
/// </summary>
public class PurchasableCurrencyManager : MonoBehaviour
{
	/// <summary>
	/// 購入管理
	/// </summary>
	private Purchaser purchaser;

	/// <summary>
	/// 購入で得た通貨保存用のキー
	/// </summary>
	private const string PURCHASABLE_CURRENCY_KEY = "PurchasableCurrencyKey";

    /// <summary>
    /// 通貨のパック状況辞書
    /// </summary>
    Dictionary<string, PurchasableCurrencyPack> currencyPackDic;

	/// <summary>
	/// 通貨の所持数
	/// </summary>
	public int currencyCount { get; private set; }

    public static PurchasableCurrencyManager instance
    {
        get
        {
            return _instance;
        }
    }

    static PurchasableCurrencyManager _instance = null;

    private void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
			DontDestroyOnLoad(gameObject);

			// A missing save starts the count at 0.
			currencyCount = SaveData.instance.LoadInt(PURCHASABLE_CURRENCY_KEY, 0, false);
			Debug.Log(currencyCount + "こ持っています");

			var currencyAssets = new CurrencyAssets();
			purchaser = new Purchaser(currencyAssets);
			purchaser.Initialize();
			// Subscribed before any callback added through AddCallbackOnPurchaseSucceded, so the
			// currency is credited before later listeners run.
			purchaser.callbackOnPurchaseSucceeded += CallbaekOnPurchaseSucceeded;
			purchaser.callbackOnPurchaseFailed += CallbaekOnPurchaseFailed;

            //辞書の作成

			currencyPackDic = new Dictionary<string, PurchasableCurrencyPack>();

			foreach (var pack in currencyAssets.purchasableCurrencyPack)
			{
				currencyPackDic.Add(pack.name, pack);
			}
		}
		else
		{
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// 購入処理
	/// </summary>
	/// <param name="packName">購入する通貨のパック名</param>
	public void Buy(string packName)
	{
		PurchasableCurrencyPack currencyPack = null;

		// An unknown pack name is ignored, with no failure callback.
		if (currencyPackDic.TryGetValue(packName, out currencyPack))
		{
			purchaser.Buy(currencyPack.name);
		}
	}

	/// <summary>
	/// 購入処理が成功した時のコールバック
	/// </summary>
	/// <param name="productName">購入したパック名</param>
	private void CallbaekOnPurchaseSucceeded(string productName)
	{
		PurchasableCurrencyPack currencyPack = null;

		// Purchaser reports the store product id, which it registered as the pack name, so this
		// lookup matches.
		if (currencyPackDic.TryGetValue(productName, out currencyPack))
		{
			AddCurrency(currencyPack.currencyCount);
			Debug.Log(productName + "を購入しました");
		}
	}

	/// <summary>
	/// 購入処理が失敗した時のコールバック
	/// </summary>
	/// <param name="productName">購入したパック名</param>
	private void CallbaekOnPurchaseFailed(string productName)
	{
		Debug.LogError(productName + "の購入に失敗しました");
	}

	/// <summary>
	/// 通貨を加算
	/// </summary>
	/// <param name="addCount">購入した通貨数</param>
	public void AddCurrency(int addCount)
	{
		currencyCount += addCount;

		// Clamps at zero: a count of 3 plus -5 gives -2, which is stored as 0.
		currencyCount = currencyCount < 0 ? 0 : currencyCount;

		SaveData.instance.SaveInt(PURCHASABLE_CURRENCY_KEY, currencyCount, false);
	}

    /// <summary>
    /// 通貨をセット
    /// </summary>
    /// <param name="setCount"></param>
    public void SetCurrency(int setCount)
    {
        currencyCount = setCount;

        currencyCount = currencyCount < 0 ? 0 : currencyCount;

        SaveData.instance.SaveInt(PURCHASABLE_CURRENCY_KEY, currencyCount, false);
    }


    /// <summary>
    /// 購入に成功した時に実行したいコールバックを登録する
    /// </summary>
    public void AddCallbackOnPurchaseSucceded(Action<string> callback)
	{
		purchaser.callbackOnPurchaseSucceeded += callback;
	}

	/// <summary>
	/// 購入に失敗した時に実行したいコールバックを登録する
	/// </summary>
	public void AddCallbackOnPurchaseFailed(Action<string> callback)
	{
		purchaser.callbackOnPurchaseFailed += callback;
	}

	/// <summary>
	/// にゃんとけが足りているかどうか
	/// </summary>
	/// <param name="cost">確認したいにゃんとけの数</param>
	/// <returns>足りているならtrue</returns>
	public bool IsNyantikeEnough(int cost)
	{
		// A cost of 0 or less is always enough.
		if (cost <= currencyCount)
		{
			return true;
		}
		return false;
	}

	public static string NYANTIKET_KEY
	{
		get
		{
			return PURCHASABLE_CURRENCY_KEY;
		}
	}

	void OnApplicationQuit()
	{
		// No save is made while the application data still marks the first startup.
		if (!GameManager.instance.ApplicationData.isFirstStartUp)
		{
			Save();
		}
	}

	void OnApplicationPause(bool pauseStatus)
	{
		if (!GameManager.instance.ApplicationData.isFirstStartUp)
		{
			Save();
		}
	}

	/// <summary>
	/// 保存
	/// </summary>
	public void Save()
	{
		SaveData.instance.SaveInt(PURCHASABLE_CURRENCY_KEY, currencyCount, false);
	}
}
