/*
 * Polls each frame until FirstSceneManager reports setup done and VersionCheck has finished
 * loading. It then either swaps the caution panel for the update panel or loads Title. PushButton
 * loads Main once setup is done, and Restart reruns the check and shows the caution panel again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FirstButton : MonoBehaviour
{
    GameObject GMGameObject;
    GameManager gameManagerCs;

    [SerializeField]
    private GameObject CautionPanel;

    [SerializeField]
    private GameObject UpdatePanel;

    [SerializeField]
    private FirstSceneManager firstSceneManager;

    void Start()
    {
        // Needs an object named "GameManager" in the scene; GameObject.Find returns null otherwise
        // and GetComponent would throw.
        GMGameObject = GameObject.Find("GameManager");
        gameManagerCs = GMGameObject.GetComponent<GameManager>();
        loop = Loop();
        StartCoroutine(loop);
    }

    private IEnumerator loop;
    public IEnumerator Loop()
    {
        while (true)
        {
            yield return null;

            // The search runs every frame and the loop never exits, so while an update is needed
            // the same panels are set on each frame.
            if (FindObjectOfType<FirstSceneManager>().isSetUp)
            {
                //バージョンのチェックが終了しているならボタンを操作できるようにする
                if (VersionCheck.isLoading)
                {
                    //バージョンの更新が必要になったら更新パネルを表示する
                    if (!VersionCheck.isLatestVersion)
                    {
                        CautionPanel.SetActive(false);
                        UpdatePanel.SetActive(true);
                    }
                    //最新版 -> タイトルへ
                    else
                    {
                        SceneManager.LoadScene("Title");
                    }
                }
            }
        }
    }

    /// <summary>
    /// ボタンが押されたときに呼ぶ
    /// </summary>
    public void PushButton()
    {
        if (FindObjectOfType<FirstSceneManager>().isSetUp)
        {
            SceneManager.LoadScene("Main");
        }
    }

    //バージョンチェック再通信
    public void Restart()
    {
        firstSceneManager.Restart();

        //パネル切り替え
        CautionPanel.SetActive(true);
        UpdatePanel.SetActive(false);
    }
}
