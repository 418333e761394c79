/*
 * Runs the pause panel showing the leader neko's sleep image: back resumes through GameStart and
 * destroys the panel, while give up hands over to InGameManager.PushEndButtom without closing it.
 */
using UnityEngine;
using UnityEngine.UI;

public class StopPanel : MonoBehaviour {

    [SerializeField]
    private Image nekoImage;

    // Use this for initialization
    void Start () {
        NekoData currentNekoData = NekoDataManager.instance.GetNekoData(PlayerDataManager.instance.neko);
        nekoImage.sprite = currentNekoData.GetSleepImage();
    }

    // Unityイベント関数

    public void PushBackBoutton() {

        InGameManager.instance.GameStart();
        Destroy(this.gameObject);
    }

    public void PushGiveUpButton() {

        InGameManager.instance.PushEndButtom();
    }
}
