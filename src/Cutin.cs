/*
 * Holds animation event handlers for the cut-in; clearing IsAnimation at the end lets
 * TomoNekoCutIn show its next queued neko.
 */
using UnityEngine;

public class Cutin : MonoBehaviour {

    [SerializeField]
    private TomoNekoCutIn ct;

    public void AnimationEnd()
    {
        ct.IsAnimation = false;
        this.gameObject.SetActive(false);
    }

    public void SePlay()
    {
        AudioManager.instance.PlaySE("eye-shine1", false);
    }
}
