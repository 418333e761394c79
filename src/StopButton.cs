/*
 * Runs the pause button: each frame it lets its Image receive clicks only while InGameManager is
 * in RUN mode. On press it pauses the game and spawns the stop panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StopButton : MonoBehaviour {

    [SerializeField]
    private MiddlePanelMaker MiddlePanelMaker;

    [SerializeField]
    private GameObject stopPanel;

    private IEnumerator loop;

    private Image buttonImage;

    // Use this for initialization
    void Start () {
        loop = Loop();
        StartCoroutine(loop);
    }

    IEnumerator Loop() {
        while (true)
        {
            buttonImage = this.gameObject.GetComponent<Image>();

            if (InGameManager.instance.MODE == InGameManager.INGAMEMODE.RUN)
            {
                if(buttonImage.raycastTarget == false)
                {
                    buttonImage.raycastTarget = true;
                }
            }
            else
            {
                // Any mode other than RUN disables raycasts, so the button cannot be pressed then.
                if (buttonImage.raycastTarget == true)
                {
                     buttonImage.raycastTarget = false;
                }
            }

            yield return null;
        }
    }

    // Unityイベント関数

    public void PushStopButton() {

        // Pauses first, then creates the stop panel at Vector2.zero through MiddlePanelMaker.
        InGameManager.instance.GameStop();

        GameObject stopPanelObj = MiddlePanelMaker.CreatePanel(stopPanel, Vector2.zero);
    }
}
