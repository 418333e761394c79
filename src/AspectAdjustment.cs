/*
 * Keeps one persistent instance across scenes that sets the width/height match of every
 * CanvasScaler from the current screen aspect. It does this in Awake and again after each scene
 * load, when it also recolors the main camera background. Adjustment records whether the screen
 * differed from 16:9 by more than 0.01.
 */
using UnityEngine;
using UnityEngine.UI;

public class AspectAdjustment : MonoBehaviour
{
    [HideInInspector]
    public bool Adjustment;

    static AspectAdjustment _instance = null;
    public static AspectAdjustment instance { get { return _instance; } } //*必須

    private void Awake()
    {
        //シーン間で１つしか存在できない処理
        //**必須
        if (instance != null)
        {
            // A second instance destroys its own object and returns, so only the first one
            // survives and keeps running after loads.
            Destroy(gameObject);
            return;
        }
        _instance = this;
        DontDestroyOnLoad(gameObject);
        //--------------------

        Adjustment = false;

        SetCanvas();
    }

    private void SetCanvas()
    {
        //CanvasScaler
        float Aspect = 1920f / 1080;
        float AspectNow = (float)Screen.width / (float)Screen.height;
        float AspectDiff = Aspect - AspectNow;
        AspectDiff = Mathf.Abs(AspectDiff);
        if (AspectDiff > 0.01)
        {
            Aspect = 4f / 3;
            Adjustment = true;
        }

        // Any screen not within 0.01 of 16:9 is measured against 4:3 instead. Examples: 16:9 gives
        // width 1 and h 0; 4:3 also gives h 0; 2:1 gives width 1.5 and h ≈ 0.333.
        float width = AspectNow / Aspect;
        float h = 1f / width;
        h = 1 - h;

        var canvasScalers = FindObjectsOfType<CanvasScaler>();
        foreach (var canvasScaler in canvasScalers)
        {
            canvasScaler.matchWidthOrHeight = h;
        }
    }

    private void SetCameracalar()
    {
        Camera mainCamera = Camera.main;
        float r = 149f / 255f;
        float g = 224f / 255f;
        float b = 124f / 255f;
        float a = 5f / 255f;
        mainCamera.backgroundColor = new Color(r, g, b, a);
    }

    void OnLevelWasLoaded()
    {
        SetCanvas();
        SetCameracalar();
    }
}
