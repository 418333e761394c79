/*
 * Shows, hides, plays, pauses and mirrors the particle effects attached to one cat. Awake caches
 * the motion and data components from the root object, Start hides every listed effect, and
 * OnEnable starts a coroutine that runs once per frame. On each pass the coroutine checks the cat
 * kind and, for stray cats, the state. It switches entries of nekoEffect on or off by comparing
 * the wanted state with activeSelf, then turns the children to face the direction of motion. Other
 * scripts ask for play or pause through On and Off, and the coroutine carries out each request
 * once, after the visibility update, and then clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainNekoEffect : MonoBehaviour {
    /// <summary>
    /// Entries are indexed by the StrayEffect values (SWEAT_EFFECT 0 through RARE_EFECT 5), so the
    /// list order in the Inspector must match that enum. Null entries are skipped by every loop.
    /// </summary>
    public List<GameObject> nekoEffect;

    MainNekoMotion nekoMotionCs;
    NekoData nekoDataCs;

    /// <summary>
    /// GetComponentInChildren checks this object first, so this holds this object's own Transform.
    /// EffectFlip iterates its direct children.
    /// </summary>
    Transform children;

    /// <summary>
    /// These are one-shot requests consumed by loop. They are set to true from outside, acted on at
    /// most once on the next pass, then reset to false.
    /// </summary>
    bool on = false, off = false;
    public bool On { get { return on; } set { on = value; } }
    public bool Off { get { return off; } set { off = value; } }


    public enum PlayerEffect{
        SWEAT_EFFECT,
        SMOKE_EFFECT,
        STAR_EFFECT,
        HIT_EFFECT,
        FIVER_EFECT,
        GUARD_EFECT,
    }

    /// <summary>
    /// Its values are cast to int and used as indices into nekoEffect by the stray update methods.
    /// </summary>
    public enum StrayEffect{
        SWEAT_EFFECT,
        SMOKE_EFFECT,
        HEART_EFFECT,
        SEARCH_EFFECT,
        SLEEP_EFFECT,
        RARE_EFECT,
    }

    void Awake(){
        nekoMotionCs = transform.root.gameObject.GetComponent<MainNekoMotion>();
        nekoDataCs = transform.root.gameObject.GetComponent<NekoData>();

        children = GetComponentInChildren<Transform>();
    }

    void Start(){
        // Starts every effect hidden, so only the state updates turn effects on.
        for(int i=0; i<nekoEffect.Count; i++){
            if(nekoEffect[i] == null){continue;}
            if(nekoEffect[i].activeSelf){nekoEffect[i].SetActive(false);}
        }
    }
	void OnEnable () {
        // The coroutine's loop has no exit of its own and runs until its coroutines are stopped.
        StartCoroutine(loop());
	}

    public IEnumerator loop(){
        while (true){
            // Yields before doing any work, so each pass runs once per frame, starting on the
            // frame after the coroutine starts.
            yield return null;

            switch (nekoDataCs.nekoKind){
                //プレイヤー
                case NekoData.NekoKind.NEKOKIND_PLAYER:
                    // Player cats get neither a visibility update nor EffectFlip here.
                    break;
                //フレンド
                case NekoData.NekoKind.NEKOKIND_FOLLOWING:
                    FollowingEffectUpdate();
                    break;
                //ストレイ
                case NekoData.NekoKind.NEKOKIND_STRAY:
                    StrayNekoEffectUpdate();
                    break;
                default:break;
            }

            //パーティクルの再生
            if (on){
                // Play(true) also plays nested particle systems. Every active child must carry a
                // ParticleSystem, otherwise GetComponent returns null and the call throws.
                for (int i = 0; i < gameObject.transform.childCount; i++){
                    GameObject item = gameObject.transform.GetChild(i).gameObject;
                    if (item.activeSelf){
                        item.GetComponent<ParticleSystem>().Play(true);
                    }
                }
                on = false;
            }

            //パーティクルの一時停止
            if (off){
                // This block runs after the play block, so if On and Off are both set in the same
                // frame, the effects end up paused.
                for (int i = 0; i < gameObject.transform.childCount; i++){
                    GameObject item = gameObject.transform.GetChild(i).gameObject;
                    if (item.activeSelf){
                        item.GetComponent<ParticleSystem>().Pause(true);
                    }
                }
                off = false;
            }
        }
    }

    //フレンドエフェクトアップデート
    public void FollowingEffectUpdate(){
        // Following cats show no effects: anything active is switched off on every pass.
        for(int i=0; i<nekoEffect.Count; i++){
            if(nekoEffect[i] == null){continue;}
            if(nekoEffect[i].activeSelf){nekoEffect[i].SetActive(false);}
        }
    }
    public void StrayNekoEffectUpdate(){
        // The GETAWAY state reuses the circling rule. States without a case leave the effects as
        // they are, but EffectFlip still runs for them.
        switch (nekoDataCs.nekoState){
            //周回
            case NekoData.NekoState.NEKOSTATE_CIRCLING:
                CirclingEffectUpdate();                
                break;
            //投げられた跳んで逃げる
            case NekoData.NekoState.NEKOSTATE_GETAWAY:
                CirclingEffectUpdate();
                break;
            //投げられて跳んで待機
            case NekoData.NekoState.NEKOSTATE_PLUNGING:
                PlungingEffectUpdate();
                break;
            //睡眠
            case NekoData.NekoState.NEKOSTATE_SLEEP:
                SleepEffectUpdate();
                break;
            default: break;
        }

        EffectFlip();
    }

    //周回エフェクトアップデート
    private void CirclingEffectUpdate(){
        // Hides every effect except RARE_EFECT (index 5), which this method leaves in whatever
        // state it already has.
        for(int i=0; i<nekoEffect.Count; i++){
            if(nekoEffect[i] == null){continue;}
            if (i != (int)StrayEffect.RARE_EFECT && nekoEffect[i].activeSelf){ nekoEffect[i].SetActive(false); };
        }
    }
    //擬音エフェクトアップデート
    private void GetawayEffectUpdate(){
        for(int i=0; i<nekoEffect.Count; i++){
            if(nekoEffect[i] == null){continue;}
            if(i == (int)StrayEffect.SWEAT_EFFECT){
                if(!nekoEffect[i].activeSelf && nekoMotionCs.PlungingGetawayfrag){
                    nekoEffect[i].SetActive(true);
                }else if(nekoEffect[i].activeSelf && !nekoMotionCs.PlungingGetawayfrag){
                    nekoEffect[i].SetActive(false);
                }
            }else if(i == (int)StrayEffect.SMOKE_EFFECT){
                if (!nekoEffect[i].activeSelf && nekoMotionCs.PlungingGetawayfrag){
                    nekoEffect[i].SetActive(true);
                } else if (nekoEffect[i].activeSelf && !nekoMotionCs.PlungingGetawayfrag){
                    nekoEffect[i].SetActive(false);
                }
            }else if(i == (int)StrayEffect.SEARCH_EFFECT){
                if (!nekoEffect[i].activeSelf && nekoMotionCs.Searchfrag){
                    nekoEffect[i].SetActive(true);
                } else if (nekoEffect[i].activeSelf && !nekoMotionCs.Searchfrag){
                    nekoEffect[i].SetActive(false);
                }
            }else if(nekoEffect[i].activeSelf){
                nekoEffect[i].SetActive(false);
            }
        }
    }
    //投げられて仰向けエフェクトアップデート
    private void PlungingEffectUpdate(){
        // SMOKE_EFFECT and HEART_EFFECT follow PlungingGetawayfrag, SEARCH_EFFECT follows
        // Searchfrag, and all others are hidden. SetActive is called only when the current state
        // differs; for example, smoke that is already active while the flag is true is left alone.
        for(int i=0; i<nekoEffect.Count; i++){
            if(nekoEffect[i] == null){continue;}
            //煙エフェクト
            if (i == (int)StrayEffect.SMOKE_EFFECT){
                if (!nekoEffect[i].activeSelf && nekoMotionCs.PlungingGetawayfrag){
                    nekoEffect[i].SetActive(true);
                } else if (nekoEffect[i].activeSelf && !nekoMotionCs.PlungingGetawayfrag){
                    nekoEffect[i].SetActive(false);
                }
            //ハートエフェクト
            }else if (i == (int)StrayEffect.HEART_EFFECT){
                if (!nekoEffect[i].activeSelf && nekoMotionCs.PlungingGetawayfrag){
                    nekoEffect[i].SetActive(true);
                } else if (nekoEffect[i].activeSelf && !nekoMotionCs.PlungingGetawayfrag){
                    nekoEffect[i].SetActive(false);
                }
            //ビックリマークエフェクト
            }else if (i == (int)StrayEffect.SEARCH_EFFECT){
                if (!nekoEffect[i].activeSelf && nekoMotionCs.Searchfrag){
                    nekoEffect[i].SetActive(true);
                } else if (nekoEffect[i].activeSelf && !nekoMotionCs.Searchfrag){
                    nekoEffect[i].SetActive(false);
                }
            }else if (nekoEffect[i].activeSelf){
                nekoEffect[i].SetActive(false);
            }
        }
    }
    //寝ているエフェクトアップデート
    private void SleepEffectUpdate(){
        // Keeps SLEEP_EFFECT shown and hides everything else. Setting an already active object
        // active again changes nothing.
        for(int i=0; i<nekoEffect.Count; i++){
            if(nekoEffect[i] == null){continue;}
            if(i == (int)StrayEffect.SLEEP_EFFECT){
                nekoEffect[i].SetActive(true);
            }else if(nekoEffect[i].activeSelf){
                nekoEffect[i].SetActive(false);
            }
        }
    }

    private void EffectFlip(){
        // With no children there is nothing to turn.
        if(children.childCount == 0){return;}
        foreach(Transform child in children){
            var tempScale = child.gameObject.transform.localScale;

            // Worked example: a direction.x of 0.3 (or 0) gives a world Z rotation of 90 and a
            // local X scale of 1, while -0.3 gives -90 and -1. Only the X scale is replaced; the Y
            // and Z scale are kept from tempScale.
            if(nekoMotionCs.direction.x >= 0){
                child.gameObject.transform.rotation = Quaternion.Euler(0,0,90);
                tempScale.x = 1;
                child.gameObject.transform.localScale = tempScale;
            }else{
                child.gameObject.transform.rotation = Quaternion.Euler(0, 0, -90);
                tempScale.x = -1;
                child.gameObject.transform.localScale = tempScale;
            }
            // 仰向け中は強制的に反対方向を向かせる
            if (nekoDataCs.nekoState == NekoData.NekoState.NEKOSTATE_LIEBACK){
                // This overrides the choice above with the same values used for a non-negative
                // direction.
                child.gameObject.transform.rotation = Quaternion.Euler(0, 0, 90);
                tempScale.x = 1;
                child.gameObject.transform.localScale = tempScale;
            }
        }
    }
}
