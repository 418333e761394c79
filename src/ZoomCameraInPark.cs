/*
 * Zooms a park camera to the sizes in zoomSize by easing from the current size over duration
 * seconds, and scales two background RectTransforms to match. ZoomIn or ZoomOut moves sizeIndex
 * one step and records the start and the change. StartEasing must then be called to run the
 * animation, while Update writes size to the camera every frame.
 */
using UnityEngine;

public class ZoomCameraInPark : MonoBehaviour
{
    private Camera _camera;

    [SerializeField]
    private int sizeIndex;

    private float startValue;　//初期値
    private float targetValue;　//変化したい値
    [SerializeField]
    private Easing.TYPE easetype; //イージングの種類

    [SerializeField]
    private float[] zoomSize;

    public float size = 10.0f;

    private float sizeChange = 0.01f;
    //どんくらいの時間中に移動するのか
    [SerializeField]
    private float duration = 0.5f;

    private bool isZoom;

    private float nowTime;

    [SerializeField]
    private Vector2 rectSize;

    [SerializeField]
    private RectTransform transBG;

    [SerializeField]
    private RectTransform transPrev;

    void Start()
    {
        _camera = GetComponent<Camera>();
        _camera.orthographicSize = size;

        startValue = size;

        
        // Backgrounds scale with size relative to 5: at the default size 10 each becomes twice
        // rectSize.
        float bgLength = size / 5.0f;
        Vector2 targetSize = new Vector2(rectSize.x *  bgLength, rectSize.y * bgLength);
        transBG.sizeDelta = targetSize;
        transPrev.sizeDelta = targetSize;
    }

    void Update()
    {
        _camera.orthographicSize = size;

        if (!isZoom) return;

        Easing.Easing easing = new Easing.Easing();  //Easingを使用できるようにするおまじない

        nowTime += Time.deltaTime;

        // Clamping nowTime to duration makes the last frame use the easing's end time before
        // isZoom is cleared.
        if (nowTime>duration) //もし経過時間が全体の時間を超えていたら
        {
            nowTime = duration; //全体の時間と経過時間を一致させる
            isZoom = false;
        }
        
        // targetValue is passed as the change with 0.0 as the start, so the eased result is an
        // offset added to startValue.
        float zoom = (float)easing.calcEasing(nowTime, duration, targetValue, 0.0f, easetype);//double型をfloat型にキャスト

        size = startValue + zoom;
        float bgLength = size / 5.0f;
        Vector2 targetSize = new Vector2(rectSize.x * bgLength, rectSize.y * bgLength);
        transBG.sizeDelta = targetSize;
        transPrev.sizeDelta = targetSize;
    }

    public bool ZoomIn()
    {
        // At index 0 nothing changes and false is returned; neither method starts easing by
        // itself.
        if(sizeIndex - 1 >= 0)
        {
            SetZoomCamera(sizeIndex -1);
            sizeIndex--;
            return true;
        }

        return false;
    }

    public bool ZoomOut()
    {
        if (sizeIndex + 1 < zoomSize.Length)
        {
            SetZoomCamera(sizeIndex + 1);
            sizeIndex++;
            return true;
        }

        return false;
    }

    public void SetZoomCamera(int index)
    {
        startValue = size;
        // Example: from size 10 to an entry of 8, targetValue is -2.
        targetValue = zoomSize[index] - startValue;
    }

    public void StartEasing()
    {
        isZoom = true;
        nowTime = 0.0f;
    }
}
