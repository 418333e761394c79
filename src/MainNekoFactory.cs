/*
 * Builds and places the pool of wandering friend-cat objects for the main, park and tutorial
 * scenes. CreateNeko indexes each object from NekoDataManager by NekoId into two dictionaries,
 * instantiates inactive copies of the NekoDataObj prefab, then FreindNekoUpdate activates each
 * copy and NekoForm gives it a look and a position. In the main and tutorial scenes the look is
 * drawn at random from mainFriendNeko. In the park it is taken in order from parkNekolist and then
 * parkRareNekolist, which LoadParkNekoList fills from saved slots, saved toys and each rare cat's
 * appearance conditions. NekoForm removes entries from these park lists as it uses them, so
 * LoadParkNekoList must run before CreateNeko.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainNekoFactory : MonoBehaviour {
    [HideInInspector]
    public List<GameObject> FriendNekoList = new List<GameObject>();
    [HideInInspector]
    public List<NekoData.NekoId> parkNekolist = new List<NekoData.NekoId>();
    [HideInInspector]
    public List<NekoData.NekoId> parkRareNekolist = new List<NekoData.NekoId>();

    /// <summary>
    /// Toy ids read by SetParkToy from the sixteen ParkToysToy slots, including slots holding 0;
    /// searched by CheckParkToyId.
    /// </summary>
    private List<ToyData.ToyID> parkToyList = new List<ToyData.ToyID>();

    /// <summary>
    /// Upper bound on the pool size in the main and tutorial scenes; in the main scene CreateNeko
    /// lowers it to the number of collected cats.
    /// </summary>
    public int MaxNekoFactoryNum;
    [SerializeField]
    public GameObject NekoDataObj;
    [SerializeField]
    private Vector2[] point;
    [SerializeField]
    private GameObject pool;

    /// <summary>
    /// May hold the same id several times; each copy adds weight to the random pick in NekoForm.
    /// </summary>
    private List<NekoData.NekoId> mainFriendNeko = new List<NekoData.NekoId>();         //出現フレンズ
    private List<NekoData.NekoId> friendNeko = new List<NekoData.NekoId>();            //出現フレンズ

    /// <summary>
    /// Filled with Dictionary.Add, so a NekoId repeated across NekoDataManager objects throws
    /// during CreateNeko.
    /// </summary>
    private Dictionary<NekoData.NekoId, NekoData> friendNekoDat;                        //フレンズデータ
    private Dictionary<NekoData.NekoId, NekoAnimatorData> friendNekoAnimeDat;           //フレンズアニメーションデータ
    private const string ParkNekoKey = "ParkNeko";
    /// <summary>
    /// Written to unused save slots and skipped on load, so it must differ from every real NekoId
    /// value.
    /// </summary>
    private const int ParkNekoEmpty = 110;                                              //空き枠

    private NekoDataManager nekoDataManagerCs;

    // Use this for initialization
    void Start() {
        // The park scene is not built here; its branch of CreateNeko needs the park lists that
        // LoadParkNekoList fills.
        if (GameManager.instance.gameScene != GameManager.GameScene.GAMESTATE_PARK) {
            CreateNeko();
        }
    }

    //パーク時の入場ネコを保存する
    public void SaveParkNekoList() {
        // Writes exactly ten slots, ParkNeko0 to ParkNeko9; with three cats listed, slots 0–2 get
        // their ids and slots 3–9 the empty marker. Entries past ten are not stored, and because
        // NekoForm removes used entries, saving after CreateNeko stores only what remains.
        for (int i = 0; i < 10; i++) {
            if (i < parkNekolist.Count) {
                SaveData.instance.SaveInt(ParkNekoKey + i, (int)parkNekolist[i], false);
            } else {
                SaveData.instance.SaveInt(ParkNekoKey + i, ParkNekoEmpty, false);

            }
        }
    }

    //パークリストに同じフレンズがいるかどうか
    public bool CheckParkListSame(NekoData.NekoId id) {
        return parkNekolist.Contains(id);
    }

    /// <summary>
    /// Appends one entry per slot, in slot order, without clearing the list first, so a second call
    /// adds another sixteen entries.
    /// </summary>
    public void SetParkToy() {
        int ToyId = SaveData.instance.LoadInt("ParkToysToy1", 0, false);
        parkToyList.Add((ToyData.ToyID)ToyId);
        ToyId = SaveData.instance.LoadInt("ParkToysToy2", 0, false);
        parkToyList.Add((ToyData.ToyID)ToyId);
        ToyId = SaveData.instance.LoadInt("ParkToysToy3", 0, false);
        parkToyList.Add((ToyData.ToyID)ToyId);
        ToyId = SaveData.instance.LoadInt("ParkToysToy4", 0, false);
        parkToyList.Add((ToyData.ToyID)ToyId);
        ToyId = SaveData.instance.LoadInt("ParkToysToy5", 0, false);
        parkToyList.Add((ToyData.ToyID)ToyId);
        ToyId = SaveData.instance.LoadInt("ParkToysToy6", 0, false);
        parkToyList.Add((ToyData.ToyID)ToyId);
        ToyId = SaveData.instance.LoadInt("ParkToysToy7", 0, false);
        parkToyList.Add((ToyData.ToyID)ToyId);
        ToyId = SaveData.instance.LoadInt("ParkToysToy8", 0, false);
        parkToyList.Add((ToyData.ToyID)ToyId);
        ToyId = SaveData.instance.LoadInt("ParkToysToy9", 0, false);
        parkToyList.Add((ToyData.ToyID)ToyId);
        ToyId = SaveData.instance.LoadInt("ParkToysToy10", 0, false);
        parkToyList.Add((ToyData.ToyID)ToyId);
        ToyId = SaveData.instance.LoadInt("ParkToysToy11", 0, false);
        parkToyList.Add((ToyData.ToyID)ToyId);
        ToyId = SaveData.instance.LoadInt("ParkToysToy12", 0, false);
        parkToyList.Add((ToyData.ToyID)ToyId);
        ToyId = SaveData.instance.LoadInt("ParkToysToy13", 0, false);
        parkToyList.Add((ToyData.ToyID)ToyId);
        ToyId = SaveData.instance.LoadInt("ParkToysToy14", 0, false);
        parkToyList.Add((ToyData.ToyID)ToyId);
        ToyId = SaveData.instance.LoadInt("ParkToysToy15", 0, false);
        parkToyList.Add((ToyData.ToyID)ToyId);
        ToyId = SaveData.instance.LoadInt("ParkToysToy16", 0, false);
        parkToyList.Add((ToyData.ToyID)ToyId);
    }

    //おもちゃポイント
    public int GetToyPoint() {
        // Reads the save slots again instead of using parkToyList, and only slots 1 to
        // ParkInToyMax; id 0 counts as empty. For example, two filled slots with toyPoint 3 and 5
        // give 8.
        int point = 0;
        for (int i = 1; i <= ToyDataManager.instance.ParkInToyMax; i++) {
            int id = SaveData.instance.LoadInt("ParkToysToy" + i, 0, false);
            if (id != 0) {
                ToyData toy = ToyDataManager.instance.GetToyData((ToyData.ToyID)id);
                point += toy.toyPoint;
            }
        }
        return point;
    }

    //パークリストに必要なIDがあるかどうか
    public bool CheckParkToyId(ToyData.ToyID needId) {
        foreach (ToyData.ToyID id in parkToyList) {
            if (needId == id) {
                return true;
            }
        }
        return false;
    }


    //パーク時の入場ネコを作成する
    public void LoadParkNekoList() {

        // Both lists are rebuilt from scratch; parkToyList is not cleared here.
        parkNekolist.Clear();
        parkRareNekolist.Clear();

        // Looked up by object name, so an object called NekoDataManager must exist in the scene.
        nekoDataManagerCs = GameObject.Find("NekoDataManager").GetComponent<NekoDataManager>();

        SetParkToy();

        //レアを抜いた入場リストを作る
        for (int i = 0; i < 10; i++) {
            // A missing key defaults to the empty marker, so an empty save yields no regular
            // visitors.
            int NekoId = SaveData.instance.LoadInt(ParkNekoKey + i, ParkNekoEmpty, false);
            if (NekoId != ParkNekoEmpty) {
                parkNekolist.Add((NekoData.NekoId)NekoId);
            }
        }

        // Summed once and shared by every rare cat's PARK_TOY_POINT check.
        int totalPoint = GetToyPoint();

        //レアフレンズの出現条件をみて入場リストにいれる
        for (int i = 0; i < nekoDataManagerCs.NekoDataObj.Length; i++) {
            NekoData nekoData = nekoDataManagerCs.NekoDataObj[i].GetComponent<NekoData>();
            NekoAnimatorData nekoAnimatorData = nekoDataManagerCs.NekoDataObj[i].GetComponent<NekoAnimatorData>();
            NekoApprearance nekoApprearance = nekoDataManagerCs.NekoDataObj[i].GetComponent<NekoApprearance>();
            ToyData.ToyID toyId = nekoApprearance.needToyId;
            // Only rare cats go through the condition checks; regular cats come only from the
            // saved slots.
            if (nekoData.nekoRarity == NekoData.NekoRarity.NEKO_RERA) {
                // count tallies met conditions, and a cat qualifies when count reaches the number
                // of listed conditions; lucky records a successful PROBABILITY roll for a later
                // FIRST_GET check.
                int count = 0;
                bool lucky = false;
                for (int emergeCount = 0; emergeCount < nekoApprearance.nekoApprearanceEmergenceStart.Length; emergeCount++) {

                    switch (nekoApprearance.nekoApprearanceEmergenceStart[emergeCount]) {
                        case NekoApprearance.NekoApprearanceEmergenceStart.PARK_TOY_POINT:

                            //おもちゃポイントチェック
                            if (totalPoint >= nekoApprearance.toyPoint) {
                                count++;
                            }

                            break;
                        case NekoApprearance.NekoApprearanceEmergenceStart.REAL_TIME:
                            if (GameManager.instance.ApplicationData.loginTimeZone == nekoApprearance.time) {
                                count++;
                            }
                            break;
                        case NekoApprearance.NekoApprearanceEmergenceStart.DAY:
                            System.DayOfWeek dayOfWeek = GameManager.instance.ApplicationData.loginDayOfWeek;
                            if (dayOfWeek == nekoApprearance.day) {
                                count++;
                            }
                            break;
                        case NekoApprearance.NekoApprearanceEmergenceStart.PROBABILITY:

                            // The bonus comes from the luck level of the player's current cat,
                            // scaled by that cat's star rarity and capped. Example: RARITY_TWO
                            // with luckLv 40 gives 6.0, and luckLv 100 or more reaches the cap of
                            // 15. Rarities outside one to five give no bonus.
                            int luckLv = CollectNekoNumManager.instance.LoadNekoLuckLevel(PlayerDataManager.instance.neko);
                            float level = 0.0f;
                            NekoData selectNekoData = NekoDataManager.instance.GetNekoData(PlayerDataManager.instance.neko);
                            if (selectNekoData.RarityStarNum == NPlaything.RARITY.RARITY_ONE) {
                                level = luckLv * 0.1f;
                                if (level >= 10) {
                                    level = 10;
                                }
                            }
                            if (selectNekoData.RarityStarNum == NPlaything.RARITY.RARITY_TWO) {
                                level = luckLv * 0.15f;
                                if (level >= 15) {
                                    level = 15;
                                }
                            }
                            if (selectNekoData.RarityStarNum == NPlaything.RARITY.RARITY_THREE) {
                                level = luckLv * 0.2f;
                                if (level >= 20) {
                                    level = 20;
                                }
                            }
                            if (selectNekoData.RarityStarNum == NPlaything.RARITY.RARITY_FOUR) {
                                level = luckLv * 0.3f;
                                if (level >= 30) {
                                    level = 30;
                                }
                            }
                            if (selectNekoData.RarityStarNum == NPlaything.RARITY.RARITY_FIVE) {
                                level = luckLv * 0.5f;
                                if (level >= 50) {
                                    level = 50;
                                }
                            }
                            // The bonus is added in percentage points to the cat's own
                            // emergenceProbability before the roll.
                            if (ProbabilityCalclator.DetectFromPercent(nekoApprearance.emergenceProbability + level)) {
                                count++;
                                // Only affects a FIRST_GET condition listed after this one in the
                                // same cat's array.
                                lucky = true;
                            }
                            break;
                        case NekoApprearance.NekoApprearanceEmergenceStart.FIRST_GET:
                            // Adds one in every case, and one more when the cat was never
                            // collected and no earlier roll succeeded. So with conditions
                            // [FIRST_GET, NEED_TOY] an uncollected cat reaches 2 after the first
                            // entry and is added without the toy check running.
                            int collectNum = (CollectNekoNumManager.instance.LoadNekoNum(nekoData.nekoId));
                            if (collectNum == 0) {
                                if (!lucky) {
                                    count++;
                                }
                            }
                            count++;
                            break;
                        case NekoApprearance.NekoApprearanceEmergenceStart.NEED_TOY:
                            // Checks parkToyList, which SetParkToy filled at the start of this
                            // load.
                            if (CheckParkToyId(toyId)) {
                                count++;
                            }
                            break;
                    }

                    // Counts only rise, so once count reaches the condition total the cat is added
                    // and the remaining conditions are skipped; each rare cat is listed once.
                    if (count >= nekoApprearance.nekoApprearanceEmergenceStart.Length) {
                        parkRareNekolist.Add(nekoData.nekoId);
                        break;
                    }
                }

            }

        }
    }

    //フレンズ作成
    public void CreateNeko() {

        // New dictionaries on each call, so duplicate-key errors only arise within a single call.
        friendNekoDat = new Dictionary<NekoData.NekoId, NekoData>();
        friendNekoAnimeDat = new Dictionary<NekoData.NekoId, NekoAnimatorData>();
        nekoDataManagerCs = GameObject.Find("NekoDataManager").GetComponent<NekoDataManager>();

        FriendNekoList = new List<GameObject>();

        GameObject BGCanvas = GameObject.Find("BGCanvas");
        if (GameManager.instance.gameScene == GameManager.GameScene.GAMESTATE_MAIN) {
            int collectedNekoNum = 0;
            for (int i = 0; i < nekoDataManagerCs.NekoDataObj.Length; i++) {
                NekoData nekoData = nekoDataManagerCs.NekoDataObj[i].GetComponent<NekoData>();
                NekoAnimatorData nekoAnimatorData = nekoDataManagerCs.NekoDataObj[i].GetComponent<NekoAnimatorData>();

                //初期状態の設定
				switch ( Random.Range (0, 3)) {
				case 0:		//お散歩
					nekoData.nekoState = NekoData.NekoState.NEKOSTATE_CIRCLING;
					break;
				default:	//その他
					nekoData.nekoState = NekoData.NekoState.NEKOSTATE_CIRCLING;
					break;
				}
				
                // One list entry per owned copy; the player's own cat gives up one copy. For
                // example, owning 3 of the player's cat adds 2 entries.
                int count = CollectNekoNumManager.instance.LoadNekoNum(nekoData.nekoId);
                if (count != 0) {
                    if (nekoData.nekoId == PlayerDataManager.instance.neko) {
                        count--;
                    }
                    for (int num = 0; num < count; num++) {
                        mainFriendNeko.Add(nekoData.nekoId);
                    }
                    collectedNekoNum += count;
                }
                friendNekoDat.Add(nekoData.nekoId, nekoData);
                friendNeko.Add(nekoData.nekoId);
                friendNekoAnimeDat.Add(nekoData.nekoId, nekoAnimatorData);

            }

            // Shrinks the pool to the collected total; with MaxNekoFactoryNum 8 and 5 collected,
            // five objects are made, and with none collected, none are.
            if (collectedNekoNum < MaxNekoFactoryNum) {
                MaxNekoFactoryNum = collectedNekoNum;
            }

            for (int i = 0; i < MaxNekoFactoryNum; i++) {
                // Created inactive so FreindNekoUpdate treats each one as needing a look and
                // position.
                GameObject Neko = Instantiate(NekoDataObj, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                Neko.name = NekoDataObj.name + (i);
                Neko.SetActive(false);
                FriendNekoList.Add(Neko);
            }
        } else if (GameManager.instance.gameScene == GameManager.GameScene.GAMESTATE_PARK) {

            for (int i = 0; i < nekoDataManagerCs.NekoDataObj.Length; i++) {
                NekoData nekoData = nekoDataManagerCs.NekoDataObj[i].GetComponent<NekoData>();
                NekoAnimatorData nekoAnimatorData = nekoDataManagerCs.NekoDataObj[i].GetComponent<NekoAnimatorData>();

                friendNekoDat.Add(nekoData.nekoId, nekoData);
                friendNeko.Add(nekoData.nekoId);
                friendNekoAnimeDat.Add(nekoData.nekoId, nekoAnimatorData);
            }

            // One object per regular id and then one per rare id, so the pool size equals the
            // total that NekoForm will use.
            for (int i = 0; i < parkNekolist.Count; i++) {
                GameObject Neko = Instantiate(NekoDataObj, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                Neko.name = NekoDataObj.name + (i);
                Neko.SetActive(false);
                FriendNekoList.Add(Neko);
            }
            for (int i = 0; i < parkRareNekolist.Count; i++) {
                GameObject Neko = Instantiate(NekoDataObj, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                Neko.name = NekoDataObj.name + ("Rare") + (i);
                Neko.SetActive(false);
                FriendNekoList.Add(Neko);
            }
        } else if (GameManager.instance.gameScene == GameManager.GameScene.GAMESTATE_TUTORIAL) {
            for (int i = 0; i < nekoDataManagerCs.NekoDataObj.Length; i++) {
                NekoData nekoData = nekoDataManagerCs.NekoDataObj[i].GetComponent<NekoData>();
                NekoAnimatorData nekoAnimatorData = nekoDataManagerCs.NekoDataObj[i].GetComponent<NekoAnimatorData>();

                //ゲーム内で使われるネコの場合
                if (nekoData.nekoAppearance == Neko_enum.APPEARANCE.APPEARANCE_INGAME) {
                    friendNekoDat.Add(nekoData.nekoId, nekoData);
                    friendNeko.Add(nekoData.nekoId);
                    friendNekoAnimeDat.Add(nekoData.nekoId, nekoAnimatorData);
                    mainFriendNeko.Add(nekoData.nekoId);
                }
            }
            for (int i = 0; i < MaxNekoFactoryNum; i++) {
                GameObject Neko = Instantiate(NekoDataObj, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                Neko.name = NekoDataObj.name + (i);
                Neko.SetActive(false);
                FriendNekoList.Add(Neko);
            }
        }

        // Runs after every pooled object exists, so each inactive one is formed once in index
        // order.
        FreindNekoUpdate();
    }

    public void HideNeko() {
        foreach (GameObject nekoObj in FriendNekoList) {
            // Moved off to y 300 and deactivated, but kept in the list for reuse.
            nekoObj.transform.localPosition = new Vector3(0, 300, 0);
            nekoObj.SetActive(false);
        }
    }

    public void DestroyNeko() {
        foreach (GameObject nekoObj in FriendNekoList) {
            // Unity carries out Destroy at the end of the frame, while the list is cleared at
            // once.
            Destroy(nekoObj);
        }
        FriendNekoList.Clear();
    }

    //ネコ追加
    private void FreindNekoUpdate() {

        for (int i = 0; i < FriendNekoList.Count; i++) {
            GameObject NekoObj = FriendNekoList[i];
            // Objects that are already active are skipped, so their look and position stay as they
            // are.
            if (NekoObj.activeSelf == false) {
                NekoObj.SetActive(true);
                // Needs the prefab to have a child named NekoAnimator carrying a
                // FriendNekoAnimator.
                FriendNekoAnimator friendNekoAnimatorCs = NekoObj.transform.Find("NekoAnimator").gameObject.GetComponent<FriendNekoAnimator>();
                NekoForm(NekoObj, friendNekoAnimatorCs, point[i].x, point[i].y);
            }
        }
    }

    //メインネコ変更
    public void MainNekoChange(GameObject MainNekoObject, FriendNekoAnimator MainnekoAnimatorCs, NekoData.NekoId changeId) {

        // Copies the look of changeId into the main cat's own NekoData, then rebuilds its sprite
        // and animation from that data.
        NekoData nekoData = MainNekoObject.GetComponent<NekoData>();
        NekoData TargetnekoData = null;
        MainNekoMotion nekoMotion = MainNekoObject.GetComponent<MainNekoMotion>();
        //姿形を変更する
        TargetnekoData = GetFriendNekoData(changeId);
        // The motion state is reset before the data swap, as in NekoForm.
        nekoMotion.nekoAnimeState = MainNekoMotion.NekoRun.NEKO_ALL;
        nekoData.SetMainNekoData(nekoData, TargetnekoData);
        TargetnekoData.nekoId = nekoData.nekoId;

        //spriteと動くアニメーションをアップデートする
        MainnekoAnimatorCs.MainNekoAnimatorUpdate(nekoData);
    }

    //姿形作成
    private void NekoForm(GameObject gameObject, FriendNekoAnimator nekoAnimatorCs, float posX, float posY) {
        //メインscene
        if (GameManager.instance.gameScene == GameManager.GameScene.GAMESTATE_MAIN ||
            GameManager.instance.gameScene == GameManager.GameScene.GAMESTATE_TUTORIAL) {

            // In the main and tutorial scenes the world position is set directly and no parent is
            // assigned.
            NekoData nekoData = gameObject.GetComponent<NekoData>();
            NekoData TargetnekoData = null;
            MainNekoMotion nekoMotion = gameObject.GetComponent<MainNekoMotion>();
            //位置をセット
            gameObject.transform.position = new Vector3(posX, posY, 0);

            //姿形を決める
            NekoData.NekoId TargetId = mainFriendNeko[Random.Range(0, mainFriendNeko.Count)];
            // The id was drawn with Random.Range(0, Count), whose integer upper bound is
            // exclusive, so a Count of 4 yields indices 0–3; an empty mainFriendNeko throws at
            // that index.
            TargetnekoData = GetFriendNekoData(TargetId);
            nekoMotion.nekoAnimeState = MainNekoMotion.NekoRun.NEKO_ALL;
            nekoData.SetStrayNekoData(nekoData, TargetnekoData);
            //sprite,アニメーションをセットする
            nekoAnimatorCs.AnimatorUpdate(gameObject, nekoData);
        } else {

            // The park branch first resets the local position to the origin; only cats that are
            // formed are then moved to point[i] under pool.
            NekoData nekoData = gameObject.GetComponent<NekoData>();
            NekoData TargetnekoData = null;
            MainNekoMotion nekoMotion = gameObject.GetComponent<MainNekoMotion>();
            //位置をセット
            gameObject.transform.localPosition = new Vector3(0, 0, 0);


            // Each call uses one id, regular ones first and rare ones after, so pooled objects are
            // matched to ids in list order.
            if (parkNekolist.Count > 0) {
                //姿形を決める
                NekoData.NekoId TargetId = parkNekolist[0];
                // An ID_ALL entry is still removed, but the object stays active at the local
                // origin with no look set.
                if (TargetId != NekoData.NekoId.ID_ALL) {
                    TargetnekoData = GetFriendNekoData(TargetId);
                    nekoMotion.nekoAnimeState = MainNekoMotion.NekoRun.NEKO_ALL;
                    nekoData.SetStrayNekoData(nekoData, TargetnekoData);
                    //sprite,アニメーションをセットする
                    nekoAnimatorCs.AnimatorUpdate(gameObject, nekoData);
                    gameObject.transform.parent = pool.transform;
                    // The scale of 45 is applied after reparenting, so it is relative to pool.
                    gameObject.transform.localScale = new Vector3(45, 45, 45);
                    gameObject.transform.localPosition = new Vector3(posX, posY, 0);
                }
                parkNekolist.RemoveAt(0);
            } else if (parkRareNekolist.Count > 0) {
                //姿形を決める
                NekoData.NekoId TargetId = parkRareNekolist[0];
                if (TargetId != NekoData.NekoId.ID_ALL) {
                    TargetnekoData = GetFriendNekoData(TargetId);
                    nekoMotion.nekoAnimeState = MainNekoMotion.NekoRun.NEKO_ALL;
                    nekoData.SetStrayNekoData(nekoData, TargetnekoData);
                    //sprite,アニメーションをセットする
                    nekoAnimatorCs.AnimatorUpdate(gameObject, nekoData);
                    gameObject.transform.parent = pool.transform;
                    gameObject.transform.localScale = new Vector3(45, 45, 45);
                    gameObject.transform.localPosition = new Vector3(posX, posY, 0);
                }
                parkRareNekolist.RemoveAt(0);
            }
        }
    }

    //NekoIdをキーにデータを取得
    public NekoData GetFriendNekoData(NekoData.NekoId nekoId) {
        // The indexer throws KeyNotFoundException for an id that CreateNeko did not add, or before
        // CreateNeko has run.
        return friendNekoDat[nekoId];
    }

    //NekoIdをキーにアニメーションデータを取得
    public NekoAnimatorData GetNormalNekoAnimeData(NekoData.NekoId nekoId) {
        // Uses the same keys as friendNekoDat, so it has the same missing-id behaviour.
        return friendNekoAnimeDat[nekoId];
    }
}
