/*
 * Supplies event-specific toys and banner art to the capsule gacha, choosing between a main event
 * set and a continuation set by two season flags inherited from EventBase. EvntGatyaAdd returns
 * the toy list configured for a requested rarity. EventBunnerSet swaps the banner and pick-up
 * panel sprites for the active set, or hides the banner when neither flag is set. The flags are
 * only read here, never refreshed, so their current values decide both results. The main flag is
 * tested first, so when both are true the continuation data is never used.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pairs one rarity with the toys the event adds for it; being Serializable lets arrays of it be
/// edited in the Inspector.
/// </summary>
[System.Serializable]
public class EventGatyaAddToyData
{
    /// <summary> レアリティ </summary>
    [SerializeField]
    public NPlaything.RARITY rarity;
    /// <summary> おもちゃデータ </summary>
    [SerializeField]
    public ToyData[] EventAddData;
}

public class EventGatyaPeriod : EventBase
{
    /// <summary> ガチャに追加するおもちゃ </summary>
    [SerializeField]
    private EventGatyaAddToyData[] EventAdditionToy;

    /// <summary> ガチャに追加するおもちゃ </summary>
    [SerializeField]
    private EventGatyaAddToyData[] EventAdditionToyContinuity;

    /// <summary> ガチャに追加するときバナー </summary>
    [SerializeField]
    private Sprite EventGatyaBunner;

    /// <summary> バナー </summary>
    [SerializeField]
    private Sprite EventGatyaBunnerContinuity;

    /// <summary> ピッックアップパネル </summary>
    [SerializeField]
    private GameObject EventPickUpPanel;

    /// <summary> ピッックアップパネルのイメージ </summary>
    [SerializeField]
    private Sprite EventPickUpPanelImage;

    /// <summary> ピッックアップパネルのイメージ開催中 </summary>
    [SerializeField]
    private Sprite EventPickUpPanelImageContinuity;

    /// <summary>
    /// 初期化
    /// </summary>
    public override void InitializeContent()
    {
    }

    /// <summary>
    /// ガチャに何かを入れる用の関数
    /// </summary>
    /// <param name="eventrare"></param>
    /// <returns></returns>
    public ToyData[] EvntGatyaAdd(NPlaything.RARITY eventrare)
    {
        // Stays null when no season flag is set or no entry matches the rarity, so callers receive
        // null rather than an empty array.
        ToyData[] ret = null;
        if (isEventSeason)
        {
            for (int i = 0; i < EventAdditionToy.Length; ++i)
            {
                // The loop never breaks, so if two entries share a rarity the last one wins.
                if (eventrare == EventAdditionToy[i].rarity)
                {
                    ret = EventAdditionToy[i].EventAddData;
                }

            }
        }
        else if (isEventSeasonReturnContinuity)
        {
            for (int i = 0; i < EventAdditionToyContinuity.Length; ++i)
            {
                // Same last-match rule as above, applied to the continuation set.
                if (eventrare == EventAdditionToyContinuity[i].rarity)
                {
                    ret = EventAdditionToyContinuity[i].EventAddData;
                }

            }
        }
        return ret;
    }

    /// <summary>
    /// バナーとピックアップパネルをセットする用
    /// </summary>
    /// <param name="bunnerObj"></param>
    public void EventBunnerSet(GameObject bunnerObj)
    {
        bunnerObj.SetActive(true);
        // Transform.Find returns null for a missing child, and GetComponent would then throw, so
        // the banner object needs a child named banner.
        Image bunnerImage = bunnerObj.transform.Find("banner").GetComponent<Image>();
        // Walks a fixed child path under the pick-up panel down to the PickUpList image; every
        // name on the path must exist under EventPickUpPanel.
        Image pickuppanelImage = EventPickUpPanel.transform.Find("PaperBase").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("Content").transform.Find("PickUpList").GetComponent<Image>();
        if (isEventSeason) {
            bunnerImage.sprite = EventGatyaBunner;
            pickuppanelImage.sprite = EventPickUpPanelImage;
            //強制的に大きさが変わるのを防ぐ処理
            pickuppanelImage.GetComponent<RectTransform>().sizeDelta = new Vector2(pickuppanelImage.GetComponent<RectTransform>().sizeDelta.x, EventPickUpPanelImage.textureRect.height);
        }
        else if (isEventSeasonReturnContinuity)
        {
            bunnerImage.sprite = EventGatyaBunnerContinuity;
            pickuppanelImage.sprite = EventPickUpPanelImageContinuity;
            //強制的に大きさが変わるのを防ぐ処理
            pickuppanelImage.GetComponent<RectTransform>().sizeDelta = new Vector2(pickuppanelImage.GetComponent<RectTransform>().sizeDelta.x, EventPickUpPanelImageContinuity.textureRect.height);
        }
        else
        {
            // The banner was activated at the top, so outside both seasons it ends up hidden; its
            // final state depends only on the flags.
            bunnerObj.SetActive(false);
        }

    }
}
