/*
 * Toggles the "don't show login news" setting: the saved LoginNewsKey switches between SHOW_NOW
 * and SHOW_DONOT, and the check image shows when it is SHOW_DONOT.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoginNewsPanel : MonoBehaviour
{
    [SerializeField]
    private GameObject DoNotShowCheckImage;

    public void DoNotShowButton()
    {
        if(SaveData.instance.LoadInt("LoginNewsKey") == (int)LoginNewsCheck.SHOW_NOW)
        {
            DoNotShowCheckImage.SetActive(true);

            SaveData.instance.SaveInt("LoginNewsKey", (int)LoginNewsCheck.SHOW_DONOT);
        }
        else
        {
            DoNotShowCheckImage.SetActive(false);

            SaveData.instance.SaveInt("LoginNewsKey", (int)LoginNewsCheck.SHOW_NOW);
        }
    }
}
