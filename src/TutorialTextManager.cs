/*
 * Keeps one persistent manager for tutorial text panels. AppearanceText copies a textObj entry
 * through the scene's PanelMaker and starts a one-second fade on the copy. DestoryText destroys
 * the shown copy and advances nowTextNum. Loop, once started as a coroutine, refreshes
 * nowTextMessage each frame from the copy's fade state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialTextManager : MonoBehaviour {

	[SerializeField]
	private GameObject[] textObj;
	public bool nowTextMessage = false;
	public TEXTNUM nowTextNum = TEXTNUM.TEXT1;

	private static TutorialTextManager _instance = null;
	public static TutorialTextManager instance
	{
		get{return _instance;}
	}

	public GameObject nowtext;

	public enum TEXTNUM
	{ 
		TEXT1,
		TEXT2,
		TEXT3,
		TEXT4,
		TEXT5,
		TEXT6,
		TEXT7,
		TEXT8,
		TEXT9,
		TEXT10,
		TEXT11,
	}

	IEnumerator loop;

	private void Awake()
	{
		// A second instance destroys itself, so the first one, kept across scene loads, stays the
		// one returned by instance.
		if( instance != null )
		{
			Destroy(this.gameObject);
			return;
		}

		_instance = this;
		DontDestroyOnLoad(this.gameObject);
	}

	/// <summary>
	/// Recomputed every frame. It is true while the shown text (nowtext) is still fading.
	/// </summary>
	public IEnumerator Loop()
	{
		while (true)
		{
			yield return null;

			nowTextMessage = false;
			// The copy AppearanceText made is what fades; the textObj sources never do.
			if(nowtext != null && CheckTextFade())
			{
				nowTextMessage = true;
			}
		}
	}

	public bool CheckTextFade()
	{
		TutorialText text = nowtext.GetComponent<TutorialText>();
		return text.isFade;
	}

	public void AppearanceText(int num)
	{
		GameObject UIcanvas = GameObject.Find("UICanvas").gameObject;
		PanelMaker panelMaker = UIcanvas.transform.Find("PanelMaker").GetComponent<PanelMaker>();

		// The copy is placed at the source object's x and y position.
		GameObject go = panelMaker.CreatePanel(textObj[num],new Vector2(textObj[num].transform.position.x,textObj[num].transform.position.y));
		
		go.GetComponent<TutorialText>().StartText(1f);
		nowtext = go;
	}

	public void DestoryText()
	{
		Destroy(nowtext);
		// The cast does not check range, so advancing past TEXT11 gives a value with no enum name.
		int num = (int)instance.nowTextNum;
		num++;
		instance.nowTextNum = (TEXTNUM)num;
	}

}
