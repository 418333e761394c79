/*
 * Starts a coroutine in Start that, after each frame's yield, converts the object's own position
 * into its local space.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParkControll : MonoBehaviour {
    private IEnumerator loop;
	// Use this for initialization
	void Start () {
        loop = Loop();
        StartCoroutine(loop);
	}
	
    IEnumerator Loop() {
        while (true)
        {
            yield return null;

            Vector3 pos = this.transform.InverseTransformPoint(this.gameObject.transform.position);

        }
    }
}
