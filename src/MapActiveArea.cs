/*
 * Turns toy and obstacle objects on or off each frame depending on whether they lie inside a
 * rectangle around the player cat that grows with camera zoom. A coroutine waits until
 * ObstacleDestroy reports isSetUp, then collects the tagged objects once and from then on runs the
 * visibility pass every frame. The arrays are filled only in SetUp, so MainUpdate must not run
 * before it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MapActiveArea : MonoBehaviour
{
    [HideInInspector]
    private GameObject[] Toy;       //おもちゃ
    [HideInInspector]
    private GameObject[] Obstacle;  //障害物

    ZoomCamera2D zoomCamera2D;
    private Vector2 objectSize;
    private Vector2 ActiveSize;
    GameObject PlayerNekoObj;

    private ObstacleDestroy obstacleDestroy;

    [HideInInspector]
    public bool isSetUp;

    // Use this for initialization
    void Awake()
    {
        PlayerNekoObj = GameObject.Find("PlayerNeko");
        zoomCamera2D = GameObject.Find("Main Camera").GetComponent<ZoomCamera2D>();
        obstacleDestroy = GameObject.Find("ObstacleDestroy").GetComponent<ObstacleDestroy>();
    }
    // Use this for initialization
    void Start()
    {
        objectSize = new Vector2(3.6f, 2.0f);
        loop = Loop();
        StartCoroutine(loop);
    }

    IEnumerator loop;
    IEnumerator Loop()
    {
        while (true)
        {
            yield return null;

            // First ready frame: gather the targets, run one pass, then mark isSetUp so SetUp
            // never runs again.
            if (isSetUp == false && obstacleDestroy.isSetUp == true)
            {
                SetUp();
                MainUpdate();
                isSetUp = true;
            }
            else
            {
                if (obstacleDestroy.isSetUp == true)
                {
                    MainUpdate();
                }
            }
        }
    }


    void SetUp()
    {
        // FindGameObjectsWithTag returns only active objects, so toys or obstacles inactive at
        // this moment are never managed here.
        Toy = GameObject.FindGameObjectsWithTag("Toy");
        Obstacle = GameObject.FindGameObjectsWithTag("Obstacle");
    }

     void MainUpdate()
    {
        // Full width and height of the area: with zoom size 3 this is 3.6×5 by 2.0×5, that is 18
        // by 10, so objects within ±9 in x and ±5 in y of the player stay active.
        ActiveSize = objectSize * (zoomCamera2D.size + 2.0f);

        //おもちゃ
        for (int i = 0; i < Toy.Length; i++)
        {
            if (Toy[i].transform.position.x > -ActiveSize.x / 2.0f + PlayerNekoObj.transform.position.x)
            {
                if (Toy[i].transform.position.x < ActiveSize.x / 2.0f + PlayerNekoObj.transform.position.x)
                {
                    if (Toy[i].transform.position.y > -ActiveSize.y / 2.0f + PlayerNekoObj.transform.position.y)
                    {
                        if (Toy[i].transform.position.y < ActiveSize.y / 2.0f + PlayerNekoObj.transform.position.y)
                        {
                            Toy[i].SetActive(true);
                            continue;
                        }
                    }
                }
            }
            // Reached only when a bounds check failed; an object exactly on an edge counts as
            // outside because the comparisons are strict.
            Toy[i].SetActive(false);

        }

        //障害物
        for (int i = 0; i < Obstacle.Length; i++)
        {
            if (Obstacle[i].transform.position.x > -ActiveSize.x / 2.0f + PlayerNekoObj.transform.position.x)
            {
                if (Obstacle[i].transform.position.x < ActiveSize.x / 2.0f + PlayerNekoObj.transform.position.x)
                {
                    if (Obstacle[i].transform.position.y > -ActiveSize.y / 2.0f + PlayerNekoObj.transform.position.y)
                    {
                        if (Obstacle[i].transform.position.y < ActiveSize.y / 2.0f + PlayerNekoObj.transform.position.y)
                        {
                            Obstacle[i].SetActive(true);
                            continue;
                        }
                    }
                }
            }
            Obstacle[i].SetActive(false);
        }
    }

}
