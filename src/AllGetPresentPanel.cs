/*
 * Confirmation panel for claiming every stored present at once: confirming plays a sound, claims
 * all presents, moves a tutorial waiting at stage 7 on to stage 8, then closes itself; back only
 * closes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class AllGetPresentPanel : MonoBehaviour
{
    public void PushAllGetButton(){

        AudioManager.instance.PlaySE("01_decision");

        PresentStock.instance.AllGetPresent();

        if(TutorialManager.instance.nowTutorialStage==TutorialManager.TUTORIARUSTAGE.TUTORIAL_7)
        {

            TutorialManager.instance.nowTutorialStage = TutorialManager.TUTORIARUSTAGE.TUTORIAL_8;
            TutorialMainManager.instance.SetTutorial6();
        }
        Destroy(gameObject);
    }
    public void PushBackButton()
    {
        AudioManager.instance.PlaySE("01_decision");

        Destroy(gameObject);
    }
}
