/*
 * Slides one result-screen cat to the right each frame while MoveFlag is set, and stops it at a
 * slot whose x depends on NekoNum. When the first cat arrives, it sets the camera's isSetUp flag.
 * Each time the cat's renderer becomes visible, the result manager's cameraCatNum rises by one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ResultNekoMotion : MonoBehaviour
{
	ResultCamera resultCamera;
	ResultManager resultManager;

    [HideInInspector]
    public bool MoveFlag;

    [HideInInspector]
    public int NekoNum;

    [HideInInspector]
    public bool isSetUp;

    public float speed = 0.2f;
    public float acceleration;

    float maxPosX = 7f;
    float maxPosY = 2.5f;

    float nextPosX = 3f;

    float nekoIntervalSide = 1.5f;
    float nekoIntervalVertical = 0.4f;

	void Start ()
    {
		// The coroutine is started before the lookups below, but it yields before its first check,
		// so resultCamera is assigned before Move can run.
		StartCoroutine(loop());

        // Example: NekoNum 2 gives maxPosX = 7 − 1.5 × 2 = 4. NekoNum must be set before Start
        // runs.
        maxPosX -= nekoIntervalSide * NekoNum;

        resultCamera = GameObject.Find("Main Camera").GetComponent<ResultCamera>();
		resultManager = GameObject.Find("ResultManager").GetComponent<ResultManager>();
	}

	IEnumerator loop()
	{
		while(true)
        {
			yield return null;

            if(MoveFlag == true)
            {
                Move();
            }
		}
	}

    /// <summary>
    /// Moves by speed units per frame, not scaled by frame time. On reaching maxPosX, it snaps to
    /// (maxPosX, 2.5) and clears MoveFlag.
    /// </summary>
    void Move()
    {
        Vector2 vec = transform.position;
        vec.x += speed;
        transform.position = vec;

        Vector3 tempPos = transform.TransformPoint(transform.position);
        if(transform.position.x >= maxPosX)
        {
            transform.position = new Vector2(maxPosX, maxPosY);
            MoveFlag = false;

            if(resultCamera.isSetUp == false)
            {
                resultCamera.isSetUp = true;
            }
        }
    }

	private void OnBecameVisible()
	{
        resultManager.cameraCatNum++;
	}
}
