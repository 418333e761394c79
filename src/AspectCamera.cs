/*
 * Keeps one persistent instance that letterboxes or pillarboxes every camera so the shown area
 * keeps a target aspect, running in Awake and after each scene load. CalcAspect turns the target
 * size and the current screen into a normalized viewport rect. SetAspect assigns that rect to all
 * cameras found at that moment.
 */
using UnityEngine;

public class AspectCamera : MonoBehaviour
{
    static AspectCamera _instance = null;
    public static AspectCamera instance { get { return _instance; } } //*必須

    [SerializeField]
    private bool portrate;

    //Target値
    [SerializeField] 
    private float targetWidth = 720.0f;
    [SerializeField] 
    private float targetHeight = 1280.0f;

    void Awake()
    {
        //シーン間で１つしか存在できない処理
        //**必須
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        _instance = this;
        DontDestroyOnLoad(gameObject);
        //--------------------

        SetAspect();
    }

    void SetAspect()
    {
        //Target値
        float target_width = portrate ? targetWidth : targetHeight;
        float target_height = portrate ? targetHeight : targetWidth;

        // 対象とするカメラを取得
        Camera[] cameras = FindObjectsOfType<Camera>();

        //調整
        if (cameras != null)
        {
            Rect rect = this.CalcAspect(target_width, target_height);
            foreach (Camera camera in cameras)
            {
                camera.rect = rect;
            }
        }
    }

    //計算する
    Rect CalcAspect(float width, float height)
    {
        float target_aspect = width / height;    // Target比率
        float window_aspect = (float)Screen.width / (float)Screen.height;    // 実機の比率

        // A value below 1 means the window is narrower than the target, so the viewport is
        // shortened and centered vertically; otherwise it is narrowed and centered horizontally.
        // Example: a 4:3 window against 16:9 gives 1.333 / 1.778 = 0.75, so y = 0.125 and height =
        // 0.75.
        float scale_height = window_aspect / target_aspect;

        Rect rect = new Rect(0.0f, 0.0f, 1.0f, 1.0f);
        if (1.0f > scale_height)
        {
            //上下に黒帯.ポイントが残っちゃうかな…
            rect.x = 0;
            rect.width = 1;
            rect.y = (1.0f - scale_height) * 0.5f;
            rect.height = scale_height;
        }
        else
        {
            //左右に黒帯
            scale_height = 1.0f / scale_height;
            rect.x = (1.0f - scale_height) * 0.5f;
            rect.width = scale_height;
            rect.y = 0.0f;
            rect.height = 1.0f;
        }

        return rect;
    }

    void OnLevelWasLoaded()
    {
        SetAspect();
    }
}
