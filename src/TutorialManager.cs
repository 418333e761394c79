/*
 * Keeps the current tutorial stage in a singleton and maps some stages to scenes. FirstSetUp sets
 * a stage and loads its scene. Other managers call NextTutorialStage and then ChangeScene, so the
 * scene follows the new stage.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour
{

    //-------------
    // Instance
    //-------------
    private static TutorialManager _instance = null;
    public static TutorialManager instance
    {
        get { return _instance; }
    }


    public enum TUTORIARUSTAGE
    {
        TUTORIAL_1,         // 初回起動時操作説明、ノリツッこみ説明
        TUTORIAL_2,
        TUTORIAL_3,	        // 説明読めよー
        TUTORIAL_4,	        // なんか震えてるぞー
        TUTORIAL_5,	        // どんどん震えてるぞー
        TUTORIAL_6,	        // ノリツッこむぞ！
        TUTORIAL_7,	        // パンダが来る知らせを受けて
        TUTORIAL_8,	        // パンダ図鑑もってますよ
        TUTORIAL_9,	        // パンダに会いに行こうね？
        TUTORIAL_10,        // もうすぐほら、おいでになられる
        TUTORIAL_11,        // ガチャおこな？
        TUTORIAL_12,        // パンダ出たねー
        TUTORIAL_13,        // 素晴らしいねー
        TUTORIAL_14,        // パンダ図鑑見よう！
        TUTORIAL_15,        // もう一回遊べますよー。遊べー。、
        TUTORIAL_16,        // プレゼント読めよー
        TUTORIAL_17,        // あげるねー
        TUTORIAL_END,
    }

    /// <summary>
    /// FirstSetUp and NextTutorialStage set this, and TutoriaPanel sets TUTORIAL_END directly.
    /// </summary>
    public TUTORIARUSTAGE nowTutorialStage { get; set; }

	private void Awake()
	{
		if (instance != null)
		{
			Destroy(gameObject);
			return;
		}
		_instance = this;
	}

	public void ObjActiveOff()
	{
		// Both toggles look up an object named TutorialObjActive on every call, so it must exist
		// in the current scene.
		GameObject obj = GameObject.Find("TutorialObjActive");
		obj.GetComponent<TutorialObjActive>().Off();
	}

	public void ObjActiveOn()
	{
		GameObject obj = GameObject.Find("TutorialObjActive");
		obj.GetComponent<TutorialObjActive>().On();
	}

	//最初のシーンのセットアップ
	public void FirstSetUp(TUTORIARUSTAGE stage = TUTORIARUSTAGE.TUTORIAL_1)
	{
		nowTutorialStage = stage;

        ChangeScene();
    }

	//遷移先の設定
	public void ChangeScene()
	{
		// Only stages 1, 2, 3 and 7 load a scene, and any other stage leaves the current scene as
		// it is. Stage 1 also sets the tutorial game state, and stages 2 and 3 destroy the current
		// text first.
		switch (nowTutorialStage)
		{
			case TUTORIARUSTAGE.TUTORIAL_1:
                GameManager.instance.ChangeScene("Init");
                GameManager.instance.gameScene = GameManager.GameScene.GAMESTATE_TUTORIAL;
				break;
			case TUTORIARUSTAGE.TUTORIAL_2:
				TutorialTextManager.instance.DestoryText();
				GameManager.instance.ChangeScene("TutorialGame");
				break;
			case TUTORIARUSTAGE.TUTORIAL_3:
				TutorialTextManager.instance.DestoryText();
                GameManager.instance.ChangeScene("TutorialGame2");

				break;
			case TUTORIARUSTAGE.TUTORIAL_4:

                break;
			case TUTORIARUSTAGE.TUTORIAL_5:
				
				break;
			case TUTORIARUSTAGE.TUTORIAL_6:
				
				break;
			case TUTORIARUSTAGE.TUTORIAL_7:
				GameManager.instance.ChangeScene("TutorialMain");
				break;
		}

	}

	public void NextTutorialStage()
	{
		// Moves to the next enum value by its integer, for example TUTORIAL_16 (15) becomes
		// TUTORIAL_17 (16). Nothing stops at TUTORIAL_END, so a further call gives an unnamed
		// value.
		int addNums = (int)nowTutorialStage;
		addNums++;
		nowTutorialStage = (TUTORIARUSTAGE)addNums;
	}


}
