/*
 * At Start, hides the tutorial objects and then opens one button depending on the tutorial stage.
 * TUTORIAL_10 enables GatyaButton. TUTORIAL_13 enables MainButton and moves the arrow from
 * GatyaArrow to MainArrow. Any other stage leaves the buttons as they were.
 */
using UnityEngine;
using UnityEngine.UI;

public class TuorialParkManager : MonoBehaviour
{
    [SerializeField]
    private Button MainButton;

    [SerializeField]
    private Button GatyaButton;

    [SerializeField]
    private GameObject MainArrow;

    [SerializeField]
    private GameObject GatyaArrow;

    [SerializeField]
    private TutorialObjActive tutorialobjSet;

    void Start()
    {
        TutorialManager.instance.ObjActiveOff();


        if(TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_10)
        {
            tutorialobjSet.buttonoff();

            GatyaButton.interactable = true;
        }

        if(TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_13)
        {
            tutorialobjSet.buttonoff();

            MainButton.interactable = true;

            GatyaArrow.SetActive( false );
            MainArrow.SetActive( true );
        }

    }

}
