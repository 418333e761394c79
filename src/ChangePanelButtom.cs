/*
 * A button under a MiddlePanelMaker that swaps panels. Start takes the MiddlePanelMaker from the
 * parent object, so Start must run before a press. Each handler asks it to create the serialized
 * Panel at (0, 0) and then removes this button.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangePanelButtom : MonoBehaviour
{

    private MiddlePanelMaker MiddlePanelMaker;//サイズ調整用のスクリプト

    [SerializeField]
    GameObject Panel;

    [SerializeField]
    GameObject iOSPanel;

    private void Start()
    {
        GameObject parentObject = this.gameObject.transform.parent.gameObject;//親の取得

        MiddlePanelMaker = parentObject.GetComponent<MiddlePanelMaker>();
    }


    public void InfoToPresent()
    {
        MiddlePanelMaker.CreatePanel(Panel, new Vector2(0, 0));

        Destroy(this.gameObject);
    }

    public void PresentToInfo()
    {

        MiddlePanelMaker.CreatePanel(Panel, new Vector2(0, 0));

        Destroy(this.gameObject);
    }

}
