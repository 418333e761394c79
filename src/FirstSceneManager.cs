/*
 * Drives the opening scene. On an unset start it prepares obstacles, reseeds the random generator
 * and starts a loop that waits about four seconds before fading to black. isSetUp becomes true
 * just before that fade ends. Restart clears the state but starts no new coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FirstSceneManager : MonoBehaviour
{
    [HideInInspector]
    public bool isSetUp;

    [HideInInspector]
    public bool looked;
    float lookTime;

    IEnumerator loop;

    private void Start()
    {
        if (!isSetUp)
        {
            ObstacleManager.instance.SetUp();
            lookTime = 0.0f;
            looked = false;

            loop = Loop();
            StartCoroutine(loop);

            GameManager.instance.RandomInit();

        }
    }

    public IEnumerator Loop()
    {
        while (true)
        {
            yield return null;

            if (lookTime < 4.0f)
            {
                lookTime += Time.deltaTime;
                continue;
            }

            // looked makes the fade fire once; afterwards the loop keeps yielding every frame
            // without doing anything.
            if (!looked)
            {
                FadeManager.instance.BlackFadeStart(2.0f, Fade.FADE_TYPE.FADE_OUT);
                looked = true;
                // 1.9 seconds is just under the 2-second fade, so isSetUp turns true as the screen
                // goes dark.
                Invoke("SetUpTrue", 1.9f);
            }

        }

    }

    public void SetUpTrue()
    {
        isSetUp = true;
    }

    public void Restart()
    {
        lookTime = 0.0f;
        looked = false;
        isSetUp = false;
    }
}
