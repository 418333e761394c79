/*
 * Keeps a cat's effect objects in step with its state every frame and turns them to face its
 * movement. Enabling the object starts a coroutine that picks an update by the root cat's
 * nekoKind. Players mirror NekoMotion flags, fever state and guard counts; followers have every
 * effect hidden; strays pick a further update by nekoState. The same nekoEffect slot is read
 * through PlayerEffect or StrayEffect depending on kind, so slot 2 is STAR_EFFECT for a player but
 * HEART_EFFECT for a stray. After each update, one-shot On and Off requests play or pause the
 * particle systems on active children.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NekoEffect : MonoBehaviour
{
    /// <summary>
    /// Each value is an index into nekoEffect while the cat is a player.
    /// </summary>
    public enum PlayerEffect
    {
        SWEAT_EFFECT,               //疲労困憊の汗エフェクト
        SMOKE_EFFECT,               //疲労困憊の煙エフェクト
        STAR_EFFECT,                //ダッシュの光エフェクト
        HIT_EFFECT,                 //ぶつかったエフェクト
        FIVER_EFECT,                //フィーバーエフェクト
        GUARD_EFECT,                //ガードスキル発騒エフェクト
        ZENRYOKUDASH_EFFECT,        //全力ダッシュエフェクト
        STAMINAUNLIMITED_EFFECT,    //スタミナ無限エフェクト
        GUARDNUM1_EFFECT,           //ガード残り数3
        GUARDNUM2_EFFECT,           //ガード残り数2
        GUARDNUM3_EFFECT            //ガード残り数1
    }
    /// <summary>
    /// Each value is an index into nekoEffect while the cat is a stray; only slots 0 and 1 mean the
    /// same effect as in PlayerEffect.
    /// </summary>
    public enum StrayEffect
    {
        SWEAT_EFFECT,   //疲労困憊の汗エフェクト
        SMOKE_EFFECT,   //疲労困憊の煙エフェクト
        HEART_EFFECT,   //プロージングの状態でハートのエフェクト
        SEARCH_EFFECT,  //探しもの中に出すビックリマークエフェクト
        SLEEP_EFFECT,   //睡眠エフェクト
        RARE_EFECT      //レアの時のキラキラエフェクト
    }

    /// <summary>
    /// Every loop skips null entries, so a slot can be left empty when a kind does not use it.
    /// </summary>
    public List<GameObject> nekoEffect;

    NekoMotion nekoMotionCs;
    NekoData nekoDataCs;

    /// <summary>
    /// Holds this object's own Transform; EffectFlip walks its direct children.
    /// </summary>
    Transform children;

    /// <summary>
    /// One-shot requests, set from outside through On and Off. The loop services each once and
    /// clears it, so playing again needs On set again.
    /// </summary>
    bool on;
    bool off;
    public bool On { get { return on; } set { on = value; }}
    public bool Off { get { return off; } set { off = value; }}

    /// <summary>
    /// Awake runs before OnEnable, so these references exist before the coroutine's first update.
    /// The root object must carry both NekoMotion and NekoData.
    /// </summary>
    private void Awake()
    {
        nekoMotionCs = this.transform.root.gameObject.GetComponent<NekoMotion>();
        nekoDataCs = this.transform.root.gameObject.GetComponent<NekoData>();
        // GetComponentInChildren checks this object first, so it returns this object's own
        // Transform rather than a child's.
        children = GetComponentInChildren<Transform>();
    }

    /// <summary>
    /// Hides every effect at the start, so nothing shows until an update decides it should.
    /// </summary>
    private void Start()
    {
        //リストの全要素アクティブを真偽で変更
        for (int i = 0; i < nekoEffect.Count; i++)
        { if (nekoEffect[i] == null) { continue; }
            if (nekoEffect[i].activeSelf) { nekoEffect[i].SetActive(false); }
        }
    }

    /// <summary>
    /// Unity stops a component's coroutines when its object is disabled, so each enable starts
    /// exactly one fresh loop.
    /// </summary>
    void OnEnable()
    {
        StartCoroutine(loop()); //コルーチン開始
    }

    public IEnumerator loop()
    {
        while (true)
        {
            // Yielding first delays the first update by a frame, so it runs after Start has hidden
            // everything.
            yield return null;
            // Any other kind gets no effect update this frame, but the On and Off requests below
            // are still serviced.
            switch (nekoDataCs.nekoKind)
            {
                case NekoData.NekoKind.NEKOKIND_PLAYER:
                    PlayerEffectUpdate();
                    break;
                case NekoData.NekoKind.NEKOKIND_FOLLOWING:
                    FollowingEffectUpdate();
                    break;
                case NekoData.NekoKind.NEKOKIND_STRAY:
                    StrayNekoEffectUpdate();
                    break;
            }

            // Play(true) also starts nested particle systems. Every active child needs a
            // ParticleSystem component for this call.
            if (on) //自身の子オブジェクトを回し、すべてのエフェクトを発生させる
            {
                for (int i = 0; i < this.transform.gameObject.transform.childCount; i++)
                {
                    GameObject obj = this.transform.gameObject.transform.GetChild(i).gameObject;
                    if (obj.activeSelf) { obj.GetComponent<ParticleSystem>().Play(true); }
                }
                on = false;
            }

            // If On and Off were both set in the same frame, Play runs first and Pause second, so
            // the effects end up paused.
            if (off) //自身の子オブジェクトを回し、すべてのエフェクトを停止させる
            {
                for (int i = 0; i < this.transform.gameObject.transform.childCount; i++)
                {
                    GameObject obj = this.transform.gameObject.transform.GetChild(i).gameObject;
                    if (obj.activeSelf) { obj.GetComponent<ParticleSystem>().Pause(true); }
                }
                off = false;
            }
        }
    }


    /// <summary>
    /// Each known slot is switched only when its active state disagrees with its source, so
    /// SetActive is not called every frame. The sources are fatigueFlag, DashFlag, nekoHitFlag from
    /// NekoBoxCollider, objHitFlag and nekoGuardFlag from HitToy and HitWall, the fever state, and
    /// two timers counted as on while above zero.
    /// </summary>
    public void PlayerEffectUpdate()
    {
        for(int i = 0; i < nekoEffect.Count;i++)
        {
            if(nekoEffect[i] == null) { continue; }

            if (i == (int)PlayerEffect.SWEAT_EFFECT)
            {
                //リストをエフェクト名を参照し、エフェクト真偽とスキルフラグが一致してなかったら実行
                //不足している時
                if (!nekoEffect[i].activeSelf && nekoMotionCs.fatigueFlag)
                {
                    nekoEffect[i].SetActive(true);
                }
                else if (nekoEffect[i].activeSelf && !nekoMotionCs.fatigueFlag)
                {
                    nekoEffect[i].SetActive(false);
                }
            }
            else if (i == (int)PlayerEffect.SMOKE_EFFECT)
            {
                //不足している時
                if (!nekoEffect[i].activeSelf && nekoMotionCs.DashFlag)
                {
                    nekoEffect[i].SetActive(true);
                }
                else if (nekoEffect[i].activeSelf && !nekoMotionCs.DashFlag)
                {
                    nekoEffect[i].SetActive(false);
                }
            }
            else if (i == (int)PlayerEffect.STAR_EFFECT)
            {
                //不足している時
                if (!nekoEffect[i].activeSelf && nekoMotionCs.nekoHitFlag)
                {
                    nekoEffect[i].SetActive(true);
                }
                else if (nekoEffect[i].activeSelf && !nekoMotionCs.nekoHitFlag)
                {
                    nekoEffect[i].SetActive(false);
                }
            }
            else if (i == (int)PlayerEffect.HIT_EFFECT)
            {
                //不足している時
                if (!nekoEffect[i].activeSelf && nekoMotionCs.objHitFlag)
                {
                    nekoEffect[i].SetActive(true);
                }
                else if (nekoEffect[i].activeSelf && !nekoMotionCs.objHitFlag)
                {
                    nekoEffect[i].SetActive(false);
                }
            }
            else if (i == (int)PlayerEffect.FIVER_EFECT)
            {
                //不足している時
                if (!nekoEffect[i].activeSelf && FiverBarManager.instance.infiver)
                {
                    nekoEffect[i].SetActive(true);
                }
                else if (nekoEffect[i].activeSelf && !FiverBarManager.instance.infiver)
                {
                    nekoEffect[i].SetActive(false);
                }
            }
            else if (i == (int)PlayerEffect.GUARD_EFECT)
            {
                //不足している時
                if (!nekoEffect[i].activeSelf && nekoMotionCs.nekoGuardFlag)
                {
                    nekoEffect[i].SetActive(true);
                }
                else if (nekoEffect[i].activeSelf && !nekoMotionCs.nekoGuardFlag)
                {
                    nekoEffect[i].SetActive(false);
                }
            }
            else if (i == (int)PlayerEffect.ZENRYOKUDASH_EFFECT)
            {
                if (!nekoEffect[i].activeSelf && nekoMotionCs.FullforceDasTime > 0)
                {
                    nekoEffect[i].SetActive(true);
                }
                else if (nekoEffect[i].activeSelf && nekoMotionCs.FullforceDasTime <= 0)
                {
                    nekoEffect[i].SetActive(false);
                }
            }
            else if (i == (int)PlayerEffect.STAMINAUNLIMITED_EFFECT)
            {
                if (!nekoEffect[i].activeSelf && nekoMotionCs.UnlimitedDashTime > 0)
                {
                    nekoEffect[i].SetActive(true);
                }
                else if (nekoEffect[i].activeSelf && nekoMotionCs.UnlimitedDashTime <= 0)
                {
                    nekoEffect[i].SetActive(false);
                }
            }
            else if (i == (int)PlayerEffect.GUARDNUM1_EFFECT)
            {
                //ガード残り3
                if (!nekoEffect[i].activeSelf && SkillManager.instance.GuardNumValue >= 3)
                {
                    // The three guard slots form tiers on GuardNumValue: 3 or more shows
                    // GUARDNUM1_EFFECT only, 2 shows GUARDNUM2_EFFECT only, 1 shows
                    // GUARDNUM3_EFFECT only, and 0 or less shows none. Example: HitToy using a
                    // guard takes the value from 3 to 2, and the next frame hides GUARDNUM1 and
                    // shows GUARDNUM2.
                    nekoEffect[i].SetActive(true);
                }
                else if (nekoEffect[i].activeSelf && SkillManager.instance.GuardNumValue < 3)
                {
                    nekoEffect[i].SetActive(false);
                }
            }
            else if (i == (int)PlayerEffect.GUARDNUM2_EFFECT)
            {
                //ガード残り2
                if (!nekoEffect[i].activeSelf && SkillManager.instance.GuardNumValue >= 2 && SkillManager.instance.GuardNumValue < 3)
                {
                    nekoEffect[i].SetActive(true);
                }
                else if (nekoEffect[i].activeSelf &&
                    (SkillManager.instance.GuardNumValue < 2 || SkillManager.instance.GuardNumValue >= 3))
                {
                    nekoEffect[i].SetActive(false);
                }
            }
            else if (i == (int)PlayerEffect.GUARDNUM3_EFFECT)
            {
                //ガード残り1
                if (!nekoEffect[i].activeSelf && SkillManager.instance.GuardNumValue >= 1 && SkillManager.instance.GuardNumValue < 2)
                {
                    nekoEffect[i].SetActive(true);
                }
                else if (nekoEffect[i].activeSelf &&
                    (SkillManager.instance.GuardNumValue < 1 || SkillManager.instance.GuardNumValue >= 2))
                {
                    nekoEffect[i].SetActive(false);
                }
            }
            else if (nekoEffect[i].activeSelf) //更新に当てはまらないならfalseへ
            {
                // Any slot past GUARDNUM3_EFFECT stays hidden while the cat is a player.
                nekoEffect[i].SetActive(false);
            }
        }

        // Flipping after the toggles means effects shown this frame already face the right way.
        EffectFlip();
    }

    /// <summary>
    /// A follower shows no effects and is never flipped. Anything left on from its time as a player
    /// or stray is hidden here.
    /// </summary>
    public void FollowingEffectUpdate()
    {
        for (int i = 0; i < nekoEffect.Count; i++)
        {
            if (nekoEffect[i] == null) { continue; }

            if (nekoEffect[i].activeSelf) //更新に当てはまらないならfalseへ
            {
                nekoEffect[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Any other state leaves every slot as it was, though flipping still happens.
    /// </summary>
    public void StrayNekoEffectUpdate()
    {
        switch (nekoDataCs.nekoState)
        {
            case NekoData.NekoState.NEKOSTATE_CIRCLING:
                CirclingEffectUpdate();
                break;
            case NekoData.NekoState.NEKOSTATE_GETAWAY:
                GetawayEffectUpdate();
                break;
            case NekoData.NekoState.NEKOSTATE_PLUNGING:
                PlungingEffectUpdate();
                break;
            case NekoData.NekoState.NEKOSTATE_SLEEP:
                SleepEffectUpdate();
                break;
        }

        EffectFlip();
    }

    /// <summary>
    /// A circling stray can show only RARE_EFECT, and only when it is NEKO_RERA and LoadNekoNum for
    /// its nekoId returns below 1, that is 0 or less. Once that count reaches 1, the sparkle is
    /// hidden on the next frame.
    /// </summary>
    void CirclingEffectUpdate()
    {
        for (int i = 0; i < nekoEffect.Count; i++)
        {
            if (nekoEffect[i] == null) { continue; }

            if (i != (int)StrayEffect.RARE_EFECT)
            {
                if (nekoEffect[i].activeSelf) //更新に当てはまらないならfalseへ
                {
                    nekoEffect[i].SetActive(false);
                }
            }
            else if (i == (int)StrayEffect.RARE_EFECT)
            {
                //レアキークァック
                if (nekoDataCs.nekoRarity == NekoData.NekoRarity.NEKO_RERA)
                {
                    //タイトル画面(コレクション画面にも使えそう?)で使われる、猫IDを参照して取得するためのマネージャー
                    int CollectNeko = CollectNekoNumManager.instance.LoadNekoNum(nekoDataCs.nekoId);
                    // The int count is compared with 1f, so any value of 1 or more hides the
                    // effect.
                    if (CollectNeko < 1f)
                    {
                        if (!nekoEffect[i].activeSelf)
                        {
                            nekoEffect[i].SetActive(true);
                        }
                    }
                    else if (nekoEffect[i].activeSelf)
                    {
                        nekoEffect[i].SetActive(false);
                    }
                }
                else if (nekoEffect[i].activeSelf) //レアじゃなくなったら
                {
                    nekoEffect[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// While getting away, SWEAT and SMOKE both follow PlungingGetawayfrag, SEARCH follows
    /// Searchfrag, RARE uses the same rule as CirclingEffectUpdate, and HEART and SLEEP are hidden.
    /// </summary>
    void GetawayEffectUpdate()
    {
        for (int i = 0; i < nekoEffect.Count; i++)
        {
            if (nekoEffect[i] == null) { continue; }

            if (i == (int)StrayEffect.SWEAT_EFFECT)
            {
                //プロージングか探しものの時
                if (!nekoEffect[i].activeSelf && nekoMotionCs.PlungingGetawayfrag)
                {
                    nekoEffect[i].SetActive(true);
                }
                else if (nekoEffect[i].activeSelf && !nekoMotionCs.PlungingGetawayfrag)
                {
                    nekoEffect[i].SetActive(false);
                }
            }
            else if (i == (int)StrayEffect.SMOKE_EFFECT)
            {
                //プロージングか探しものの時
                if (!nekoEffect[i].activeSelf && nekoMotionCs.PlungingGetawayfrag)
                {
                    nekoEffect[i].SetActive(true);
                }
                else if (nekoEffect[i].activeSelf && !nekoMotionCs.PlungingGetawayfrag)
                {
                    nekoEffect[i].SetActive(false);
                }
            }
            else if (i == (int)StrayEffect.SEARCH_EFFECT)
            {
                if (!nekoEffect[i].activeSelf && nekoMotionCs.Searchfrag)
                {
                    nekoEffect[i].SetActive(true);
                }
                else if (nekoEffect[i].activeSelf && !nekoMotionCs.Searchfrag)
                {
                    nekoEffect[i].SetActive(false);
                }
            }
            else if (i == (int)StrayEffect.RARE_EFECT)
            {
                //レアキークァック
                if (nekoDataCs.nekoRarity == NekoData.NekoRarity.NEKO_RERA)
                {
                    int CollectNeko = CollectNekoNumManager.instance.LoadNekoNum(nekoDataCs.nekoId);
                    if (CollectNeko < 1f) //タイトル画面(コレクション画面にも使えそう?)で使われる、猫IDを参照して取得するためのマネージャー
                    {
                        if (!nekoEffect[i].activeSelf)
                        {
                            nekoEffect[i].SetActive(true);
                        }
                    }
                    else if (nekoEffect[i].activeSelf)
                    {
                        nekoEffect[i].SetActive(false);
                    }
                }
                else if (nekoEffect[i].activeSelf)
                {
                    nekoEffect[i].SetActive(false);
                }
            }
            else if (nekoEffect[i].activeSelf) //更新に当てはまらないならfalseへ
            {
                nekoEffect[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Differs from GetawayEffectUpdate only in the first three slots: SMOKE and HEART follow
    /// PlungingGetawayfrag, while SWEAT is hidden.
    /// </summary>
    void PlungingEffectUpdate()
    {
        for (int i = 0; i < nekoEffect.Count; i++)
        {
            if (nekoEffect[i] == null) { continue; }

            if (i == (int)StrayEffect.SMOKE_EFFECT)
            {
                //プロージングか探しものの時
                if (!nekoEffect[i].activeSelf && nekoMotionCs.PlungingGetawayfrag)
                {
                    nekoEffect[i].SetActive(true);
                }
                else if (nekoEffect[i].activeSelf && !nekoMotionCs.PlungingGetawayfrag)
                {
                    nekoEffect[i].SetActive(false);
                }
            }
            else if (i == (int)StrayEffect.HEART_EFFECT)
            {
                //プロージングか探しものの時
                if (!nekoEffect[i].activeSelf && nekoMotionCs.PlungingGetawayfrag)
                {
                    nekoEffect[i].SetActive(true);
                }
                else if (nekoEffect[i].activeSelf && !nekoMotionCs.PlungingGetawayfrag)
                {
                    nekoEffect[i].SetActive(false);
                }
            }
            else if (i == (int)StrayEffect.SEARCH_EFFECT)
            {
                if (!nekoEffect[i].activeSelf && nekoMotionCs.Searchfrag)
                {
                    nekoEffect[i].SetActive(true);
                }
                else if (nekoEffect[i].activeSelf && !nekoMotionCs.Searchfrag)
                {
                    nekoEffect[i].SetActive(false);
                }
            }
            else if (i == (int)StrayEffect.RARE_EFECT)
            {
                //レアキークァック
                if (nekoDataCs.nekoRarity == NekoData.NekoRarity.NEKO_RERA)
                {
                    int CollectNeko = CollectNekoNumManager.instance.LoadNekoNum(nekoDataCs.nekoId);
                    if (CollectNeko < 1f) //タイトル画面(コレクション画面にも使えそう?)で使われる、猫IDを参照して取得するためのマネージャー
                    {
                        if (!nekoEffect[i].activeSelf)
                        {
                            nekoEffect[i].SetActive(true);
                        }
                    }
                    else if (nekoEffect[i].activeSelf)
                    {
                        nekoEffect[i].SetActive(false);
                    }
                }
                else if (nekoEffect[i].activeSelf)
                {
                    nekoEffect[i].SetActive(false);
                }
            }
            else if (nekoEffect[i].activeSelf) //更新に当てはまらないならfalseへ
            {
                nekoEffect[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Only SLEEP_EFFECT shows while asleep, and every other slot, RARE included, is hidden.
    /// </summary>
    void SleepEffectUpdate()
    {
        //リストをエフェクト名を参照し、エフェクト真偽とスキルフラグが一致してなかったら実行
        for (int i = 0; i < nekoEffect.Count; i++)
        {
            if (nekoEffect[i] == null) { continue; }

            if (i == (int)StrayEffect.SLEEP_EFFECT)
            {
                // Set active every frame without the state check the other updates use.
                nekoEffect[i].SetActive(true);
            }
            else if (nekoEffect[i].activeSelf) //更新に当てはまらないならfalseへ
            {
                nekoEffect[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Children tagged NoFlip keep their transform. For the others, a direction.x of zero or more
    /// gives world rotation z = 90 and local scale.x = 1, and a negative one gives z = -90 and
    /// scale.x = -1. For example, direction.x = -0.5 turns an effect to -90 and mirrors it. The y
    /// and z scale keep their values.
    /// </summary>
    private void EffectFlip()
    {
        if (children.childCount == 0) { return; }
        // Enumerating a Transform visits only its direct children, not deeper ones.
        foreach (Transform child in children)
        {
            Vector3 scale = child.gameObject.transform.localScale;
            if (child.gameObject.tag != "NoFlip")
            {
                if (nekoMotionCs.direction.x >= 0)
                {
                    child.gameObject.transform.rotation = Quaternion.Euler(0, 0, 90);
                    scale.x = 1;
                    child.gameObject.transform.localScale = scale;
                }
                else
                {
                    child.gameObject.transform.rotation = Quaternion.Euler(0, 0, -90);
                    scale.x = -1;
                    child.gameObject.transform.localScale = scale;
                }
                //野良猫の時は常に一定方向へ
                if (nekoDataCs.nekoState == NekoData.NekoState.NEKOSTATE_CIRCLING)
                {
                    // A circling cat always gets the z = 90, scale.x = 1 pose, whatever its
                    // direction, overriding the choice just made.
                    child.gameObject.transform.rotation = Quaternion.Euler(0, 0, 90);
                    scale.x = 1;
                    child.gameObject.transform.localScale = scale;
                }
            }
        }
    }
}
