/*
 * Each frame writes the size value of the ZoomCamera2D on the object named Main Camera into this
 * object's Text component.
 */
using UnityEngine;
using UnityEngine.UI;
public class CameraDistanceText : MonoBehaviour
{

  public Text text;
  GameObject gObj;
  ZoomCamera2D zoomCamera2D;

  void Start()
  {
    gObj = GameObject.Find("Main Camera"); //名前から検索する時に使う
    zoomCamera2D = gObj.GetComponent<ZoomCamera2D>();
  }

  // Update is called once per frame
  void Update()
  {
    text = GetComponent<Text>();
    text.text = zoomCamera2D.size.ToString();
  }
}
