/*
 * Sets a fish object's per-pickup value and swaps the Animator controller on its
 * "fishAnimatorPrefab" child to the one FishDataManager holds for the fish id.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FishAnimator : MonoBehaviour
{
    // お魚アニメータ
    private Animator animator;

    // お魚アニメ情報
    FishData fishDataCs;

    // お魚の数
    [HideInInspector] public int fishCount;



    /// <summary>
    /// Blue, red and gold count 1, 10 and 100. Any other id leaves fishCount at its previous value.
    /// </summary>
    public void AnimatorUpdate(GameObject gameObject, FishData.FishId fishId)
    {
        // お魚の種類別の獲得数
        if (fishId == FishData.FishId.FISH_BLUE)
        {
            fishCount = 1;
        }
        else if (fishId == FishData.FishId.FISH_RED)
        {
            fishCount = 10;
        }
        else if (fishId == FishData.FishId.FISH_GOLD)
        {
            fishCount = 100;
        }

        // コンポーネント取得
        animator = gameObject.transform.Find("fishAnimatorPrefab").gameObject.GetComponent<Animator>();

        // アニメ情報参照
        fishDataCs = FishDataManager.instance.GetFishAnimeData(fishId);

        // Animator更新
        animator.runtimeAnimatorController = fishDataCs.animatorControllerEnum;
    }
}
