/*
 * Holds methods for the gacha capsule animation that each play one sound effect, swap the
 * background sprite, or reveal the result. The reveal shows the result effect, the item and the
 * rare flare, and switches from the start music to the result BGM.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// アニメーションに付ける
/// </summary>
public class CapsuleAnimater : MonoBehaviour
{
    [SerializeField]
    private GameObject ResultEffect;

    [SerializeField]
    private GameObject ResultPlaything;

    [SerializeField]
    private Image BgImage;
    [SerializeField]
    private Sprite BgChange;

    //レアの時の背景演出
    [SerializeField]
    private GameObject Bg_Flare;

    /// <summary> でけて構え /// </summary>
    public void GatyaStandBy()
    {
        AudioManager.instance.PlaySE("gachastandby", false);
    }

    /// <summary> でけてひねる /// </summary>
    public void GatyaLever()
    {
        AudioManager.instance.PlaySE("gachalever", false);
    }

    /// <summary> 回転1 /// </summary>
    public void GatyaLotteryOne()
    {
        AudioManager.instance.PlaySE("gachalotteryone", false);
    }

    /// <summary> 回転2 /// </summary>
    public void GatyaLotteryTwo()
    {
        AudioManager.instance.PlaySE("gachalotterytwo", false);
    }

    /// <summary> 回転3 /// </summary>
    public void GatyaLotteryThree()
    {
        AudioManager.instance.PlaySE("gachalotterythree", false);
    }

    public void Repaper()
    {
        // Only the sprite is swapped; nothing here restores the previous one.
        BgImage.sprite = BgChange;
    }

    public void Result()
    {
        ResultEffect.SetActive(true);
        ResultPlaything.SetActive(true);
        // The rare flare background is activated on every Result call, whatever was drawn.
        Bg_Flare.SetActive(true);
        AudioManager.instance.Stop("08_gacha_start");
        AudioManager.instance.PlayBGM("03_gacha_result", true);
    }
}
