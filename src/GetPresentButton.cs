/*
 * Button relay that asks the scene's PresentMenuPanel to open either the claim-all board or a
 * single-present board for the PresentObject on this button or a parent.
 */
using UnityEngine;

public class GetPresentButton : MonoBehaviour {

    public void AllGetButton()
    {
        FindObjectOfType<PresentMenuPanel>().CreateAllGetBoard();
    }

    public void PushGetButton()
    {

        FindObjectOfType<PresentMenuPanel>().CreateOneGetBoard(SetPresentObject());
        AudioManager.instance.PlaySE("01_decision");
    }

    public PresentObject SetPresentObject()
    {
        return GetComponentInParent<PresentObject>();
    }
}
