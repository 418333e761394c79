/*
 * Applies a cat's sprite and Animator controller to its "NekoAnimator" child. The data comes
 * either from the scene's NekoFactory by cat id, as normal or rare, or from NekoDataManager for
 * the player's current cat.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NekoAnimator : MonoBehaviour
{
    // ネコ用スプライト
    private SpriteRenderer spriteRenderer;

    // ネコアニメータ
    private Animator animator;

    // ネコアニメ情報
    NekoAnimatorData nekoAnimatorDataCs;

    /// <summary>
    /// isNormal true selects the normal animation data and false selects the rare data. Needs a
    /// "NekoAnimator" child and the scene object "NekoFactory".
    /// </summary>
    public void AnimatorUpdate(GameObject gameObject, NekoData nekoDataCs , bool isNormal)
    {
        // コンポーネント取得
        spriteRenderer = gameObject.transform.Find("NekoAnimator").gameObject.GetComponent<SpriteRenderer>();
        // Sprite and controller come from the same child, which needs both a SpriteRenderer and an
        // Animator.
        animator = gameObject.transform.Find("NekoAnimator").gameObject.GetComponent<Animator>();

        // ファクトリー参照
        NekoFactory nekoFactoryCs = GameObject.Find("NekoFactory").GetComponent<NekoFactory>();

        // ノーマルネコかレアネコかに応じてアニメ情報を変える
        if(isNormal)
        {
            // Neko情報を参照して更新
            nekoAnimatorDataCs = nekoFactoryCs.GetNormalNekoAnimeData(nekoDataCs.nekoId);
        }
        else
        {
            // Rare data is looked up with the same nekoId the normal path uses.
            nekoAnimatorDataCs = nekoFactoryCs.GetRareNekoAnimeData(nekoDataCs.nekoId);
        }

        // SpriteRenderer更新
        spriteRenderer.sprite = nekoAnimatorDataCs.spriteEnum;

        // Animator更新
        animator.runtimeAnimatorController = nekoAnimatorDataCs.animatorControllerEnum;
    }

     /// <summary>
     /// The data is chosen by PlayerDataManager.instance.neko, not by nekoDataCs, so the player's
     /// current cat is shown on the given object whatever cat data is passed in.
     /// </summary>
     public void PlayerNekoAnimatorUpdate(GameObject gameObject, NekoData nekoDataCs)
    {
        // コンポーネント取得
        spriteRenderer = gameObject.transform.Find("NekoAnimator").gameObject.GetComponent<SpriteRenderer>();
        animator = gameObject.transform.Find("NekoAnimator").gameObject.GetComponent<Animator>();

        // ファクトリー参照
        NekoFactory nekoFactoryCs = GameObject.Find("NekoFactory").GetComponent<NekoFactory>();

        // Neko情報を参照して更新
        // いまは全リストから取り出している
        nekoAnimatorDataCs = NekoDataManager.instance.GetNekoAnimeData(PlayerDataManager.instance.neko);

        // SpriteRenderer更新
        spriteRenderer.sprite = nekoAnimatorDataCs.spriteEnum;

        // Animator更新
        animator.runtimeAnimatorController = nekoAnimatorDataCs.animatorControllerEnum;
    }
}
