/*
 * Owns the countdown logos as children: Start hides them all, and CountStart plays Count3 and sets
 * IsCount. The logo chain later calls FinishCount to clear the flag and turn neko collisions on.
 */
using UnityEngine;

public class StartCountControll : MonoBehaviour {

    private bool isCount;

    public bool IsCount {
        get { return isCount; }
        set { isCount = value; }
    }



    void Start()
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            Transform childTransform = this.transform.GetChild(i);
            // Every child must have an Animator, since its gameObject is used to hide the child.
            Animator childAnimation = childTransform.GetComponent<Animator>();
            childAnimation.gameObject.SetActive(false);
        }
    }

    public void CountStart()
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            Transform childTransform = this.transform.GetChild(i);

            // Only the first child named Count3 starts; if none exists, nothing plays and IsCount
            // is unchanged.
            if (childTransform.name == "Count3")
            {
                Animator childAnimation = childTransform.GetComponent<Animator>();
                childAnimation.gameObject.SetActive(true);
                childAnimation.PlayInFixedTime(0);
                IsCount = true;
                return;
            }
        }
    }

    public void FinishCount() {
        IsCount = false;
        InGameManager.instance.NekoCollisionOn();
    }

    public void Init()
    {
        // Each of the four named children must exist, because Find returns null and .gameObject
        // then throws.
        GameObject c3 = this.transform.Find("Count3").gameObject;
        GameObject c2 = this.transform.Find("Count2").gameObject;
        GameObject c1 = this.transform.Find("Count1").gameObject;
        GameObject s = this.transform.Find("CountStart").gameObject;

        c3.SetActive(false);
        c2.SetActive(false);
        c1.SetActive(false);
        s.SetActive(false);
    }


}
