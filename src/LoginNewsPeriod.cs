/*
 * Resets the saved login-news value on Awake: to 0 on a first login, and back to 0 when it was
 * left at SHOW_NOW.
 */
using UnityEngine;

public class LoginNewsPeriod : EventBase
{
    /// <summary>
    /// 初期化
    /// </summary>
    public override void InitializeContent()
    {
    }

    private void Awake()
    {
        // Awake reads GameManager.instance and SaveData.instance, so both must exist before this
        // component is awakened.
        if (GameManager.instance.loginInfo == ApplicationData.LOGINSTATE.FIRST)
        {
            SaveData.instance.SaveInt("LoginNewsKey", 0, false);
        }
        else if (SaveData.instance.LoadInt("LoginNewsKey", 0, false) == (int)LoginNewsCheck.SHOW_NOW)
        {
            SaveData.instance.SaveInt("LoginNewsKey", 0, false);
        }
    }
}
