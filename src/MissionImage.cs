/*
 * Keeps an IsAnimation flag, raised whenever the object is enabled and lowered by AnimationEnd,
 * and switches the mission text, with a sound effect, and the progress text on or off.
 */
using UnityEngine;

public class MissionImage : MonoBehaviour {

	[SerializeField]
	private GameObject missionText;

	[SerializeField]
	private GameObject missionProgressText;

	public bool IsAnimation { get; private set; }

	void OnEnable()
	{
		// アニメーションを実行する
		AnimationStart ();
	}

	public void AnimationStart()
	{
		// アニメーション開始フラグ
		IsAnimation = true;

	}

	public void AnimationEnd()
	{
		// アニメーション終了フラグ
		IsAnimation = false;
	}

	public void MissiontextEnable(){
		AudioManager.instance.PlaySE("decision5",false);
		missionText.SetActive(true);
	}

	public void MissiontextUnEnable(){
		missionText.SetActive(false);
	}

	public void MissionProgressTextOn(){
		missionProgressText.SetActive (true);
	}
}
