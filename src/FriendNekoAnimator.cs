/*
 * Both methods reskin a cat the same way. They find its "NekoAnimator" child, fetch animation data
 * for the cat's nekoId from the scene's "MainNekoFactory" object, and set the child's sprite and
 * Animator controller. They differ only in which cat object is updated.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FriendNekoAnimator : MonoBehaviour
{
    // ネコ用スプライト
    private SpriteRenderer spriteRenderer;

    // ネコアニメータ
    private Animator animator;

    // ネコアニメ情報
    NekoAnimatorData nekoAnimatorDataCs;

    /// <summary>
    /// The gameObject parameter hides the component's own gameObject, so the cat passed in is
    /// updated, not the object this script sits on.
    /// </summary>
    public void AnimatorUpdate(GameObject gameObject, NekoData nekoDataCs)
    {
        // コンポーネント取得
        spriteRenderer = gameObject.transform.Find("NekoAnimator").gameObject.GetComponent<SpriteRenderer>();
        animator = gameObject.transform.Find("NekoAnimator").gameObject.GetComponent<Animator>();

        // ファクトリー参照
        MainNekoFactory nekoFactoryCs = GameObject.Find("MainNekoFactory").GetComponent<MainNekoFactory>();
        // Neko情報を参照して更新 いまはプレイヤーネコなので条件なし
        nekoAnimatorDataCs = nekoFactoryCs.GetNormalNekoAnimeData(nekoDataCs.nekoId);

        // SpriteRenderer更新
        spriteRenderer.sprite = nekoAnimatorDataCs.spriteEnum;

        // Animator更新
        animator.runtimeAnimatorController = nekoAnimatorDataCs.animatorControllerEnum;
    }

    /// <summary>
    /// Targets the scene object named "MainPlayerNeko" instead of a passed object. The cached
    /// fields are overwritten on each call.
    /// </summary>
    public void MainNekoAnimatorUpdate(NekoData nekoDataCs)
    {
        // GameObject参照
        GameObject mainNeko = GameObject.Find("MainPlayerNeko");

        // コンポーネント取得
        spriteRenderer = mainNeko.transform.Find("NekoAnimator").gameObject.GetComponent<SpriteRenderer>();
        animator = mainNeko.transform.Find("NekoAnimator").gameObject.GetComponent<Animator>(); 

        MainNekoFactory nekoFactoryCs = GameObject.Find("MainNekoFactory").GetComponent<MainNekoFactory>();

        // Neko情報を参照して更新
        // いまは全リストから取り出している
        nekoAnimatorDataCs = nekoFactoryCs.GetNormalNekoAnimeData(nekoDataCs.nekoId);

        // SpriteRenderer更新
        spriteRenderer.sprite = nekoAnimatorDataCs.spriteEnum;

        // Animator更新
        animator.runtimeAnimatorController = nekoAnimatorDataCs.animatorControllerEnum;
    }
}
