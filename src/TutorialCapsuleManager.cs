/*
 * When the capsule scene starts, prepares it for the two tutorial stages that reach it. Other
 * buttons are switched off through TutorialObjActive, and only the button to press next is
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialCapsuleManager : MonoBehaviour
{
    //------------
    // Inspase
    //------------
    [SerializeField]
    private Button ParkButton;
    [SerializeField]
    private Button GatyaButton;
    [SerializeField]
    private GameObject ParkArrow;
    [SerializeField]
    private GameObject GatyaArrow;
    [SerializeField]
    private GameObject Panel3;
    [SerializeField]
    private TutorialObjActive tutorialobjSet;
    

    private void Start()
    {
        // At stage 11, buttonoff runs before the gacha button is made interactable, so the gacha
        // button's enabled state is the one set last.
        if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_11)
        {
            tutorialobjSet.buttonoff();
            GatyaButton.interactable = true;
        }
        if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_12)
        {
            // Stage 12 needs an active object named PanelMaker, because GameObject.Find returns
            // null without one. Panel3 is spawned at the origin, and the guide arrow moves from
            // the gacha button to the park button.
            PanelMaker panelmaker = GameObject.Find("PanelMaker").GetComponent<PanelMaker>();
            panelmaker.CreatePanel(Panel3, Vector2.zero);
            tutorialobjSet.buttonoff();
            ParkButton.interactable = true;
            GatyaButton.interactable = false;
            GatyaArrow.SetActive(false);
            ParkArrow.SetActive(true);
        }
    }
}
