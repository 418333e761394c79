/*
 * Keeps one persistent object whose coroutine moves Scall_size back and forth between 1.2 and 1.0,
 * taking interval seconds (1.5) for each half. Any other code can read it as a shared pulsing
 * scale.
 */
using UnityEngine;
using System.Collections;

public class Scallingmanager : MonoBehaviour 
{
	private static Scallingmanager _instance = null;
	public static Scallingmanager instance{
		get{
			return _instance;
		}
	}

	// 拡大縮小の処理を共通化しました

	[HideInInspector]
	public float Scall_size;                    // ボタンの拡大率
	private float currentTime;						// ボタンの増減の経過時間
	private float interval = 1.5f;		   // サイズが増減する周期
	private bool scallflag = true;				// 拡大基準

	void Awake() 
	{
		// The first instance survives scene loads and starts the loop; later copies destroy
		// themselves.
		if ( _instance == null ) 
		{
			_instance = this;
			DontDestroyOnLoad(gameObject);
			SetUp();
		} 
		else 
		{
			Destroy(gameObject); // 生成してるやつ要らない
		}
	}

	void SetUp()
	{
		Scall_size = 1.0f;
		scallflag = true;
		StartCoroutine(loop());
	}

	private IEnumerator loop() // ボタン拡大の処理
	{
		while (true) 
		{ // scallflg=true の時縮小中 falseの時は拡大中
			// Each half-cycle lerps from one bound to the other over interval seconds. Reaching a
			// bound resets currentTime and sets scallflag for the opposite direction.
			if (scallflag) {
				Scall_size = Mathf.Lerp (1.2f, 1.0f, currentTime / interval);			
			} else {
				Scall_size = Mathf.Lerp (1.0f, 1.2f, currentTime / interval);		
			}
			if (Scall_size >= 1.2f) { // 拡大が限界に行ったらサイズを戻してscallflg変更
				currentTime = 0.0f;  
				scallflag = true;   
			}
			if (Scall_size <= 1.0f) { // 縮小が限界に行ったらサイズを戻してscallflg変更
				currentTime = 0.0f;  
				scallflag = false;    
			}
			currentTime += Time.deltaTime;
			yield return null;
		}
	}
}
