/*
 * Each frame writes the speed of the NekoMotion on the object named PlayerNeko into this object's
 * Text.
 */
using UnityEngine;
using UnityEngine.UI;
public class NekoSpeedText : MonoBehaviour
{

  public Text text;
  GameObject gObj;
  NekoMotion nekoMotion;

  void Start()
  {
    gObj = GameObject.Find("PlayerNeko");
    nekoMotion = gObj.GetComponent<NekoMotion>();
  }

  // Update is called once per frame
  void Update()
  {
    text = GetComponent<Text>();
    text.text = nekoMotion.speed.ToString();
  }
}
