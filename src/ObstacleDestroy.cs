/*
 * One frame after Start, removes every object tagged "Obstacle" that lies within a radius of any
 * object tagged "Toy", with the radius set by that toy's size. The coroutine keeps running every
 * frame but does nothing more while isSetUp stays true. Setting isSetUp back to false runs the
 * clearing again on the next frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObstacleDestroy : MonoBehaviour
{
    [HideInInspector]
    public bool isSetUp = false;
    [HideInInspector]
    public List<GameObject> DestroyList = new List<GameObject>();
    private float DestroySize;

    void Awake()
    {
        
    }

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine( loop() );
    }

    IEnumerator loop()
    {
        while(true)
        {
            yield return null;

            //最初だけ動かす
            if( !isSetUp ){
                SetUp();
                isSetUp = true;
            }
        }
    }

    void SetUp()
    {
        GameObject[] toyobj = GameObject.FindGameObjectsWithTag("Toy");
        GameObject[] obstacleobj = GameObject.FindGameObjectsWithTag("Obstacle");

        for( int i = 0; i < toyobj.Length; i++ )
        {
            ToyDataG toy = toyobj[i].GetComponent<ToyDataG>();

            // Example: an M toy clears obstacles closer than 4 units, measured in X and Y only. A
            // TOYSIZE_ALL toy keeps the previous toy's radius, or 0 for the first toy, which
            // clears nothing since no distance is below 0.
            switch (toy.toySize)
            {
                case ToyDataG.ToySize.TOYSIZE_S:
                    DestroySize = 2;
                    break;

                case ToyDataG.ToySize.TOYSIZE_M:
                    DestroySize = 4; 
                    break;

                case ToyDataG.ToySize.TOYSIZE_L:
                    DestroySize = 6;
                    break;

                default:
                    break;
            }

            for( int j = 0; j < obstacleobj.Length; j++ )
            {
                //二つの物体の距離を求める
                float dis = Vector2.Distance( toyobj[i].transform.position, obstacleobj[j].transform.position );
                //距離がおもちゃの大きさで決まる範囲内のとき、障害物を破棄する
                if( dis < DestroySize )
                {
                    Destroy( obstacleobj[j] );
                }
            }

        }
        

    }

}
