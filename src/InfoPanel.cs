/*
 * Closes the info panel by destroying its own object when the back button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoPanel : BackButton
{
    //戻るボタンは親スクリプトで挙動制御
    public override void PushButton()
    {
        Destroy(this.gameObject);
    }
}
