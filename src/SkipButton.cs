/*
 * Finds the scene's ResultManager at start and, when pressed, only sets its skipFlag; NextButton
 * clears that flag when leaving the result screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SkipButton : MonoBehaviour
{
    private GameObject resultGameObject;
    private ResultManager resultManagerCs;

    // Use this for initialization
    void Start()
    {
        resultGameObject = GameObject.Find("ResultManager");
        resultManagerCs = resultGameObject.GetComponent<ResultManager>();
    }

    /// <summary>
    /// ボタンが押されたときに呼ぶ
    /// </summary>
    public void PushButton()
    {
        resultManagerCs.skipFlag = true;
    }
}
