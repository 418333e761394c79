/*
 * Each frame shows the Count of InGameManager's NekoList minus one in this object's Text, so a
 * list of 5 entries displays 4.
 */
using UnityEngine;
using UnityEngine.UI;
public class NekoCountText : MonoBehaviour
{

  public Text text;
  GameObject gObj;
  NekoMotion nekoMotion;

  GameObject InGMGameObject;
  InGameManager inGameManagerCs;

  void Start()
  {
    InGMGameObject = GameObject.Find("InGameManager");
    inGameManagerCs = InGMGameObject.GetComponent<InGameManager>();
  }

  // Update is called once per frame
  void Update()
  {
    text = GetComponent<Text>();
    int count = inGameManagerCs.NekoList.Count - 1;
    text.text = count.ToString();
  }
}
