/*
 * Displays the saved ad view count as "n/3". It opens the ad panel through HeaderManager only
 * while fewer than three views are saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class MovieTrade : MonoBehaviour {

	[SerializeField]
	Text movieCount;

	void Start () {
		//広告視聴済みの回数を取得
		int savedAlreadyShowMovieNum = SaveData.instance.LoadInt("MovieAddKey",0,false);
		//広告視聴済みの回数を代入
		SetUp(savedAlreadyShowMovieNum);
	}

	public void SetUp(int movie){
		movieCount.text = movie + "/3";
	}
	public void MoviePushButton(){
		HeaderManager headerManager = GameObject.Find ("Header").GetComponent<HeaderManager> ();
		int savedAlreadyShowMovieNum = SaveData.instance.LoadInt("MovieAddKey",0,false);
		// With 3 or more saved views, the press does nothing.
		if (savedAlreadyShowMovieNum < 3) {
			headerManager.MakeCheckViewingNyantikePanel (savedAlreadyShowMovieNum);
		}
	}
}
