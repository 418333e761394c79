/*
 * Draws a row of page-indicator icons, one per group, with the current page's icon black and the
 * rest white. Next and back arrows are shown only when movement that way is possible. Initialize
 * runs the virtual SetUp and then Create. Subclasses are expected to set imageNum, offsetX and the
 * page number in SetUp; the base SetUp does nothing, so imageNum stays 0 and no icons are made.
 * The scroll methods both test and move the page, and Update re-evaluates the arrows every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ListIconMaker : MonoBehaviour
{
	//アイコン横列の数
	[SerializeField]
	protected int _rowCount;
	public int rowCount { get { return _rowCount; } }

	////表示数グループ
	[SerializeField]
	protected int _drawNumGroup = 6;
	public int DrawNumGroup { get { return _drawNumGroup; } }

	//アイコン作るときのx間
	public float betweenX = 10f;

	[SerializeField]
	private int sizeWidth = 20;
	[SerializeField]
	private int sizeHeight = 20;

	//アイコンの画像
	[SerializeField]
	protected Sprite iconSpriteWhite;
	[SerializeField]
	protected Sprite iconSpriteBlack;

	//送り矢印
	[SerializeField]
	public GameObject backButton;
	[SerializeField]
	public GameObject nextButton;
	[SerializeField]
	protected Transform _arrowButtonParent;

	//作らないといけないモブ数
	protected int imageNum;

	//現在表示ページの番号
	protected int _nowGroupNum;
	public int nowGroupNum { get { return _nowGroupNum; } set { _nowGroupNum = value; } }

	//作成したオブジェクトのリスト
	protected List<GameObject> createdGameObject = new List<GameObject>();

	//それぞれの表示しているグループの最終的な始まりのX地点
	protected float offsetX;


	public void Initialize()
	{
		//セットアップ
		SetUp();

		//配置
		Create();
	}

	public virtual void SetUp()
	{
	}

	//アイコンを作る
	public void Create()
	{
		for (int i = 0; i < imageNum; i++)
		{
			//オブジェクト作成
			GameObject iconObj = new GameObject("ListIcon(" + i + ")");
			Image iconImage  = iconObj.AddComponent<Image>();
			iconObj.transform.SetParent(this.transform);

			//ポジションとかを作っとく
			RectTransform rect = iconObj.GetComponent<RectTransform>();
			// Since i < imageNum, i % imageNum is just i, giving x = betweenX * (i - offsetX);
			// with betweenX 10 and offsetX 2, icons 0 to 4 sit at -20, -10, 0, 10 and 20.
			rect.localPosition = new Vector2(betweenX * (i % imageNum - offsetX), 0f);
			rect.localScale = new Vector3(1, 1, 1);
			rect.sizeDelta = new Vector2(sizeWidth, sizeHeight);

			//イメージデータ入力
			if (i == _nowGroupNum)
			{
				//今表示しているグループの画像なら黒い画像を表示
				iconImage.sprite = iconSpriteBlack;
			}
			else
			{
				//違うグループの画像なら白い画像を表示
				iconImage.sprite = iconSpriteWhite;
			}

			//作成したオブジェクトをまとめておく
			createdGameObject.Add(iconObj);
		}
	}

	/// <summary>
	/// Removes every icon and empties the list, so a later Create does not duplicate them; the page
	/// number is kept.
	/// </summary>
	public void Destroy()
	{
		for (int i = 0; i < createdGameObject.Count; i++)
		{
			Destroy(createdGameObject[i]);
		}

		createdGameObject.Clear();
	}

	//次に送れるならいいよ
	public bool CheckCanScrollNext()
	{
		// Valid pages run from 0 to imageNum - 1; when the move is possible it advances the page
		// and recolours the icons before returning true.
		if (_nowGroupNum + 1 < imageNum)
		{
			_nowGroupNum++;
			UpdateSprite();
			return true;
		}

		return false;
	}

	//前に送れるならいいよ
	public bool CheckCanScrollBack()
	{
		if (_nowGroupNum - 1 >= 0)
		{
			_nowGroupNum--;
			UpdateSprite();

			return true;
		}

		return false;
	}

	//画像だけ更新するやつ
	//今表示している居場所の画像を黒にしていぇる
	public virtual void UpdateSprite()
	{
		for (int i = 0; i < createdGameObject.Count; i++)
		{
			Image image = createdGameObject[i].GetComponent<Image>();

			if (i == _nowGroupNum)
			{
				//今表示しているグループの画像なら黒い画像を表示
				image.sprite = iconSpriteBlack;
			}
			else
			{
				//違うグループの画像なら白い画像を表示
				image.sprite = iconSpriteWhite;
			}
		}
	}

	//送る矢印の表示をするかの判定を行う
	protected virtual void SetUpArrowButton()
	{
		//1列指定はたまにあるのでエラーが出ないようにしておいて、矢印はOFFにしておく
		bool flag = true;

		// A single page needs no arrows, so every child under the arrow parent is hidden.
		if (imageNum == 1)
		{
			flag = false;
		}

		for (int i = 0; i < _arrowButtonParent.childCount; i++)
		{
			//ボタンの表示
			_arrowButtonParent.GetChild(i).gameObject.SetActive(flag);
		}

		//矢印のON,OFF判定
		CheckArrowButton();
	}

	/// <summary>
	///	更新処理
	/// </summary>
	private void Update()
	{
		//定期的に送る矢印のボタン表示を確認するのでここでコール
		CheckArrowButton();
	}

	//矢印のON,OFF判定
	private void CheckArrowButton()
	{
		//次に送れる場合
		if (_nowGroupNum + 1 < imageNum)
		{
			// Runs every frame from Update, so arrows follow page changes made through the
			// nowGroupNum setter too.
			nextButton.SetActive(true);
		}
		//次に送れない場合
		else
		{
			nextButton.SetActive(false);
		}

		//前に送れる場合
		if (_nowGroupNum - 1 >= 0)
		{
			backButton.SetActive(true);
		}
		//前に送れない場合
		else
		{
			backButton.SetActive(false);
		}
	}
}
