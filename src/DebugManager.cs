/*
 * Keeps a single DebugManager alive across scenes and, after each level load, destroys every
 * object tagged Debug unless DebugMode is set.
 */
using UnityEngine;

public class DebugManager : MonoBehaviour
{
  private static DebugManager _instance = null;

  private DebugManager()
  {
  }

  public static DebugManager instance
  {
    get { return _instance; }
  }

  void Awake()
  {
    // 確認しやすいよう、singletonの確認をAwakeで行っています。
    if (instance != null)
    {
      // A later copy destroys its whole GameObject, so the DebugMode value of the first instance
      // is the one that stays in effect.
      Destroy(this.gameObject);
      return;
    }

    _instance = this;
    DontDestroyOnLoad(this.gameObject);
  }

  public bool DebugMode; //デバッグボタンを出現させる

  void OnLevelWasLoaded()
  {
    //デバッグモードなら
    if (DebugMode == true)
    {
      return;
    }

    GameObject[] debugObj = GameObject.FindGameObjectsWithTag("Debug");
    foreach (var obj in debugObj)
    {
      Destroy(obj);
    }
  }
}
