/*
 * Shows a speech bubble with a sprite picked at random from hukidashiImage, and hides it again.
 */
using UnityEngine;

public class MainNekoHukidashi : MonoBehaviour {
    [SerializeField]
    protected GameObject hukidashi;
    [SerializeField]
    protected GameObject effectobj;
    [SerializeField]
    protected Sprite[] hukidashiImage;

    public void CreateHukidashiObject()
    {
        // オブジェクトの有効化
        hukidashi.SetActive(true);

        // 貼り付ける画像をランダムに取得する
        int num = Random.Range(0, hukidashiImage.Length);

        // 画像を取得して貼り付ける
        SpriteRenderer renderer = hukidashi.GetComponent<SpriteRenderer>();
        // Random.Range with int arguments excludes the upper bound, so num runs from 0 to
        // Length-1. An empty array makes this index throw.
        renderer.sprite = hukidashiImage[num];
    }

    //-----------------------------------
    // 吹出し情報の初期化
    // date   2016/12/15
    //-----------------------------------
    public void CleanUpHukidashiObject()
    {
        // Only hides the bubble; the last sprite stays assigned until the next
        // CreateHukidashiObject call.
        hukidashi.SetActive(false);
    }
}
