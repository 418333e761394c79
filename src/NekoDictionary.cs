/*
 * Shows a cat dictionary panel where the player picks a cat and applies it, and it behaves
 * differently in the park scene and elsewhere. SetUp must run first. It builds the list buttons,
 * shows the player's current cat, caches the MainNekoFactory and loads its park list.
 * PushNekoButton updates the detail view and whether the change button is enabled.
 * PushchangeButton applies the choice and then closes through PushButton: outside the park it sets
 * and saves the player's cat, and in the park it returns to the park view and saves the park list.
 */
using UnityEngine;
using UnityEngine.UI;

public class NekoDictionary : BackButton
{
    /// <summary>
    /// Cat shown in the detail view. SetUp sets it, and PushNekoButton updates it outside the park.
    /// PushchangeButton reads it as the cat to apply.
    /// </summary>
    NekoData _nekoData;
    [SerializeField]
    NekoButtonMaker nekobuttonMaker;

    public NekoData nekoData
    {
        get { return _nekoData; }
        set { _nekoData = value; }
    }

    [SerializeField]
    NekoDictionaryDatail nekoDictionaryDatail;

    [SerializeField]
    Button changeButton;
    [SerializeField]
    public int selectNum = 0;
    MainNekoFactory factory;

    [SerializeField]
    GameObject tutorialarrow;

    public void SetUp()
    {
       
        nekobuttonMaker.ButtonCreate();
        
        _nekoData = NekoDataManager.instance.GetNekoData(PlayerDataManager.instance.neko);
        nekoDictionaryDatail.SetUp(_nekoData);
        // Starts disabled so nothing is applied before a selection; in the park the block below
        // may enable it again.
        changeButton.interactable = false;

        // The cached factory is used later by PushchangeButton's park branch, so SetUp must run
        // before it.
        factory = GameObject.Find("MainNekoFactory").GetComponent<MainNekoFactory>();

        factory.LoadParkNekoList();

        

        if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_14)
            tutorialarrow.SetActive(true);

        
        // In the park, the button depends only on whether the park list has any entries, not on
        // which cat is shown.
        if (GameManager.instance.gameScene == GameManager.GameScene.GAMESTATE_PARK)
        {
            if(factory.parkNekolist.Count > 0)
            {
                SetChangeButtonInteractable(true);
            }
            else
            {
                SetChangeButtonInteractable(false);
            }
        }
    }

    public void PushNekoButton(NekoData data)
    {
        factory = GameObject.Find("MainNekoFactory").GetComponent<MainNekoFactory>();
        if (GameManager.instance.gameScene != GameManager.GameScene.GAMESTATE_PARK)
        {
            _nekoData = data;
            // Only a nonzero count makes the cat applicable, and even then not when it is already
            // the player's cat.
            int num = CollectNekoNumManager.instance.LoadNekoNum(data.nekoId);
            
            if (num != 0)
            {
                if (data.nekoId == PlayerDataManager.instance.neko)
                    SetChangeButtonInteractable(false);
                else
                    SetChangeButtonInteractable(true);
            }
            else
            {
                SetChangeButtonInteractable(false);
            }

            if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_14)
            {
                // Reads the property, which was just set to data above, so this tests the pressed
                // cat.
                if(nekoData.nekoId == NekoData.NekoId.ID_NEKO_038)
                {
                    tutorialarrow.SetActive(false);
                }
            }

        }
        else
        {
            // In the park, _nekoData is left unchanged, and only the detail view below follows the
            // press.
            if (factory.parkNekolist.Count > 0)
            {
                SetChangeButtonInteractable(true);
            }
            else
            {
                SetChangeButtonInteractable(false);
            }
        }

     
        nekoDictionaryDatail.SetUp(data);
    }

    void SetChangeButtonInteractable(bool flag)
    {
        changeButton.interactable = flag;
    }

    public void PushchangeButton()
    {

        // Applying during TUTORIAL_14 moves the stage to TUTORIAL_15 before the scene-specific
        // work.
        if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_14)
        {
            TutorialManager.instance.nowTutorialStage = TutorialManager.TUTORIARUSTAGE.TUTORIAL_15;
            TutorialMainManager.instance.SetTutorial13();
        }


        if (GameManager.instance.gameScene != GameManager.GameScene.GAMESTATE_PARK)
        {
            PlayerDataManager.instance.SetNeko(nekoData.nekoId);
            GameObject player = GameObject.Find("MainPlayerNeko");
            MainNekoFactory factory = GameObject.Find("MainNekoFactory").GetComponent<MainNekoFactory>();
            NekoData data = GameObject.Find("MainPlayerNeko").GetComponent<NekoData>();
            FriendNekoAnimator animator = player.transform.Find("NekoAnimator").gameObject.GetComponent<FriendNekoAnimator>();

            // Copies back the id stored by SetNeko so the scene object matches the player data.
            data.nekoId = PlayerDataManager.instance.neko;

            factory.MainNekoChange(player, animator, data.nekoId);
            bool isEncrypt = false;
            // Saved unencrypted as the enum's int value.
            SaveData.instance.Set("MainNekoKey", (int)data.nekoId, isEncrypt);
        }
        else
        {

            ParkSceneManager mySceneManager = GameObject.Find("ParkSceneManager").GetComponent<ParkSceneManager>();

            mySceneManager.ChangePark();

            // Uses the factory cached by SetUp or PushNekoButton.
            factory.SaveParkNekoList();
        }

        
       
        // Closes through the override below, which also has the factory create cats outside the
        // park.
        PushButton();
    }

    
    public void PushDictionaryBackButton()
    {
        if (GameManager.instance.gameScene == GameManager.GameScene.GAMESTATE_PARK)
        {
            ParkSceneManager mySceneManager = GameObject.Find("ParkSceneManager").GetComponent<ParkSceneManager>();

            mySceneManager.ChangePark();
            Destroy(gameObject);
        }
        else
        {
            GameObject obj = GameObject.Find("MiddlePanelMaker");
            // Takes the last child of MiddlePanelMaker and closes it through its BackButton.
            GameObject popup = obj.transform.GetChild(obj.transform.childCount - 1).gameObject;
            popup.GetComponent<BackButton>().PushButton();
            FadeManager.instance.BlackFadeStart(1.5f, Fade.FADE_TYPE.FADE_IN);
            FadeManager.instance.FadeSet = false;
        }

    }

    /// <summary>
    /// Outside the park it has the factory create cats; in the park it returns to the park view.
    /// Both paths then destroy this panel.
    /// </summary>
    public override void PushButton()
    {
        MainNekoFactory factory = GameObject.Find("MainNekoFactory").GetComponent<MainNekoFactory>();

        if (GameManager.instance.gameScene != GameManager.GameScene.GAMESTATE_PARK)
        {
            factory.CreateNeko();
        }
        else
        {

            ParkSceneManager mySceneManager = GameObject.Find("ParkSceneManager").GetComponent<ParkSceneManager>();

            mySceneManager.ChangePark();
        }
        
        Destroy(gameObject);
    }
}
