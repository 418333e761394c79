/*
 * Prepares the main screen for the tutorial stages that pass through it. Each stage switches
 * buttons off through TutorialObjActive, enables the next button, moves the guide arrow and
 * sometimes spawns a panel. Start handles stages 7, 14 and 16 when the scene loads. SetTutorial6,
 * SetTutorial7 and SetTutorial13 act only at stages 8, 9 and 15 and do nothing at other stages.
 * The first instance is kept as the static instance, and later copies destroy themselves.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialMainManager : MonoBehaviour
{
    //------------
    // Instance
    //------------
    private static TutorialMainManager _instance = null;
    public static TutorialMainManager instance
    {
        get { return _instance; }
    }

    //------------
    // Inspace
    //------------
    [SerializeField]
    private Button PresentButton;

    [SerializeField]
    private Button DictinaryButton;

    [SerializeField]
    private Button GameButton;

    [SerializeField]
    private Button ParkButton;

    [SerializeField]
    private Button panelBackButton;

    [SerializeField]
    private GameObject Dictinaryrrow;

    [SerializeField]
    private GameObject GameArrow;

    [SerializeField]
    private GameObject PresentArrow;

    [SerializeField]
    private GameObject panelBackArrow;

    [SerializeField]
    private GameObject parkArrow;

    [SerializeField]
    private GameObject TutorialButton;

    [SerializeField]
    private TutorialObjActive tutorialobjSet;

    [SerializeField]
    private GameObject TutorialPanel1;

    [SerializeField]
    private GameObject TutorialPanel2;

	[SerializeField]
	private GameObject TutorialPanel4;

    private void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        _instance = this;
    }

	private void Start()
	{
        // The tutorial button stays visible only at stage 1.
        if(TutorialManager.instance.nowTutorialStage != TutorialManager.TUTORIARUSTAGE.TUTORIAL_1)
        {
            TutorialButton.SetActive(false);
        }
        if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_7)
		{
            tutorialobjSet.buttonoff();
            PresentButton.interactable = true;
            PresentArrow.SetActive(true);
			// Stage 7 needs an object named PanelMaker to spawn TutorialPanel1 at the origin.
			PanelMaker panelmaker = GameObject.Find("PanelMaker").GetComponent<PanelMaker>();
			panelmaker.CreatePanel(TutorialPanel1, Vector2.zero);    
		}

		if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_14)
		{
            tutorialobjSet.buttonoff();
            DictinaryButton.interactable = true;
            Dictinaryrrow.SetActive(true);
            GameArrow.SetActive(false);
		}

		// Stage 16 only shows TutorialPanel4. TutoriaPanel.Present finishes the tutorial from this
		// stage.
		if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_16)
		{
            tutorialobjSet.buttonoff();
			PanelMaker panelmaker = GameObject.Find("PanelMaker").GetComponent<PanelMaker>();
			panelmaker.CreatePanel(TutorialPanel4, Vector2.zero);    
		}
	}

	public void SetTutorial6()
	{
		if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_8)
		{
			// Stage 8 moves the arrow from the present button to the panel's back button.
			tutorialobjSet.buttonoff();
			panelBackButton.interactable = true;
			panelBackArrow.SetActive(true);
			PresentArrow.SetActive(false);
		}
	}

	//プレゼントトのもどるボタンを押下時
	public void SetTutorial7()
	{
		if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_9)
		{
			// Stage 9 spawns TutorialPanel2 and moves the arrow from the back button to the park
			// button.
			tutorialobjSet.buttonoff();
            PanelMaker panelmaker = GameObject.Find("PanelMaker").GetComponent<PanelMaker>();
            panelmaker.CreatePanel(TutorialPanel2,Vector2.zero);
			ParkButton.interactable = true;			
			parkArrow.SetActive(true);
			panelBackArrow.SetActive(false);

		}
	}

	//遊ぶボタンを押下時トーク
	public void SetTutorial13()
	{
        if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_15)
        {
            tutorialobjSet.buttonoff();
            // Stage 15 moves the arrow from the dictionary button to the game button.
            GameButton.interactable = true;
            Dictinaryrrow.SetActive(false);
            GameArrow.SetActive(true);
        }
	}

    public void TutorialNextButtom()
    {
        // The stage advances before ChangeScene, so the scene loaded belongs to the new stage.
        // From stage 6 this loads TutorialMain.
        TutorialManager.instance.NextTutorialStage();
        TutorialManager.instance.ChangeScene();
    }

}
