/*
 * Plays the result reveal as a staged scale animation, driven by one endless coroutine that Start
 * launches. Start collapses or hides each element. Then, each frame, Loop grows a stage only once
 * the stage before it has reached full scale: the flare first, then the get text, then the toy
 * name, and, when the neko panel is active, the luck text and the neko details. When the last
 * stage is full, Loop sets GatyaEnd on the CapsuleOpenManeger found by object name, which lets
 * that script accept the closing tap.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CapsuleEffect : MonoBehaviour
{
    [SerializeField]
    GameObject GetText;
    [SerializeField]
    GameObject PlaythingImage;
    [SerializeField]
    GameObject RarityImage;
    [SerializeField]
    GameObject PlaythingName;
    [SerializeField]
    GameObject NekoActive;
    [SerializeField]
    GameObject NekoDetails;
    [SerializeField]
    GameObject Flare;
    [SerializeField]
    GameObject LuckText;

    /// <summary>
    /// Holds whether LuckText was active in the scene before Start hid it, so Loop restores exactly
    /// that state rather than always showing it.
    /// </summary>
    private bool LuckFlag;
    IEnumerator loop;
   
    void Start()
    {
        GetText.transform.localScale = new Vector3(0f,0f,0f);
        Flare.transform.localScale = new Vector3(0f, 0f, 0f);
        LuckText.transform.localScale = new Vector3(0.2f,0.2f,0.2f);
        PlaythingImage.SetActive(false);
        RarityImage.SetActive(false);
        LuckFlag = LuckText.activeSelf;
        LuckText.SetActive(false);
        // Only the x scale starts at zero, so the name and the neko details open sideways instead
        // of growing from a point.
        PlaythingName.transform.localScale = new Vector3(0f, 1f, 1f);
        if (NekoActive.activeSelf)
        {
            NekoDetails.transform.localScale = new Vector3(0f, 1f, 1f);
        }
        loop = Loop();
        StartCoroutine(loop);
    }

    public IEnumerator Loop()
    {
        while (true)
        {
           yield return null;
            // Grows 12 units per second, so the flare fills in about a twelfth of a second; at 60
            // fps each frame adds roughly 0.2, which is five frames.
            if(Flare.transform.localScale.x < 1)
            {
                float Count = 12f;
                Vector3 FlareScale = new Vector3(Time.deltaTime * Count, Time.deltaTime * Count, Time.deltaTime* Count);
                Flare.transform.localScale += FlareScale;
            }
            // Clamping to exactly 1 lets the integer checks below work, because overshoot such as
            // 1.04 is pulled back before they read it; the toy and rarity images appear together
            // with the full flare.
            if (Flare.transform.localScale.x >= 1)
            {
                Vector3 Flaresize = new Vector3(1, 1, 1);
                Flare.transform.localScale = Flaresize;
                PlaythingImage.SetActive(true);
                RarityImage.SetActive(true);
            }
            // The cast truncates, so this holds only after the flare is clamped at 1; any value
            // below 1 casts to 0 and the later stages wait.
            if((int)Flare.transform.localScale.x == 1)
            {
                if(GetText.transform.localScale.x < 1)
                {
                    Vector3 TextScale = new Vector3(Time.deltaTime * 5, Time.deltaTime * 5, Time.deltaTime * 5);
                    GetText.transform.localScale += TextScale;
                }
                if(GetText.transform.localScale.x >= 1)
                {
                    Vector3 TextScale = new Vector3(1,1,1);
                    GetText.transform.localScale = TextScale;
                }
                if((int)GetText.transform.localScale.x == 1)
                {
                    if(PlaythingName.transform.localScale.x < 1)
                    {
                        Vector3 PlaythingSaclr = new Vector3(Time.deltaTime * 5, 0, 0);
                        PlaythingName.transform.localScale += PlaythingSaclr;
                    }
                    if(PlaythingName.transform.localScale.x >= 1)
                    {
                        Vector3 PlaythingSaclr = new Vector3(1f, 1f, 1f);
                        PlaythingName.transform.localScale = PlaythingSaclr;
                        //ガチャが終わるやつ
                        if (!NekoActive.activeSelf)
                        {
                            // Without the neko panel the toy name is the last stage, so the draw
                            // ends here; the scene object must be named CapsuleOpenManeger for
                            // Find to reach it.
                            CapsuleOpenManeger capsuleOpenManeger = GameObject.Find("CapsuleOpenManeger").GetComponent<CapsuleOpenManeger>();
                            capsuleOpenManeger.GatyaEnd = true;
                        }
                    }
                    if (NekoActive.activeSelf)
                    {
                        // The neko stages start halfway through the name's growth, so they overlap
                        // it instead of waiting for it to finish.
                        if (PlaythingName.transform.localScale.x > 0.5)
                        {
                            LuckText.SetActive(LuckFlag);
                            if (LuckText.activeSelf)
                            {
                                if (LuckText.transform.localScale.x < 1)
                                {
                                    // LuckText starts at 0.2 on every axis and only x grows, so it
                                    // stretches wide until the clamp below sets all axes to 1.
                                    Vector3 LuckSaclr = new Vector3(Time.deltaTime * 5, 0, 0);
                                    LuckText.transform.localScale += LuckSaclr;
                                }
                                if (LuckText.transform.localScale.x >= 1)
                                {
                                    Vector3 LuckSaclr = new Vector3(1, 1, 1);
                                    LuckText.transform.localScale = LuckSaclr;
                                }
                            }
                            if (NekoDetails.transform.localScale.x < 1)
                            {
                                Vector3 NekoSaclr = new Vector3(Time.deltaTime * 5, 0, 0);
                                NekoDetails.transform.localScale += NekoSaclr;
                            }
                            if(NekoDetails.transform.localScale.x >= 1)
                            {
                                Vector3 NekoSaclr = new Vector3(1f, 1f, 1f);
                                NekoDetails.transform.localScale = NekoSaclr;
                                // With the neko panel, the draw ends only when its details are
                                // fully open.
                                CapsuleOpenManeger capsuleOpenManeger = GameObject.Find("CapsuleOpenManeger").GetComponent<CapsuleOpenManeger>();
                                capsuleOpenManeger.GatyaEnd = true;
                            }

                        }
                    }
                }
            } 
        }
    }
}
