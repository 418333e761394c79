using UnityEngine;

/// <summary>
/// Pages of the dictionary lists ("Scroll View"), 6 buttons a page. pageIndex goes from 0 (first
/// page) down to -sizehikaku (last page); the content is moved one pageWidth per page and the
/// arrows are shown or hidden at either end.
/// </summary>
public class PageScrollRect : MonoBehaviour
{
	const int PAGE_BUTTON_NUM = 6;	//1ページのボタンの数

	[SerializeField]
	RectTransform content;			//ボタンを並べる中身
	[SerializeField]
	float pageWidth;				//1ページの幅

	[HideInInspector]
	public int pageIndex = 0;		//今のページ (0, -1, -2 ...)
	[HideInInspector]
	public int sizehikaku = 0;		//最後のページ

	[HideInInspector]
	public NekoData.NekoId cursourid;		//カーソルのあるネコ
	[HideInInspector]
	public ToyData.ToyID toycursourid;		//カーソルのあるおもちゃ

	[HideInInspector]
	public GameObject NextArrow;
	[HideInInspector]
	public GameObject BackArrow;

	//i番目のボタンがあるページを開く
	public void CursulPageAwake(int i)
	{
		pageIndex = -(i / PAGE_BUTTON_NUM);
		MovePage();
	}

	//次のページへ
	public void NextPage()
	{
		if (pageIndex <= -sizehikaku)
		{
			return;
		}

		pageIndex--;
		MovePage();

		BackArrow.SetActive(true);
		if (pageIndex == -sizehikaku)
		{
			NextArrow.SetActive(false);
		}
	}

	//前のページへ
	public void BuckPage()
	{
		if (pageIndex >= 0)
		{
			return;
		}

		pageIndex++;
		MovePage();

		NextArrow.SetActive(true);
		if (pageIndex == 0)
		{
			BackArrow.SetActive(false);
		}
	}

	void MovePage()
	{
		if (content == null)
		{
			return;
		}

		Vector2 pos = content.anchoredPosition;
		pos.x = pageIndex * pageWidth;
		content.anchoredPosition = pos;
	}
}
