/*
 * Menu panel for the gift list. During tutorial stage 7 its change button is disabled. The all-get
 * button opens a board through the scene's PanelMaker, and a row's tap opens a single-gift board
 * under this panel, bound to that row's PresentObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class PresentMenuPanel : MonoBehaviour
{
    [SerializeField]
    private GameObject allGetBoard;
    [SerializeField]
    private GameObject oneGetBoard;
    [SerializeField]
    private Button ChangeButton;

    // Start is called before the first frame update
    public void Start()
    {
        if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_7)
        {
            ChangeButton.interactable = false;
        }
    }


    public void CreateAllGetBoard()
    {
        FindObjectOfType<PanelMaker>().CreatePanel(allGetBoard, Vector2.zero);
        AudioManager.instance.PlaySE("01_decision");
    }

    public void CreateOneGetBoard(PresentObject present)
    {
        GameObject obj;
        obj = CreateObject.CreateGameObject(oneGetBoard, transform);
        obj.GetComponent<OneGetBoard>().presentObj = present;
        obj.GetComponent<OneGetBoard>().SetUp(present);
        AudioManager.instance.PlaySE("01_decision");
    }
}
