/*
 * Stamps this object's PresentData with the current time and adds it to PresentStock. At tutorial
 * stage 16 it also ends the tutorial.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutoriaPanel : MonoBehaviour
{

    public void Present()
    {
        PresentData presentData = gameObject.GetComponent<PresentData>();

        presentData.presentDate = System.DateTime.Now;

        PresentStock.instance.AddPresent(presentData);

        // Stage 16 is set straight to TUTORIAL_END instead of being advanced. The Main scene is
        // loaded, the missions are initialised, NeedTutorialKey is saved as 0, the screen fades
        // in, and two user IDs are created.
        if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_16)
        {
            GameManager.instance.ChangeScene("Main");
            TutorialManager.instance.nowTutorialStage = TutorialManager.TUTORIARUSTAGE.TUTORIAL_END;

            DailyMissonManager.instance.InitDailymission();

            WeeklyMissionManager.instance.InitWeeklyMission();

            SaveData.instance.Set("NeedTutorialKey", 0, false);

            GameManager.instance.ApplicationData.isFirstStartUp = false;

            FadeManager.instance.BlackFadeStart(1.5f, Fade.FADE_TYPE.FADE_IN);

            GameManager.instance.CreateID(UserIDManager.IDNumber.ID1);

            GameManager.instance.CreateID(UserIDManager.IDNumber.ID2);
        }
    }
}
