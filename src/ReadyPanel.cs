/*
 * Runs the pre-game ready panel: SetUp shows the leader neko's details and the tutorial arrow, and
 * ChangeInGameScene spends one stamina, starts the Game scene and records the selected item
 * buttons in PlayerDataManager. The back button credits the selected items' fish before closing.
 * SetUp clears the stored selections, so it must run before ChangeInGameScene fills them.
 */
using UnityEngine;

public class ReadyPanel : BackButton {

    [SerializeField]
    private GameObject[] ReadyButtom;

    private NekoData _nekoData;

    [SerializeField]
    private ReadyPanelDetail readyPanelDetail;

    [SerializeField]
    private GameObject enoughHeartPanel;

    [SerializeField]
    private GameObject TutorialArrow;

    /// <summary>
    /// Only the first ReadyPanel to run Start becomes the instance; later ones leave it unchanged.
    /// </summary>
    private static ReadyPanel _instance = null;

    public static ReadyPanel instance { get { return _instance; } }

    private void Start()
    {
        if (instance == null)
        {
            _instance = this;
        }
    }

    // Unityイベント関数

    public override void PushButton() {

        // Adds each selected button's needFish to the player's fish through AddFish before the
        // panel is destroyed.
        foreach (GameObject _button in ReadyButtom) {
            if (_button.GetComponent<ReadyButtom>().IsSelect) {
                PlayerDataManager.instance.AddFish(_button.GetComponent<ReadyButtom>().needFish);
            }
        }

        AudioManager.instance.PlaySE("01_decision", false);

        Destroy(this.gameObject);
    }

    public void SetUp() {

        PlayerDataManager.instance.readyButtomDic.Clear();
        PlayerDataManager.instance.readyButtomList.Clear();


        // リーダー猫のデータを取得
        _nekoData = NekoDataManager.instance.GetNekoData(PlayerDataManager.instance.neko);
        readyPanelDetail.SetUp(_nekoData);

        // The arrow is hidden first so that it shows only at tutorial stage 15.
        TutorialArrow.SetActive(false);

        // チュートリアル用矢印を表示
        if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_15)
        {
            GameManager.instance.gameScene = GameManager.GameScene.GAMESTATE_INGAME;
            TutorialArrow.SetActive(true);

        }
    }

    public void ChangeInGameScene() {

        //フェード中なら処理しない
        if (FadeManager.instance.IsFade)
        {
            return;
        }

        // With no stamina left, the heart panel is spawned instead and nothing is spent or
        // changed.
        if (StaminaManager.instance.staminaCount == 0)
        {
            GameObject.Find("PanelMaker").GetComponent<PanelMaker>().CreatePanel(enoughHeartPanel, Vector2.zero);
            AudioManager.instance.PlaySE("01_decision", false);
            return;
        }else{

            StaminaManager.instance.AddStamina(-1);
            GameManager.instance.gameScene = GameManager.GameScene.GAMESTATE_INGAME;
            GameManager.instance.ChangeScene("Game");
            AudioManager.instance.Stop("01_home");
            AudioManager.instance.PlaySE("01_decision", false);

            FadeManager.instance.BlackFadeStart(2, Fade.FADE_TYPE.FADE_IN);

            foreach (GameObject _button in ReadyButtom)
            {
                if (_button.GetComponent<ReadyButtom>().IsSelect)
                {
                    // Dictionary.Add throws if two selected buttons share an id; the list keeps
                    // the same ids in button order.
                    PlayerDataManager.instance.readyButtomDic.Add(_button.GetComponent<ReadyButtom>().id, _button.GetComponent<ReadyButtom>().value);
                    PlayerDataManager.instance.readyButtomList.Add(_button.GetComponent<ReadyButtom>().id);
                }
            }

            // チュートリアルを進める
            if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_15)
            {
                // Advances the tutorial only after the scene change and the item recording are
                // done.
                TutorialManager.instance.nowTutorialStage = TutorialManager.TUTORIARUSTAGE.TUTORIAL_16;
            }
        }
    }
}
