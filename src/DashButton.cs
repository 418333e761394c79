/*
 * Sets DashFlag on the NekoMotion of the object named "PlayerNeko", from UI button press and
 * release and from the Space key, polled every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ダッシュを処理するボタン
/// </summary>
public class DashButton : MonoBehaviour {

	GameObject playerGameObject;

	NekoMotion playerNekoMotion;


	IEnumerator loop;

	void Start () {
		// The lookup is by name and happens once, so that object must already exist when Start
		// runs.
		playerGameObject = GameObject.Find ("PlayerNeko");

		playerNekoMotion = playerGameObject.GetComponent<NekoMotion> ();

		loop = Loop ();
		StartCoroutine (loop);
	}
	
	public void PushButtonDown () {
		playerNekoMotion.DashFlag = true;
	}

	public void PushButtonUp(){
		playerNekoMotion.DashFlag = false;
	}




	IEnumerator Loop(){

		while (true) {

			yield return null;

			//スペースが押されていたら
			if (Input.GetKey (KeyCode.Space)) {
				playerNekoMotion.DashFlag = true;
			} else {
				playerNekoMotion.DashFlag = false;
			}
		
		}
	
	}

}
