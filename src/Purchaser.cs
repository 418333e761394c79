/*
 * Wraps Unity IAP. Initialize registers each pack as a consumable keyed by its pack name, and
 * starts asynchronous store setup; OnInitialized then stores the controller and extensions that
 * isInitialized checks. Buy is refused before setup and ignored while a purchase is running;
 * otherwise it starts one. The store then answers through ProcessPurchase or OnPurchaseFailed, and
 * each invokes its callback with the product id and clears the in-progress flag. Errors raised
 * inside Buy also go to the failure callback.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using System;

/// <summary>
/// アイテム購入を管理するクラス
/// </summary>
public class Purchaser : IStoreListener
{
	/// <summary>
	/// ストアコントローラ
	/// </summary>
	private IStoreController storeController;

	/// <summary>
	/// ストア拡張機能へのアクセス提供者
	/// </summary>
	private IExtensionProvider extensionProvider;

	/// <summary>
	/// 初期化完了しているかどうか
	/// </summary>
	public bool isInitialized
	{
		get
		{
			// Both are set together in OnInitialized, so either being null means setup has not
			// finished.
			return storeController != null && extensionProvider != null;
		}
	}

	/// <summary>
	/// 購入成功した時に呼ばれるコールバック
	/// </summary>
	public Action<string> callbackOnPurchaseSucceeded { get; set; }

	/// <summary>
	/// 購入失敗した時に呼ばれるコールバック
	/// </summary>
	public Action<string> callbackOnPurchaseFailed { get; set; }

	/// <summary>
	/// 購入処理中かどうか
	/// </summary>
	public bool isPurchaseProgress { get; private set; }

	/// <summary>
	/// 通貨や商品情報を提供するやつ
	/// </summary>
	private IPurchasableCurrencyAssets currencyAssets;

	/// <summary>
	/// 初期化
	/// </summary>
	public Purchaser(IPurchasableCurrencyAssets currencyAssets)
	{
		this.currencyAssets = currencyAssets;
		isPurchaseProgress = false;
		callbackOnPurchaseSucceeded = null;
		callbackOnPurchaseFailed = null;
	}

	/// <summary>
	/// 全ての商品のリストを返す
	/// </summary>
	public Product[] allProducts
	{
		// Valid only after OnInitialized, because storeController is null before then.
		get { return storeController.products.all; }
	}

	/// <summary>
	/// 初期化処理
	/// </summary>
	public void Initialize()
	{
		if (isInitialized)
		{
			return;
		}

		// 初期化するModuleを追加
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		Debug.Log("アイテムを追加します");

        foreach (var product in currencyAssets.purchasableCurrencyPack)
        {
                // The product id here is the pack name, and only the Google Play store id is put
                // in its IDs map.
                builder.AddProduct(product.name, ProductType.Consumable, new IDs()
                {
                    { product.productIdOnGooglePlay, "GooglePlay" },
                });
        }

        // Setup finishes later through OnInitialized or OnInitializeFailed; a Buy before then
        // takes the not-initialized path.
        UnityPurchasing.Initialize(this, builder);
	}

	/// <summary>
	/// ストア初期化処理が成功した時
	/// </summary>
	/// <param name="controller">ストアコントローラ</param>
	/// <param name="extensions">ストア拡張機能へのアクセス提供者</param>
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
        extensionProvider = extensions;
 
        Debug.Log("初期化が完了しました");
        foreach (var product in controller.products.all)
        {
            Debug.Log(product.definition.id + "が登録されています");
        }
    }

	/// <summary>
	/// ストア初期化が失敗した時
	/// </summary>
	/// <param name="error">理由</param>
	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.LogError("初期化に失敗しました");
		switch (error)
		{
			// 初期化に失敗した理由の表示
			case InitializationFailureReason.AppNotKnown:
				Debug.LogError("Is your App correctly uploaded on the relevant publisher console?");
				break;
			case InitializationFailureReason.NoProductsAvailable:
				Debug.LogError("Billing disable");
				break;
			case InitializationFailureReason.PurchasingUnavailable:
				Debug.LogError("No products available for purchase");
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// 購入処理が成功した時
	/// </summary>
	/// <param name="e">購入イベントのデータ</param>
	/// <returns>PurchaseProcessingResult 購入処理の結果</returns>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
		{
			Debug.Log(e.purchasedProduct.definition.id + "を購入します");

			if (callbackOnPurchaseSucceeded != null)
			{
				// The id passed on equals the pack name given to AddProduct, so
				// PurchasableCurrencyManager finds the pack by it.
				callbackOnPurchaseSucceeded(e.purchasedProduct.definition.id);
			}

			isPurchaseProgress = false;

			// Complete tells the store the purchase is fully handled, so the consumable can be
			// bought again.
			return PurchaseProcessingResult.Complete;
		}
	}

	/// <summary>
	/// 購入処理が失敗した時
	/// </summary>
	/// <param name="product">購入しようとした商品情報</param>
	/// <param name="failureReason">失敗理由</param>
	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log(product.definition.id + "の購入に失敗しました");
		Debug.LogError("error : " + failureReason.ToString());

		if (callbackOnPurchaseFailed != null)
		{
			callbackOnPurchaseFailed(product.definition.id);
		}

		isPurchaseProgress = false;
	}

	/// <summary>
	/// 購入処理
	/// </summary>
	/// <param name="productName">商品名</param>
	public void Buy(string productName)
	{
		try
		{
			if (!isInitialized)
			{
				// 初期化出来ていない場合は例外を出す
				throw new Exception("初期化がされていません");
			}

			// The flag set below stays set until ProcessPurchase or OnPurchaseFailed clears it;
			// every Buy in between is dropped with a warning.
			if (isPurchaseProgress)
			{
				// 購入処理中なので購入処理を受け付けない
				Debug.LogWarning("購入処理中です");
				return;
			}

			// 購入する商品が存在するか検索
			Product product = storeController.products.WithID(productName);

			// 購入する商品が存在する場合は購入発行
			if (product != null && product.availableToPurchase)
			{
				isPurchaseProgress = true;

				Debug.Log("購入処理開始");
				storeController.InitiatePurchase(product);
			}
			// 購入する商品が存在しない場合は例外を出す
			else
			{
				// Thrown into the catch below, so a missing or unavailable product also reaches
				// the failure callback.
				throw new Exception(productName + "は存在しません");
			}
		}
		catch (Exception ex)
		{
			Debug.LogError("error : " + ex.Message);

			// 購入失敗時のコールバックを呼ぶ
			if (callbackOnPurchaseFailed != null)
			{
				callbackOnPurchaseFailed(productName);
			}
		}
	}

	public Product GetProduct(string productName)
	{
		// Needs initialization first; storeController is null until OnInitialized runs.
		return storeController.products.WithID(productName);
	}
}
