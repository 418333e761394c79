/*
 * Handles 2D trigger contacts for the cat this object sits under, writing to the parent's
 * NekoMotion and the scene's InGameManager. When it touches a cat box, it collects that cat's
 * fish. If the touched cat is neither following nor invincible, it becomes a follower: it joins
 * NekoList, fever and skill data advance, it leaves the active stray list, and the colour-chain
 * bonus is updated. Obstacle and wall tags go through HitToy or HitWall, which either use up a
 * guard or record a hit that clears the colour chain and sets how many followers are released.
 * Each of these tags also sets one side flag on NekoMotion.
 */
using UnityEngine;

public class NekoBoxCollider : MonoBehaviour
{
    GameObject nekoGameObject;
    NekoMotion nekoMotionCs;
    GameObject nekofactoryGameObject;
    NekoFactory nekoFactoryCs;

    // InGameManager
    GameObject InGMGameObject;
    InGameManager inGameManagerCs;

    /// <summary>
    /// GameObject.Find needs active objects named exactly InGameManager and NekoFactory, and the
    /// parent of this object must carry the NekoMotion whose flags every handler below sets.
    /// </summary>
    private void Start()
    {
        InGMGameObject = GameObject.Find("InGameManager");
        inGameManagerCs = InGMGameObject.GetComponent<InGameManager>();
        nekoMotionCs = this.transform.parent.gameObject.GetComponent<NekoMotion>();

        nekofactoryGameObject = GameObject.Find("NekoFactory");
        nekoFactoryCs = nekofactoryGameObject.GetComponent<NekoFactory>();
    }

    //二つの当たり判定同士が異なるレイヤーにあれば、それが互いに最初に接触したときに呼ばれます。
    private void OnTriggerEnter2D(Collider2D collision)
    {
        //猫箱に当たったら
        if (collision.tag == "NekoBox")
        {
            //チュートリアルの猫箱取得コライダー無効化
            if (GameManager.instance.gameScene == GameManager.GameScene.GAMESTATE_TUTORIAL)
            {
                // During the tutorial, noCollision makes a cat-box contact do nothing at all, not
                // even the fish pickup below.
                if (TutorialGameManager.instance.noCollision) return;
            }
            //魚アニメーターの魚アニメオブジェクト取得
            GameObject fishAnimatorObjA = collision.transform.root.gameObject.transform.Find("fishAnimatorPrefab").gameObject;
            //魚アニメーターの魚カウント取得
            FishAnimator fishAnimatorA = fishAnimatorObjA.GetComponent<FishAnimator>();
            // The fish object is hidden once collected, so the same cat's fish are counted only
            // once, even when the follower check below rejects the cat.
            if (fishAnimatorObjA.activeSelf)
            {
                AudioManager.instance.PlaySE("04_GetFish", false);
                inGameManagerCs.CompensationFishCount = fishAnimatorA.fishCount;
                fishAnimatorObjA.SetActive(false);
            }


            //衝突対象オブジェクトのデータ群取得
            NekoData nekoDataCS = collision.transform.root.gameObject.GetComponent<NekoData>();
            NekoMotion hitNekoMotionCs = collision.transform.root.gameObject.GetComponent<NekoMotion>();
            inGameManagerCs = GameObject.Find("InGameManager").GetComponent<InGameManager>();

            //せんのう中の猫はくっつかない
            if (nekoDataCS.nekoKind != NekoData.NekoKind.NEKOKIND_FOLLOWING && hitNekoMotionCs.invincibleTime <= 0)
            {
                FiverBarManager.instance.AddFiverGauge();
                AudioManager.instance.PlaySE("nyu2", false);
                AudioManager.instance.NekoSoundPlay(nekoDataCS);

                //あたった猫を獣リストに追加
                nekoDataCS.nekoKind = NekoData.NekoKind.NEKOKIND_FOLLOWING;
                nekoDataCS.nekoState = NekoData.NekoState.NEKOSTATE_CIRCLING;
                // The new follower goes in at index 1 with nekoListNum 0, and the loop below adds
                // 1 to every entry from index 1 on. Example: [head, A=1, B=2] becomes [head, C=0,
                // A=1, B=2], then C=1, A=2, B=3. Insert(1, …) needs the list to already hold an
                // entry at index 0.
                inGameManagerCs.NekoList.Insert(1, collision.transform.root.gameObject);
                hitNekoMotionCs.nekoListNum = 0;

                //獣リストの番号再配置
                inGameManagerCs.nekoContinuity++;

                //リスト内の猫の再配置
                if (inGameManagerCs.NekoList.Count > 1)
                {
                    for (int i = 1; i < inGameManagerCs.NekoList.Count; i++)
                    {
                        NekoMotion motion = inGameManagerCs.NekoList[i].GetComponent<NekoMotion>();
                        motion.nekoListNum++;
                    }
                }

                //くじで出たねこなら
                if (nekoDataCS.nekoAppearance == Neko_enum.APPEARANCE.APPEARANCE_GATYA)
                {
                    inGameManagerCs.GatyaNeko++;
                }


                //スキル抽選
                SkillManager.instance.AddSubSkillData(nekoDataCS);
                SkillManager.instance.DecisionSubSkill();

                //野良猫アクティブリストから指定の要素を削除
                for (int i = 0; i < inGameManagerCs.NormalStrayNekoActiveList.Count; i++)
                {
                    // Drops every entry that is this cat's root object from the active stray list.
                    if (inGameManagerCs.NormalStrayNekoActiveList[i] == collision.transform.root.gameObject)
                    {
                        inGameManagerCs.NormalStrayNekoActiveList.RemoveAt(i);
                    }
                }

                //くっついた猫を数える
                inGameManagerCs.ConnectCatTime++;
                // nekoHitFlag is the source NekoEffect reads for the player's STAR_EFFECT slot.
                nekoMotionCs.nekoHitFlag = true;

                //色スコア
                if (inGameManagerCs.ConnectNekoColor.Count != 0)
                {
                    // ColorTemp holds up to three shared colours; unused slots stay NEKOCOLOR_ALL,
                    // which the loop below treats as no colour.
                    NekoData.NekoColor[] ColorTemp = new NekoData.NekoColor[] { NekoData.NekoColor.NEKOCOLOR_ALL, NekoData.NekoColor.NEKOCOLOR_ALL, NekoData.NekoColor.NEKOCOLOR_ALL };
                    var InGM_LastColor = inGameManagerCs.ConnectNekoColor[inGameManagerCs.ConnectNekoColor.Count - 1];

                    int matchCount = 0;
                    // Each non-ALL colour of the chain's last entry is compared with every colour
                    // of the new cat, and each match goes into the next ColorTemp slot. Example:
                    // last entry {X, Y, ALL} and new cat {Y, Z} give matchCount 1 and ColorTemp
                    // {Y, ALL, ALL}.
                    for (int i = 0; i < InGM_LastColor.Length; i++)
                    {
                        //平原だったらスルー
                        if (InGM_LastColor[i] == NekoData.NekoColor.NEKOCOLOR_ALL)
                        {
                            continue;
                        }

                        //上書き予定の配列の要素数分チェック
                        for (int j = 0; j < nekoDataCS.nekoColor.Length; j++)
                        {
                            //前いた猫と今回来た猫、どちらも同色が含まれてたら一時的な色リストに入れる
                            if (InGM_LastColor[i] == nekoDataCS.nekoColor[j])
                            {
                                ColorTemp[matchCount] = InGM_LastColor[i];
                                matchCount++;
                            }
                        }
                    }
                    //平原以外色一致判定したら
                    if (matchCount >= 1)
                    {
                        //連結しきい値の追加
                        inGameManagerCs.ConnectNekoColor.Add(ColorTemp);

                        // Once the chain holds three or more entries, every further matching cat
                        // sets CompensationScore to 5000 again.
                        if (inGameManagerCs.ConnectNekoColor.Count >= 3)
                        {
                            inGameManagerCs.CompensationScore = 5000;
                            UnityEngine.Debug.Log("ボーナススコア" + inGameManagerCs.CompensationScore + "点");
                        }
                    }
                    else //一時的な色リストが全平原を引いた時に連結しきい値を初期化
                    {
                        // With no shared colour, the chain restarts from the new cat's own colours
                        // alone.
                        inGameManagerCs.ConnectNekoColor.Clear();
                        inGameManagerCs.ConnectNekoColor.Add(nekoDataCS.nekoColor); //溜めた反応色リストの初期化、猫を配置
                    }
                }
                else //初期化
                {
                    // An empty chain, as left after HitToy or HitWall clears it, is seeded with
                    // this cat's colours.
                    inGameManagerCs.ConnectNekoColor.Add(nekoDataCS.nekoColor); //溜めた反応色リストの初期化、猫を配置
                }
            }
        }

        //上側の木、石に当たったら
        if (collision.tag == "ObstacleUp")
        {
            //鞠に当たった場合の処理
            HitToy(collision);
            // The side flag is set even when HitToy returned early or a guard absorbed the hit.
            // Obstacles set the flag matching their tag; walls below set the opposite one.
            nekoMotionCs.UpFlag = true;
        }

        //下側の木、石に当たったら
        if (collision.tag == "ObstacleUnder")
        {
            //鞠に当たった場合の処理
            HitToy(collision);
            nekoMotionCs.UnderFlag = true;
        }

        //右側の木、石に当たったら
        if (collision.tag == "ObstacleRight")
        {
            //鞠に当たった場合の処理
            HitToy(collision);
            nekoMotionCs.RightFlag = true;
        }

        //左側の木、石に当たったら
        if (collision.tag == "ObstacleLeft")
        {
            //鞠に当たった場合の処理
            HitToy(collision);
            nekoMotionCs.LeftFlag = true;
        }




        //上側の壁に当たったら
        if (collision.tag == "WallUp")
        {
            // Walls set the flag for the opposite side of their tag, so WallUp sets UnderFlag.
            HitWall();
            nekoMotionCs.UnderFlag = true;
        }

        //下側の壁に当たったら
        if (collision.tag == "WallUnder")
        {
            HitWall();
            nekoMotionCs.UpFlag = true;
        }

        //右側の壁に当たったら
        if (collision.tag == "WallRight")
        {
            HitWall();
            nekoMotionCs.LeftFlag = true;
        }

        //左側の壁に当たったら
        if (collision.tag == "WallLeft")
        {
            HitWall();
            nekoMotionCs.RightFlag = true;
        }
    }


    //物体に当たった時の処理
    private void HitToy(Collider2D collision)
    {
        // While a guard or a hit is already in progress, the contact is ignored entirely, sound
        // included, so one obstacle cannot cause several hits or use up several guards.
        if (nekoMotionCs.nekoGuardFlag || nekoMotionCs.objHitFlag)
        {
            return;
        }

        // The obstacle is read from the collider's own object, and the collider must have a
        // parent, whose tag decides release below.
        Obstacle obstacle = collision.gameObject.GetComponent<Obstacle>();

        GameObject parentObj = collision.transform.parent.gameObject;

        AudioManager.instance.PlaySE("08_damege", false);

        // A stored guard is used first. Only when none is left does the GuardProbabilityValue
        // percentage roll get a chance, and only if both fail does the hit count.
        if (SkillManager.instance.GuardNumValue > 0)
        {
            nekoMotionCs.nekoGuardFlag = true;
            SkillManager.instance.GuardNumValue--;
        }
        else if (ProbabilityCalclator.DetectFromPercent(SkillManager.instance.GuardProbabilityValue))
        {
            nekoMotionCs.nekoGuardFlag = true;
        }
        else
        {
            nekoMotionCs.objHitFlag = true;
            inGameManagerCs.hitCount++;
            inGameManagerCs.ConnectNekoColor.Clear();

            //解散する猫を決定
            if (parentObj.tag != "Toy")
            {
                nekoMotionCs.release = obstacle.OpeningNekoNum;
            }
        }
    }

    /// <summary>
    /// Unlike HitToy, a wall skips both the in-progress check and the guard checks, so every
    /// contact counts as a hit and releases one cat.
    /// </summary>
    private void HitWall()
    {
        //解散する猫を決定
        nekoMotionCs.release = 1;

        AudioManager.instance.PlaySE("08_damege", false);
        nekoMotionCs.objHitFlag = true;
        inGameManagerCs.hitCount++;
        inGameManagerCs.ConnectNekoColor.Clear();
    }
}
