/*
 * Counts frames and, once at least half a second of real time has passed, shows frames divided by
 * elapsed time; for example 31 frames over 0.5 s shows 62.
 */
using UnityEngine;
using UnityEngine.UI;
public class FpsMeasure : MonoBehaviour
{
  private int frameCount;
  private float prevTime;
  public Text text;

  void Start()
  {
    frameCount = 0;
    prevTime = 0.0f;
  }

  void Update()
  {
    ++frameCount;

    float time = Time.realtimeSinceStartup - prevTime;

    if (time >= 0.5f)
    {
      float fps = frameCount / time;

      text = GetComponent<Text>();
      text.text = fps.ToString();
      frameCount = 0;
      prevTime = Time.realtimeSinceStartup;
    }
  }
}
