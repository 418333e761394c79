/*
 * Eases an orthographic camera toward a target size taken from InGameManager's NekoList count,
 * stepping 0.01 per frame and clamped to 5–7.05. In COUNT mode the target is 3.0 for the first 0.5
 * seconds, and in END mode it is always 3.0.
 */
using UnityEngine;

public class ZoomCamera2D : MonoBehaviour
{
    private Camera _camera;

    GameObject InGMGameObject;
    InGameManager inGameManagerCs;
    public float size = 5;

    private float sizeChange = 0.01f;

    private float cameraSizeMin = 5.0f;
    private float cameraSizeMax = 7.05f;

    private float waitTime = 0.5f;

    float timeleft = 1.0f;

    void Start()
    {
        InGMGameObject = GameObject.Find("InGameManager");
        inGameManagerCs = InGMGameObject.GetComponent<InGameManager>();

        _camera = GetComponent<Camera>();
        _camera.orthographicSize = size;
    }

    void Update()
    {
        // Ten extra entries span the full range: 1 entry gives 5.0, 11 give 7.05, each entry
        // adding 0.205; past 11 the clamp stops growth.
        float cameraSize = (cameraSizeMax - cameraSizeMin) / 10 * (inGameManagerCs.NekoList.Count - 1) + cameraSizeMin;

        if (inGameManagerCs.MODE == InGameManager.INGAMEMODE.COUNT)
        {
            waitTime -= Time.deltaTime;
            // waitTime is never reset, so the 0.5 s close-up target applies only during the first
            // COUNT phase this component sees.
            if (waitTime >= 0)
            {
                cameraSize = 3.0f;
            }
            else
            {
                cameraSize = (cameraSizeMax - cameraSizeMin) / 10 * (inGameManagerCs.NekoList.Count - 1) + cameraSizeMin;
            }
        }

        //決着なのに後ろに行っちゃうニャー
        if(inGameManagerCs.MODE == InGameManager.INGAMEMODE.END)
        {
            cameraSize = 3.0f;
        }

        // Within one step of the target the size stays, so it does not flip around it.
        if (Mathf.Abs(cameraSize - size) < sizeChange)
        {

        }
        else if (cameraSize < size)
        {
            // Steps are per frame, not per second: at 60 fps, going from 5 to 7.05 takes about 205
            // frames, roughly 3.4 seconds.
            size -= sizeChange;
            if (size < cameraSizeMin)
            {
                size = cameraSizeMin;
            }
        }
        else if (cameraSize > size)
        {
            size += sizeChange;
            if (size > cameraSizeMax)
            {
                size = cameraSizeMax;
            }
        }

        _camera.orthographicSize = size;
    }
}
