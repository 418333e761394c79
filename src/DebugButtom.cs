/*
 * Drives a debug button. In the in-game scene, a coroutine enables its Button only while
 * InGameManager's mode is RUN. Each push handler opens DebugPanel through MiddlePanelMaker, and
 * the stop handler calls GameStop first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DebugButtom : MonoBehaviour
{
    [SerializeField]
    private MiddlePanelMaker MiddlePanelMaker;
    [SerializeField]
    private GameObject DebugPanel;

    private IEnumerator loop;

    private Button button;

    void Start()
    {
        // Outside GAMESTATE_INGAME no loop starts, so the button keeps the interactable state it
        // has in the scene.
        if (GameManager.instance.gameScene == GameManager.GameScene.GAMESTATE_INGAME)
        {
            loop = Loop();
            StartCoroutine(loop);
        }
    }

    private IEnumerator Loop()
    {
        while (true)
        {
            // The Button is fetched again every frame; the loop yields once per frame and never
            // ends on its own.
            button = gameObject.GetComponent<Button>();
            if (InGameManager.instance.MODE == InGameManager.INGAMEMODE.RUN)
            {
                if (button.interactable == false)
                {
                    button.interactable = true;
                }
            }
            else
            {
                if (button.interactable == true)
                {
                    button.interactable = false;
                }
            }

            yield return null;
        }
    }

    public void PushStopButton()
    {
        InGameManager.instance.GameStop();
        GameObject _panel = MiddlePanelMaker.CreatePanel(DebugPanel, Vector2.zero);
    }

    public void MainDebugButtom()
    {
        GameObject _panel = MiddlePanelMaker.CreatePanel(DebugPanel, Vector2.zero);
    }

    public void ParkDebugButtom()
    {
        GameObject _panel = MiddlePanelMaker.CreatePanel(DebugPanel, Vector2.zero);
    }
}
