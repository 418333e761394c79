/*
 * Runs the capsule gacha: it keeps per-rarity capsule data, checks and takes the currency, draws a
 * toy by weighted random over rarity tables, and hands the result to the opening scene. One
 * persistent instance survives scene loads. A pressed button calls ProductEquipment, which first
 * removes toys held 99 times through GatyaTableChack, works out which rarity tables are empty,
 * draws through CapsuleSelect and rerolls toys already at max level. It then records the toy, sets
 * the new or luck-up status, saves the decremented personal table, charges the price and loads the
 * CapsuleOpen scene, which reads plaything, isLuckup and isRareCapsuleToy back.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CapsuleManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake; any further copy destroys itself while this one exists.
    /// </summary>
    public static CapsuleManager instance { get { return _instance; } }

    [SerializeField]
    private CapsuleData[] capsuleData;

    private ToyData playthingData;

    [SerializeField, Space(5)]
    private int[] CapsulePlaythingPrice;
    [SerializeField, Space(5)]
    private Text[] normalCapsuleToyText;
    [SerializeField]
    private Text[] rareCapsuleToyText;

    /// <summary>
    /// Written by ProductEquipment just before the scene change and read by the opening scene to
    /// show the result.
    /// </summary>
    [HideInInspector]
    public ToyData plaything;
    [HideInInspector]
    public Capsule.LUCKUP isLuckup;

    public bool isRareCapsuleToy;

    static CapsuleManager _instance = null;

    [SerializeField]
    PanelMaker PanelMaker = default;
    [SerializeField]
    GameObject LimitGaytaPanel = default;

    /// <summary>
    /// Ticket counts per rarity table for the current draw. Each CapsuleSelect rebuilds it, and an
    /// accepted draw decrements it.
    /// </summary>
    int[] personalTable;
    /// <summary>
    /// Index of the rarity table hit by the last draw; ProductEquipment passes it to
    /// UpdatePersonalCapsuleTable.
    /// </summary>
    int selectTableNumber;

    bool isFullNormalCapsule;
    bool isFullRareCapsule;

    public int normalCapcelPlaythingPrice
    {
        get { return CapsulePlaythingPrice[(int)Capsule.CAPSULE_PRICE.NOMAL]; }
    }

    public int rareCapcelPlaythingPrice
    {
        get { return CapsulePlaythingPrice[(int)Capsule.CAPSULE_PRICE.RARE]; }
    }


    void Awake()
    {
        // 多重生成チェック
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        // インスタンスの生成
        _instance = this;
        DontDestroyOnLoad(gameObject);

        // The loop runs over the normal labels and indexes the rare labels with the same i, so
        // rareCapsuleToyText needs at least as many entries.
        for (int i = 0; i < normalCapsuleToyText.Length; i++)
        {
            normalCapsuleToyText[i].text = "" + CapsulePlaythingPrice[(int)Capsule.CAPSULE_PRICE.NOMAL];
            rareCapsuleToyText[i].text = "" + CapsulePlaythingPrice[(int)Capsule.CAPSULE_PRICE.RARE];
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        //CPレアをイベントに応じて変更する
        EventManager.instance.ExcuteEventGtyaSeasonCheck();
        // These checks only log and set isFullNormalCapsule or isFullRareCapsule; the rare check
        // also adds event toys once every rare table is full.
        CheckCanPlayNormalCapsule();
        CheckCanPlayRareCapsule();

        //売り切れチェック
        GatyaTableChack();
    }

    /// <summary>
    /// ノーマルガチャがすべて引かれていたらそれも通知するメソッド
    /// </summary>
    void CheckCanPlayNormalCapsule()
    {
        // Returns at the first rarity table that is not full, so the flag is set only when all of
        // them are.
        var dat = capsuleData[(int)Capsule.CAPSULE_RARITY.NOMAL];

        for (var i = 0; i < dat.rareProbability.Length; i++)
        {
            //カプセルの中のレアリティテーブルの中身
            CapsuleDataTable data = dat.GetCapsuleDataTable(i);

            if (!data.isFullRarityTable())
            {
                Debug.Log("NormalCapsule is not Max");
                return;
            }
        }

        Debug.Log("NormalCapsule is All Max");
        isFullNormalCapsule = true;
    }


    /// <summary>
    /// レアガチャがすべて引かれていたらそれも通知するメソッド
    /// イベントオーダー分を目一杯してすべて入りきった状態だったら
    /// 入っている確率を
    /// </summary>
    void CheckCanPlayRareCapsule()
    {
        var dat = capsuleData[(int)Capsule.CAPSULE_RARITY.RARE];

        for (var i = 0; i < dat.rareProbability.Length; i++)
        {
            //カプセルの中のレアリティテーブルの中身
            CapsuleDataTable data = dat.GetCapsuleDataTable(i);

            if (!data.isFullRarityTable())
            {
                Debug.Log("RareCapsule is not Max");
                return;
            }
        }

        // Event toys are added per rarity table, matched by that table's rarity. A null result
        // means that rarity has no event toy and the table is skipped, and toys already held 99
        // times are not added.
        for (var i = 0; i < capsuleData[(int)Capsule.CAPSULE_RARITY.RARE].capsuleDataTable.Length; i++)
        {
            ToyData[] data = EventManager.instance.ExcuteEvntGatyaAdd(capsuleData[(int)Capsule.CAPSULE_RARITY.RARE].capsuleDataTable[i].rarity);
            if (data == null)
            {
                continue;
            }

            for (var j = 0; j < data.Length; j++)
            {
                //もし上限を超えていたら解除してあげない仕様
                if (CollectToyNum.instance.LoadToyNum(data[j].toyID) < 99)
                {
                    capsuleData[(int)Capsule.CAPSULE_RARITY.RARE].capsuleDataTable[i].PlaythingsListAdd(data[j]);
                }
            }
        }

        Debug.Log("RareCapsule is All Max");
        isFullRareCapsule = true;
    }

    /// <summary>
    /// 個人ガチャテーブルの作成
    /// </summary>
    /// <param name="dat">現在進行中のカプセルデータ（参照用）</param>
    /// <returns></returns>
    int[] CreatePersonalCapsuleTable(CapsuleData dat)
    {
        // One entry per rarity, each the stock count that GetProbablyValue gives, truncated to
        // int.
        int[] table = new int[dat.rareProbability.Length];

        //レアリティの数分回す
        for (int i = 0; i < table.Length; i++)
        {
            //現在のガチャからi番目のレアリティを参照し配列に格納
            //この段階で確率を計算すればすっきりするがそれではガチャテーブルの更新が出来ないので
            //カプセルデータから参照して格納
            table[i] = (int)dat.GetProbablyValue(i);
            Debug.Log("レアリティ配列" + i + "には" + table[i] + "コ入っています");
        }

        return table;
    }

    void UpdatePersonalCapsuleTable(CapsuleData dat, int[] personalTable, int index)
    {
        // The prefix decrement lowers the in-memory count first, so the saved value is already one
        // less; for example, 5 tickets become 4 in both the array and the save data.
        SaveData.instance.SaveInt(dat.GetPersonalTableKey(index), --personalTable[index], false);
        Debug.Log("レアリティ配列" + index + "に" + personalTable[index] + "コ入れます");

        // The value above is written with the save flag off, and the data is saved once here.
        SaveData.instance.Save();
    }

    int[] InitializePersonalCapsuleTable(CapsuleData dat)
    {
        Debug.Log("個人ガチャテーブルを初期化します");
        int[] table = new int[dat.rareProbability.Length];

        //レアリティの数分回す
        for (int i = 0; i < table.Length; i++)
        {
            //現在のガチャからi番目のレアリティを参照し配列に格納
            //この段階で確率を計算すればすっきりするがそれではガチャテーブルの更新が出来ないので
            //カプセルデータから参照して格納
            table[i] = (int)dat.GetProbablyValue(i);
            Debug.Log("レアリティ配列" + i + "には" + table[i] + "コ入っています");
        }

        return table;
    }

    /// <summary>
    /// Reports whether every high-rarity table listed in resetFlagIndex has run out in the personal
    /// table built by the last CapsuleSelect. Indices past its end are skipped, and an empty list
    /// gives false.
    /// </summary>
    bool IsAllGetHiRariryTable(CapsuleData dat)
    {
        if (dat.resetFlagIndex.Length == 0)
        {
            return false;
        }

        for (int i = 0; i < dat.resetFlagIndex.Length; i++)
        {
            if (personalTable.Length <= dat.resetFlagIndex[i])
            {
                continue;
            }

            //一つでも０じゃなかった場合false
            if (personalTable[dat.resetFlagIndex[i]] != 0)
            {
                return false;
            }
        }

        //全部ちゃんと最後まで回り切った場合true、リセットフラグ扱いに
        return true;
    }

    string prevCapsuleRabel = string.Empty;
    const string PREV_CAPSULE_KEY = "prevCapsuleRabel";
    /// <summary>
    /// Draws one toy from the given capsule. The personal table's counts act as weights: a random
    /// integer below their sum is drawn, and the first table whose running total exceeds it wins.
    /// </summary>
    public ToyData CapsuleSelect(Capsule.CAPSULE_RARITY rarity)
    {
        //選ばれたガチャの情報を取得
        var dat = capsuleData[(int)rarity];

        prevCapsuleRabel = SaveData.instance.LoadString(PREV_CAPSULE_KEY + rarity, "nothing", false);

        //個人ガチャテーブルの生成
        personalTable = CreatePersonalCapsuleTable(dat);

        #region 残り個%の出力
        //まずは変数の初期化
        float currentCount = 0f;
        int hoghtTableLenght = 0;

        hoghtTableLenght = 0;

        for (var i = 0; i < personalTable.Length; i++)
        {
            hoghtTableLenght += personalTable[i];
        }

        Debug.Log("個人ガチャテーブル個数:" + hoghtTableLenght);
        #endregion

        int randCcount;

        GameManager.instance.RandomInit();

        // Random.Range with integers excludes the upper bound, so counts [3, 2, 5] with sum 10
        // give a roll from 0 to 9.
        randCcount = Random.Range(0, hoghtTableLenght);

        Debug.Log("乱数" + randCcount + "番がでました");

        for (var i = 0; i < dat.rareProbability.Length; i++)
        {
            // With counts [3, 2, 5] and a roll of 4, the running total is 3 (4 is not below it),
            // then 5, so table 1 is chosen; rolls 0–2 pick table 0 and rolls 5–9 pick table 2.
            currentCount += personalTable[i];

            if (randCcount < currentCount)
            {
                Debug.Log(currentCount + "％内です");
                //抽選がうまくいったら現在見てる配列の番号コピー

                //20200715 ユニット保持システムのためここから何を当たったかわからないと確率のレートを下げられないので保持システムよう
                selectTableNumber = i;

                break;
            }
        }

        //20200715 一時保存
        int savedTableNumber = selectTableNumber;

        //どのガチャが当たったかをもぎ取る
        ToyData playData = ToyDataManager.instance.GetToyData(dat.GetCapsule(selectTableNumber));

        //20200715 ここ一時保存
        selectTableNumber = savedTableNumber;

        return playData;
    }

    /// <summary>
    /// Gives the neko count below which a repeat draw counts as a luck-up; every listed rarity maps
    /// to 99, and any other value gives 0.
    /// </summary>
    int IsLuckLimmitCheck(NPlaything.RARITY rarity)
    {
        int Count = 0;
        //獲得したnekodata.rarityで判断

        switch (rarity)
        {
            case NPlaything.RARITY.RARITY_ONE:
                Count = 99;
                break;
            case NPlaything.RARITY.RARITY_TWO:
                Count = 99;
                break;
            case NPlaything.RARITY.RARITY_THREE:
                Count = 99;
                break;
            case NPlaything.RARITY.RARITY_FOUR:
                Count = 99;
                break;
            case NPlaything.RARITY.RARITY_FIVE:
                Count = 99;
                break;
        }

        return Count;
    }

    public void ProductEquipment(CapsulePlaythingButton button)
    {
        //押されたボタンのレアリティ
        Capsule.CAPSULE_RARITY currentRarity = button.rarity;

        //現在のカプセルの値段
        int currentPrice = CapsulePlaythingPrice[(int)currentRarity];

        // Without the price in hand there is no draw, so nothing is drawn that is not paid for.
        if (!CheckCurrency(currentRarity, currentPrice))
        {
            return;
        }

        // Encodes which of the first three rarity tables are empty: -1 for none; 0, 1 or 2 for a
        // single table; 3 for tables 0 and 1; 4 for 0 and 2; 5 for 1 and 2; 6 for all three. For
        // example, if tables 0 and 2 are empty, table 0 sets 0, then table 2 sees cap 0 and sets
        // 4. Tables past index 2 never change it.
        int cap = -1;

        // Toys that reached 99 since the last check leave the tables first, so a capsule with
        // nothing left to draw shows the limit panel instead of rerolling for ever.
        GatyaTableChack();

        for (int i = 0; i < capsuleData[(int)currentRarity].capsuleDataTable.Length; i++)
        {
            //からだったら抽選テーブル、減らす
            List<ToyData> plaything = capsuleData[(int)currentRarity].capsuleDataTable[i].PlaythingListReturn();

            if (plaything == null || plaything.Count == 0)
            {
                switch (i)
                {
                    case 0:
                        cap = i;
                        break;
                    case 1:
                        if (cap != 0)
                        {
                            cap = i;
                        }
                        else
                        {
                            cap = i + 2;
                        }
                        break;
                    case 2:
                        if (cap == 0)
                        {
                            cap = i + 2;
                        }
                        else if (cap == 1)
                        {
                            cap = i + 3;
                        }
                        else if (cap == 3)
                        {
                            cap = i + 4;
                        }
                        else
                        {
                            cap = i;
                        }
                        break;
                }
            }
        }

        // ChangeProbablyValue receives the rarity and this code and reports whether the capsule is
        // sold out; if it is, the limit panel opens and nothing is charged.
        bool isSoldOut = capsuleData[(int)currentRarity].ChangeProbablyValue((int)currentRarity, cap);

        if (isSoldOut)
        {
            PanelMaker.CreatePanel(LimitGaytaPanel, Vector2.zero);
        }
        else
        {

            ToyData playData;

            #region チュートリアルが面倒くさいんじゃい
            // During tutorial stage 11 the draw comes from the SRARE capsule instead of the
            // pressed one.
            if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_11)
            {
                //直引きでノラネコ確定
                playData = CapsuleSelect(Capsule.CAPSULE_RARITY.SRARE);
            }
            else
            {
                //テーブルから抽選を行う
                playData = CapsuleSelect(currentRarity);
            }
            #endregion

            #region 同じねこをもう引いている場合引き直し

            Debug.Log("LoadKey:Neko[" + (int)playData.toyID + "]");

            //獲得したやつ
            int CollectCount = CollectToyNum.instance.LoadToyNum(playData.toyID);   //獲得数
            int Max = ToyDataManager.instance.GetPlaythingMaxLevel(playData);      //Level5

            // Rerolls until the toy is below its max level; GatyaTableChack above has taken the toys
            // held 99 times out of the tables.
            while (Max <= CollectCount)
            {
                // Each reroll draws from the pressed capsule's rarity and rebuilds the personal
                // table; the loop ends only when a toy below its max level comes up.
                Debug.Log("ひきなおし");
                playData = CapsuleSelect(currentRarity);
                CollectCount = CollectToyNum.instance.LoadToyNum(playData.toyID);   //獲得数
                Max = ToyDataManager.instance.GetPlaythingMaxLevel(playData);
            }
            #endregion

            //初期化
            isLuckup = Capsule.LUCKUP.NEW;  //ユニット初取得＝ラックupあつかい
            CollectToyNum.instance.AddNum(playData.toyID, 1);

            //ねこデータが紐づけされたおもちゃの時
            if (playData.nekoDatacs != null)
            {
                //獲得数をこっちでしてねっとなった時に代替えができるように
                int level = CollectNekoNumManager.instance.LoadNekoNum(playData.nekoDatacs.nekoId);

                // A neko already held gives LUCKUP while its count is under 99 and NONE otherwise.
                // The count is raised only after this check, so the first copy reads 0.
                if (level != 0)
                {
                    if (level < IsLuckLimmitCheck(playData.rarity))
                    {
                        isLuckup = Capsule.LUCKUP.LUCKUP;
                    }
                    else
                    {
                        isLuckup = Capsule.LUCKUP.NONE;
                    }
                }
                CollectNekoNumManager.instance.AddNum(playData.nekoDatacs.nekoId, 1);
            }

            //個人ガチャテーブルの更新
            UpdatePersonalCapsuleTable(capsuleData[(int)currentRarity], personalTable, selectTableNumber);

            // Read by the opening scene. The personal table saved just above was decremented at
            // selectTableNumber from the last CapsuleSelect, so after rerolls it is the accepted
            // toy's table.
            this.plaything = playData;

            //レアせ出たか
            if (currentRarity == Capsule.CAPSULE_RARITY.RARE)
            {
                this.isRareCapsuleToy = true;
            }

            Debug.LogFormat("before first GC {0,0:N0}", System.GC.GetTotalMemory(false));
            // Forces a full garbage collection before the scene change, logging the heap size
            // before and after.
            System.GC.Collect();
            long memory = System.GC.GetTotalMemory(false);
            Debug.LogFormat("first memory {0,0:N0}", memory);

            // The price is taken only after the draw has been recorded and saved.
            PaymentCurrency(currentRarity, currentPrice);

            // Switches the game state and music, then loads CapsuleOpen under a 1.5 second
            // fade-in.
            GameManager.instance.gameScene = GameManager.GameScene.GAMESTATE_CAPSULEOPEN;
            AudioManager.instance.Stop("01_home");
            AudioManager.instance.PlayBGM("02_gacha_wait", true);
            GameManager.instance.ChangeScene("CapsuleOpen");
            FadeManager.instance.BlackFadeStart(1.5f, Fade.FADE_TYPE.FADE_IN);

            if (TutorialManager.instance.nowTutorialStage == TutorialManager.TUTORIARUSTAGE.TUTORIAL_11)
            {
                TutorialManager.instance.nowTutorialStage = TutorialManager.TUTORIARUSTAGE.TUTORIAL_12;
            }
        }
    }

    /// <summary>
    /// Normal capsules are checked against fish and rare ones against PurchasableCurrencyManager;
    /// any other rarity passes without a check.
    /// </summary>
    bool CheckCurrency(Capsule.CAPSULE_RARITY rarity, int cost)
    {
        bool isEnough = true;
        switch (rarity)
        {
            case Capsule.CAPSULE_RARITY.NOMAL:
                if (!PlayerDataManager.instance.isFishEnough(cost))
                {
                    isEnough = false;
                }
                break;
            case Capsule.CAPSULE_RARITY.RARE:
                if (!PurchasableCurrencyManager.instance.IsNyantikeEnough(cost))
                {
                    isEnough = false;
                }
                break;
        }

        return isEnough;
    }

    public void PaymentCurrency(Capsule.CAPSULE_RARITY rarity, int cost)
    {
        switch (rarity)
        {
            // The tutorial capsule is charged in fish, like a normal one.
            case Capsule.CAPSULE_RARITY.TUTORIAL:
            case Capsule.CAPSULE_RARITY.NOMAL:
                PlayerDataManager.instance.AddFish(-cost);
                break;
            case Capsule.CAPSULE_RARITY.RARE:
                PurchasableCurrencyManager.instance.AddCurrency(-cost);
                break;
        }
    }

    /// <summary>
    /// Scans every table of every capsule and removes toys held 99 or more times. Matches are
    /// gathered in a separate list first, because removing from the list while looping over it
    /// would disturb the loop.
    /// </summary>
    public void GatyaTableChack()
    {
        //カプセルを走査する
        for (int i = 0; i < capsuleData.Length; i++)
        {
            //カプセル個数
            for (int z = 0; z < capsuleData[i].capsuleDataTable.Length; z++)
            {
                List<ToyData> plaything = new List<ToyData>();
                //カプセルに入っているおもちゃデータを取ってきて調べる
                plaything = capsuleData[i].capsuleDataTable[z].PlaythingListReturn();

                List<ToyData> removeToysData = new List<ToyData>();
                for (int j = 0; j < plaything.Count; j++)
                {
                    //Removeの時foreach止まるからCheck
                    if (CollectToyNum.instance.LoadToyNum(plaything[j].toyID) >= 99)
                    {
                        removeToysData.Add(plaything[j]);
                    }
                }

                if (removeToysData != null)
                {
                    foreach (var toy in removeToysData)
                    {
                        capsuleData[i].capsuleDataTable[z].PlaythingListRemove(toy);
                    }
                }

            }
        }
    }

    public void ReraListPanelCreat() { }
    public void NomalListPanelCreat() { }
}
