/*
 * Runs the in-game tutorial as a chain of timed steps. Each step replaces the tutorial text with
 * the one at nowTextNum and schedules the next step by name with Invoke. Init starts the chain
 * only at stage 2. Text3 to Text7 form a second chain, and Text8 onward starts from
 * TutorialCaptureUpdate once the count reaches five. At set points the steps advance
 * TutorialManager's stage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialGameManager : MonoBehaviour
{
    //-------------
    // Instance
    //-------------
    private static TutorialGameManager _instance = null;
    public static TutorialGameManager instance
    {
        get { return _instance; }
    }

    //------------
    // Inspaec
    //------------
    [SerializeField]
    public bool noCollision = true;

    IEnumerator loop;

    private void Awake()
    {
        // A duplicate destroys itself and returns before the coroutine starts.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        _instance = this;
        noCollision = true;

        loop = Loop();
        StartCoroutine(loop);
    }

	private void Start()
	{
        Init();
	}

    public IEnumerator Loop()
    {
        while (true)
        {
            yield return null;
        }
    }

	//--------------------------------------------------------------
	//初期処理
	//--------------------------------------------------------------
	public void Init()
	{
        // At stage 2 the screen goes black. StartFade runs after 0.5 s and fades in over 2 s, and
        // Text1 follows 2 s later, so the first text appears 2.5 s after Start.
        if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_2)
        {
            FadeManager.instance.BlackScreen();
            Invoke("StartFade",0.5f);
        }
	}

    public void StartFade()
    {
        FadeManager.instance.BlackFadeStart(2.0f,Fade.FADE_TYPE.FADE_IN);
        Invoke("Text1", 2.0f);
    }
	//--------------------------------------------------------------
	//テキスト系
	//--------------------------------------------------------------
	public void Text1()
	{
		TutorialTextManager.instance.AppearanceText((int)TutorialTextManager.instance.nowTextNum);
        Invoke("Text2",3.0f);
	}

	public void Text2()
	{
		// Text2 waits 3 s, then enables the next button through TutorialManager.
		TutorialTextManager.instance.DestoryText();
		TutorialTextManager.instance.AppearanceText((int)TutorialTextManager.instance.nowTextNum);
		Invoke("NextButtomActive",3.0f);
	}

	public void NextButtomActive()
	{
		TutorialManager.instance.ObjActiveOn();
	}

	public void NextButtom()
	{
        AudioManager.instance.Stop("01_home");
		// The stage advances before ChangeScene, so the scene loaded belongs to the new stage. For
		// example, stage 2 becomes 3 and loads TutorialGame2.
		TutorialManager.instance.NextTutorialStage();
		TutorialManager.instance.ChangeScene();
	}

	public void Text3()
	{
		TutorialTextManager.instance.AppearanceText((int)TutorialTextManager.instance.nowTextNum);
		// Texts 3 to 7 stay up for 7 s each, so Text7 runs 28 s after Text3.
		Invoke("Text4", 7.0f);
	}

	public void Text4()
	{
		TutorialTextManager.instance.DestoryText();
		TutorialTextManager.instance.AppearanceText((int)TutorialTextManager.instance.nowTextNum);
		Invoke("Text5", 7.0f);
	}

	public void Text5()
	{
		TutorialTextManager.instance.DestoryText();
		TutorialTextManager.instance.AppearanceText((int)TutorialTextManager.instance.nowTextNum);
		Invoke("Text6", 7.0f);
	}

	public void Text6()
	{
		TutorialTextManager.instance.DestoryText();
		TutorialTextManager.instance.AppearanceText((int)TutorialTextManager.instance.nowTextNum);
		Invoke("Text7", 7.0f);
	}

	public void Text7()
	{
		TutorialTextManager.instance.DestoryText();
		TutorialTextManager.instance.AppearanceText((int)TutorialTextManager.instance.nowTextNum);
        // Text7 ends the timed chain. It clears noCollision and advances the stage once.
        noCollision = false;
        TutorialManager.instance.NextTutorialStage();
	}

	public void Text8()
	{
		TutorialTextManager.instance.DestoryText();
		TutorialTextManager.instance.AppearanceText((int)TutorialTextManager.instance.nowTextNum);
        TutorialManager.instance.NextTutorialStage();
		Invoke("Text9",7.0f);
	}

	public void Text9()
	{
		TutorialTextManager.instance.DestoryText();
		TutorialTextManager.instance.AppearanceText((int)TutorialTextManager.instance.nowTextNum);
        TutorialManager.instance.NextTutorialStage();
        // Text8 and Text9 each advance the stage, and Text9 also sets the fever gauge to 0.7.
        FiverBarManager.instance.fiverGauge = 0.7f;
	}

	public void Text10()
	{
		TutorialTextManager.instance.DestoryText();
		TutorialTextManager.instance.AppearanceText((int)TutorialTextManager.instance.nowTextNum);
	}

    public void Text11()
    {
        TutorialTextManager.instance.DestoryText();
		// The next text appears 1 s later, and the game ends at 6 s.
		Invoke("AppText", 1.0f);
		Invoke("TutorialGameEnd", 6.0f);
    }

    public void AppText() 
    {
		TutorialTextManager.instance.AppearanceText((int)TutorialTextManager.instance.nowTextNum);
    }
	//---------------------------------------------------------
	//チュートリアル中のInGame用
    //---------------------------------------------------------
	public void TutorialCaptureUpdate(int num)
	{
		//Clearなるまで00000のイメージを表示
		NumberImage number = UnityEngine.Object.FindObjectOfType<NumberImage>();

		// Counts up to 5 are drawn into the Num1 child of the current text, and a count of exactly
		// 5 also goes through the clear branch. From 5 on, the clear branch runs only while
		// clearImage is inactive: it calls Clear and schedules Text8 3 s later.
		if (num <= 5)
		{
			int oneDrdigit = 1;
			number.NumberImageUpadte(num, oneDrdigit, new GameObject[] { TutorialTextManager.instance.nowtext.transform.Find("Num1").gameObject }, 0);
			oneDrdigit *= 10;
		}

		if (num >= 5)
		{
			if (TutorialTextManager.instance.nowtext.GetComponent<TutorialText>().clearImage.activeSelf == false)
			{
				TutorialTextManager.instance.nowtext.GetComponent<TutorialText>().Clear();
				Invoke("Text8", 3.0f);
			}
		}
	}

	public void TutorialGameEnd()
	{
        InGameManager.instance.TutorialEndProcess();
        // InGameManager ends the game first. After 0.96 s the stage advances and its scene is
        // loaded.
        Invoke("ChangeTutorialMain", 0.96f);
	}

    public void ChangeTutorialMain()
    {
		TutorialManager.instance.NextTutorialStage();
		TutorialManager.instance.ChangeScene();
    }
}
