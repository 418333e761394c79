/*
 * Keeps one persistent touch helper. Its coroutine places a tap effect at each click and hides it
 * after 0.3 seconds. IsTouchObject tells whether a click this frame landed on a given object's 2D
 * collider. Flick records the press and release positions and turns them into the Direction
 * string, but it only sees a press or release on frames when it is called.
 */
using UnityEngine;
using System.Collections;

public class TouchManager : MonoBehaviour
{
    private static TouchManager _instance = null;
    public static TouchManager instance
    {
        get
        {
            return _instance;
        }
    }

    [SerializeField]
    private GameObject TapEffect;

    [HideInInspector]
    public string Direction;

    [HideInInspector]
    public float TapEffectTime = 0.3f; // エフェクト表示時間

    public static GameObject selectedGameObject;
    private Vector3 touchStartPos;
    private Vector3 touchEndPos;

    private TouchManager()
    {
    }

    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        _instance = this;
        DontDestroyOnLoad(gameObject);
        StartCoroutine(loop());
    }
    public IEnumerator loop()
    {
        while (true)
        {
            yield return null;
            // The timer runs only while the effect is visible. At 0 or below it is restored to 0.3
            // and the effect is hidden.
            if (TapEffect.activeSelf) // エフェクトが表示されているならエフェクト自動削除のタイマー開始
            {
                if (TapEffectTime > 0)
                {
                    TapEffectTime -= Time.deltaTime;
                } else {
                    TapEffectTime = 0.3f; // 時間初期化
                    TapEffect.SetActive(false);
                }
            }
            // A click shows the effect only when no countdown is running, so clicks while it is
            // visible are ignored.
            if (Input.GetMouseButtonDown(0) && TapEffectTime == 0.3f) // エフェクトが表示されていなかったら表示
            {
                TapEffect.SetActive (true);// エフェクト表示
                // Assigning to Vector2 drops the world z, which is then set to 0.
                Vector2 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
                TapEffect.transform.position = new Vector3(pos.x, pos.y, 0);
            }
        }
    }

    //オブジェクトをタッチしたか、現在のフレーム内に反応があったら
    public static bool IsTouchObject(GameObject checkObject)
    {
        int instanceID = checkObject.gameObject.GetInstanceID();
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // OverlapPoint returns a single collider, so where several overlap only that one is
            // compared.
            Collider2D hitCollider = Physics2D.OverlapPoint(worldPoint); // worldpointの情報を返してくれる

            if (hitCollider)
            {
                // selectedGameObject is updated on any hit, even when the hit object is not
                // checkObject, and keeps that value afterward.
                selectedGameObject = hitCollider.transform.gameObject;
                int selectedInstanceID = selectedGameObject.gameObject.GetInstanceID();
                if (instanceID == selectedInstanceID)
                {
                    return true; // タッチ反応が5回来たら5回当たり判定とるのでtrueになる
                }
            }
        }
        return false;
    }

    //フリックの処理　
    public void Flick()
    {
        if (Input.GetKeyDown(KeyCode.Mouse0)) // 左クリック
        {
            touchStartPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z);
        }
        if (Input.GetKeyUp(KeyCode.Mouse0)) // 左クリック
        {
            touchEndPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z);
            //スワイプした時の処理 z=deg
            GetDirection();
        }
    }

    //フリックした方向を取得
    private void GetDirection()
    {
        // The larger axis wins and must move more than 5 pixels. For example, dx 30 and dy -10
        // gives "right", while dx 3 and dy 1 leaves Direction unchanged. Equal magnitudes,
        // including no movement, give "touch".
        float SwipeDistanceX = touchEndPos.x - touchStartPos.x;
        float SwipeDistanceY = touchEndPos.y - touchStartPos.y;

        if (Mathf.Abs(SwipeDistanceY) < Mathf.Abs(SwipeDistanceX))
        {
            if (SwipeDistanceX > 5f)
            {
                Direction = "right";
            }
            else if (SwipeDistanceX < -5f)
            {
                Direction = "left";
            }
        }
        else if (Mathf.Abs(SwipeDistanceX) < Mathf.Abs(SwipeDistanceY))
        {
            if (SwipeDistanceY > 5f)
            {
                Direction = "up";
            }
            else if (SwipeDistanceY < -5f)
            {
                Direction = "down";
            }
        }
        else
        {
            Direction = "touch";
        }
    }
}
