/*
 * Hands the serialized page arrows to the scroll view found by name and hides them at the ends.
 * The back arrow hides at page index 0 and the next arrow at -sizehikaku, so indices run from 0
 * down to a negative bound. Both arrows stay hidden during TUTORIAL_14, and the button handlers
 * forward to page turning.
 */
using UnityEngine;
using UnityEngine.UI;

public class NekoDictionaryButton : MonoBehaviour {

	PageScrollRect pageScrollCs;

	[SerializeField]
	GameObject NextArrow;
	[SerializeField]
	GameObject BackArrow;

    
   
  
    void Start ()
    {
        
        GameObject gameobject = GameObject.Find("Scroll View");
        pageScrollCs = gameobject.GetComponent<PageScrollRect>();

		pageScrollCs.NextArrow = NextArrow;
		pageScrollCs.BackArrow = BackArrow;

        if (pageScrollCs.pageIndex == 0)
        {
            pageScrollCs.BackArrow.SetActive(false);
        }
        if (pageScrollCs.pageIndex == -pageScrollCs.sizehikaku)
        {
            pageScrollCs.NextArrow.SetActive(false);
        }


        if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_14)
        {
            pageScrollCs.BackArrow.SetActive(false);
            pageScrollCs.NextArrow.SetActive(false);
        }

    }
	
	public void PushArrowNext()
	{
		{
			pageScrollCs.NextPage();

		}
	}
	
	public void PushArrowBuck()
	{
		{
			pageScrollCs.BuckPage();
		}
	}
}
