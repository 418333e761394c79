/*
 * Handles the result screen's next button, acting only while ResultManager.EndFlag is set. It
 * either opens the result movie panel, or returns to Main (TutorialMain at tutorial stage 16) with
 * the home BGM and resets the result flags.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextButton : MonoBehaviour
{
    private GameManager gameManagerCs;
    private ResultManager resultManager;

    public bool testResult;

    // Use this for initialization
    void Start()
    {
        // testResult skips the GameManager lookup, but PushButton's scene-change branch writes to
        // gameManagerCs and needs it set.
        if(!testResult)
            gameManagerCs = GameObject.Find("GameManager").GetComponent<GameManager>();

        resultManager = GameObject.Find("ResultManager").GetComponent<ResultManager>();
    }

    /// <summary>
    /// ボタンが押されたときに呼ぶ
    /// </summary>
    public void PushButton()
    {
        if (resultManager.EndFlag)
        {
            if (resultManager.movieflag)
            {
                resultManager.ResultMoviePanelCreate();
                // Clearing EndFlag makes presses do nothing until EndFlag is true again.
                resultManager.EndFlag = false;
                return;
            }

            resultManager.resultState = ResultManager.ResultState.RESULTSTATE_CAT;

            gameManagerCs.gameScene = GameManager.GameScene.GAMESTATE_MAIN;
            if(TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_16) SceneManager.LoadScene("TutorialMain");
            else SceneManager.LoadScene("Main");

            AudioManager.instance.Stop("06_ingame_result");
            AudioManager.instance.PlayBGM("01_home",true);

            resultManager.skipFlag = false;
            resultManager.EndFlag = true;
        }
    }
}
