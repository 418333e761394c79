using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Header gauge showing the stamina count. StaminaManager calls CheckStamina when the count
/// changes.
/// </summary>
public class StaminaGauge : MonoBehaviour
{
    Text text;                  //数値を表示するテキスト

    void Awake()
    {
        text = GetComponentInChildren<Text>();
    }

    void Start()
    {
        CheckStamina();
    }

    //スタミナの数を表示する
    public void CheckStamina()
    {
        text.text = StaminaManager.instance.staminaCount.ToString();
    }
}
