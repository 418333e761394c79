/*
 * Queues cut-ins as ids in cutInNeko, with their data in cutInRareNekoDat, and a coroutine shows
 * one at a time while the game runs. Cutin clears IsAnimation when the animation ends, which lets
 * the next one play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TomoNekoCutIn : MonoBehaviour {

    [SerializeField]
    private Image tomonekoImage;

    [SerializeField]
    private GameObject tomoNeko;

    [HideInInspector]
    public bool IsAnimation;

    [HideInInspector]
    public List<NekoData.NekoId> cutInNeko = new List<NekoData.NekoId>();

    public Dictionary<NekoData.NekoId, NekoData> cutInRareNekoDat;

    private IEnumerator loop;
    // Use this for initialization
    void Start () {
        cutInRareNekoDat = new Dictionary<NekoData.NekoId, NekoData>();
        loop = Loop();
        StartCoroutine(loop);
    }

    IEnumerator Loop()
    {
        while (true)
        {
            yield return null;

            // その時がきた
            if (InGameManager.instance.MODE == InGameManager.INGAMEMODE.RUN && cutInNeko.Count != 0 && !IsAnimation)
            {
                NekoData.NekoId key = cutInNeko[0];
                // Every queued id must already be a key in cutInRareNekoDat, otherwise the indexer
                // throws.
                NekoData dat = cutInRareNekoDat[key];
                Set(dat);

                // Both entries are removed before IsAnimation is set, which keeps the queue and
                // its data in step.
                cutInNeko.Remove(key);
                cutInRareNekoDat.Remove(key);

                tomoNeko.SetActive(true);
                IsAnimation = true;
            }
        }
    }

    public void Set(NekoData dat)
    {
        tomonekoImage.sprite = dat.GetImage();
    }
}
