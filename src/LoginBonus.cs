/*
 * Login bonus screen. Days before the saved consecutive-login count are shown as already received.
 * The day at that count animates, and its PresentData is timestamped and queued in PresentStock.
 * Closing it returns to the main state and opens the login news panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoginBonus : BackButton
{
    [SerializeField]
    private GameObject[] logindays;

    private void Start()
    {
        Set();
    }

    private void Set()
    {
        var logincount = SaveData.instance.LoadInt("ContinuousLoginNumKey");
        for (int i = 0; i < logindays.Length; i++)
        {
            // Example: a count of 3 marks days 0–2 and gifts day 3. If the count is at least
            // logindays.Length, no day is gifted.
            if (i < logincount)//ログインを保存しているポイントよりも前の場合
            {
                logindays[i].GetComponent<LoginBonusContets>().Set();
            }
            else if (i == logincount) //押したところだったら
            {
                logindays[i].GetComponent<LoginBonusContets>().StartAnimation();
                PresentData data = logindays[i].GetComponent<PresentData>();
                data.presentDate = System.DateTime.Now;
                PresentStock.instance.AddPresent(data);
               

            }
        }

       
    }

    public override void PushButton()
    {
        AudioManager.instance.PlaySE("01_decision");

        GameManager.instance.gameScene = GameManager.GameScene.GAMESTATE_MAIN;
        // The scene manager is looked up by object name, so the object must be named
        // "MainSceneManager".
        MainSceneManager mainScene = GameObject.Find("MainSceneManager").GetComponent<MainSceneManager>();
        mainScene.CreateLoguinNewsPanel();

        Destroy(this.gameObject);

      
    }
}
