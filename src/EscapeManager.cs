/*
 * Keeps one object alive across scene loads that checks every frame for the Android back key and
 * opens the assigned escape panel through the current scene's PanelMaker. Awake sets the static
 * instance and starts an endless coroutine. The coroutine looks up PanelMaker by name on each
 * press, so it works in whichever scene is loaded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EscapeManager : MonoBehaviour
{
    private static EscapeManager _instance = null;
    public static EscapeManager instance { get { return _instance; } }
    [SerializeField]
    private GameObject EscapePanel;

    private void Awake()
    {
        //ゲームシーン開始時から残す
        if (instance != null)
        {
            // A second copy, such as one in a scene that loads again, destroys itself, so only the
            // first instance and its coroutine keep running.
            Destroy(gameObject);
            return;
        }

        _instance = this;
        DontDestroyOnLoad(this.gameObject);

        //常にループ処理させる
        StartCoroutine(loop());
    }
    
    //バックキーが押された際の挙動を配置する。
    public IEnumerator loop()
    {
        while(true)
        {
            // Yielding null first makes the loop resume once per frame, so the key check below
            // runs every frame without blocking.
            yield return null;//毎ループの実装 その処理の終了を待ってから次のループを開始する

            //アンドロイド、かつバックボタン押したとき
            if (Application.platform==RuntimePlatform.Android&&Input.GetKeyDown(KeyCode.Escape))
            {
                PanelMaker panelMaker = null;
                // The lookup happens on each press rather than being cached, because PanelMaker
                // belongs to the current scene and may be absent; then nothing opens.
                GameObject panelMakerObject = GameObject.Find("PanelMaker");
                if(panelMakerObject != null)
                {
                    panelMaker = panelMakerObject.GetComponent<PanelMaker>();
                }
                if(panelMaker != null)
                {
                    // 開かれているパネルの数が一定数以上のときはパネルを開かない。
                    if ( ! panelMaker.CheckPanel() ) 
                    {
                        // The panel is created at the zero position.
                        panelMaker.CreatePanel(EscapePanel,Vector2.zero);
                    }
                }
            }
        }
    }

}
