/*
 * Fills a UI Image as the player's stamina bar: each frame after Start, fillAmount is set to
 * NekoMotion.dashTime divided by the full value (getStamina() + 1) * StaminaUpValue, so 2 out of 4
 * gives 0.5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class NekoStamina : MonoBehaviour
{
    //ネコデータクラス
    private NekoData nekoDataCs;
    //ネコムーブメントクラス
    private NekoMotion nekoMotionCs;
    // スタミナバーのイメージ
    private Image staminaImage;

    // 開始時に走らせる
    void Start()
    {
        //ネコデータクラス取得
        nekoDataCs = GameObject.Find("PlayerNeko").GetComponent<NekoData>();
        //ネコモーションクラス取得
        nekoMotionCs = GameObject.Find("PlayerNeko").GetComponent<NekoMotion>();
        //イメージ取得
        staminaImage = GetComponent<Image>();

        //ループ処理
        loop = MainLoop();
        StartCoroutine(loop);
    }

    //ループ処理の中身
    private IEnumerator loop;
    private IEnumerator MainLoop()
    {
        while (true)
        {
            // The yield comes before the update, so the bar is first filled on the frame after
            // Start.
            yield return null;

            //プレイヤーネコのスタミナ÷最大量をスタミナバーに適用する
            staminaImage.fillAmount = 1 * nekoMotionCs.dashTime /
                    ((nekoDataCs.getStamina() + 1) * SkillManager.instance.StaminaUpValue);
        }
    }
}
