/*
 * Fades the attached Image from transparent to fully opaque over a given time and keeps its RGB.
 * StartText stores the colour, blanks the alpha and starts Loop. isFade stays true until the fade
 * completes, and then used is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialText : MonoBehaviour {
		
	private float red, green, blue, alpha;

	private Image image;

	private float currentTime = 0f;
	private float fadeTime = 0f;

	public bool isFade;
	public bool used = false;

	[SerializeField]
	public GameObject clearImage;//クリアした時の画像

	private IEnumerator loop;

	public void Set()
	{
	}
	
	IEnumerator Loop(float time)
	{
		while (true)
		{

			yield return null;

			// currentTime grows by Time.deltaTime each frame. With time 1 at 60 fps, alpha reaches
			// 1 after about 60 frames, and Lerp clamps it at 1.
			alpha = Mathf.Lerp(0f,1f,currentTime/time);

			image.color = new Color(red,green,blue,alpha);

			if(alpha >= 1f)
			{
				currentTime = 0f;
				isFade = false;
				StopCoroutine(loop);
				used = true;
			}

			currentTime += Time.deltaTime;
		}

	}

	public void StartText(float time)
	{
		image = this.gameObject.GetComponent<Image>();

		red = image.color.r;
		green = image.color.g;
		blue = image.color.b;
		alpha = image.color.a;

		//ここで一回透明にする
		image.color = new Color(red,green,blue,0f);

		isFade = true;

		loop = Loop(time);

		StartCoroutine(loop);
	}

	public void Clear()//IFの中身で呼び出して取る操作が終了した証を出す
	{
		clearImage.SetActive(true);
	}

}
