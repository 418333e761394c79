/*
 * AnimationEnd raises animaend so other code can poll it; nothing here resets it.
 */
using UnityEngine;

public class TutorialClearImage : MonoBehaviour
{
    public bool animaend;

    public void AnimationEnd()
    {
        animaend = true;
    }
}
