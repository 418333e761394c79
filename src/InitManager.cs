/*
 * Polls once per frame until the NekoDataManager, ToyDataManager and AudioManager singletons
 * exist. It then creates a PresentStock object if there is none, starts the home music and loads
 * TutorialMain on first start-up or Main otherwise.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 実行準備完了コールシーン
/// </summary>
public class InitManager : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(Loop());
    }

    public IEnumerator Loop()
    {
        for (; ; )
        {
            yield return null;
            // データロード完了チェック.
            if (NekoDataManager.instance != null && ToyDataManager.instance != null && AudioManager.instance != null)
            {
                if (PresentStock.instance == null)
                {
                    GameObject PresentStockObj = new GameObject("PresentStock", typeof(PresentStock));
                }
                
                // ゲームシーンにシーン遷移する.
                AudioManager.instance.PlayBGM("01_home",true);
                if (GameManager.instance.ApplicationData.isFirstStartUp)
                {
                    GameManager.instance.ChangeScene("TutorialMain");
                    // The tutorial scene value is what makes InGameManager.Loop run the tutorial
                    // updates.
                    GameManager.instance.gameScene = GameManager.GameScene.GAMESTATE_TUTORIAL;
                }
                else
                {
                    GameManager.instance.ChangeScene("Main");
                }
            }
        }
    }
}
