/*
 * Keeps a trigger box at a fixed offset from Player, resized from the camera zoom each frame, and
 * acts on cats whose NekoBox collider leaves it. Rare cats whose LoadNekoNum is below zero are
 * pulled back inside the box near the player. Normal stray cats are stopped, parked far away and
 * dropped from InGameManager's active lists. Both coroutines start in Start, after Awake has
 * looked up the camera, the collider and PlayerNeko.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyArea : MonoBehaviour
{
    public GameObject Player;
    private Vector3 offset;

    private NekoMotion PlayerNekoMotionCs;
    private BoxCollider2D DestoroyCollider;
    private Vector2 objectSize;

    ZoomCamera2D zoomCamera2D;

    // Use this for initialization
    void Awake()
    {
        zoomCamera2D = GameObject.Find("Main Camera").GetComponent<ZoomCamera2D>();
        DestoroyCollider = GetComponent<BoxCollider2D>();
        PlayerNekoMotionCs = GameObject.Find("PlayerNeko").GetComponent<NekoMotion>();
    }

    void Start()
    {
        // Base size before zoom; with zoom size 2 the box becomes 3×2×5 by 1.5×2×5, that is 30 by
        // 15.
        objectSize = new Vector2(3.0f, 1.5f);
        DestoroyCollider.size = objectSize * zoomCamera2D.size * 5.0f;
        // Taken once from the placement at Start, so the box keeps the same position relative to
        // the player as the player moves.
        offset = transform.position - Player.transform.position;
        loop = Loop();
        StartCoroutine(loop);
        StartCoroutine(lateLoop());
    }

    IEnumerator loop;
    IEnumerator Loop()
    {
        while (true)
        {
            yield return null;

            // Each frame the size follows zoom, as in Start.
            DestoroyCollider.size = objectSize * zoomCamera2D.size * 5.0f;
        }
    }

    IEnumerator lateLoop()
    {
        while (true)
        {
            yield return null;

            //ネコにfollow
            transform.position = Player.transform.position + offset;
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "NekoBox")
        {
            NekoData nekoDat = collision.transform.root.gameObject.GetComponent<NekoData>();
            NekoFactory nekoFactory = GameObject.Find("NekoFactory").GetComponent<NekoFactory>();

            // Following cats are left alone, as is any cat that matches neither branch below.
            if (nekoDat.nekoKind != NekoData.NekoKind.NEKOKIND_FOLLOWING)
            {
                //レアの時
                if (nekoDat.nekoRarity == NekoData.NekoRarity.NEKO_RERA
                    && CollectNekoNumManager.instance.LoadNekoNum(nekoDat.nekoId) < 0)
                {
                    // Clamps to ±size/5×1.5 around the player, which is objectSize×zoom×1.5: with
                    // zoom 2 that is ±9 in x and ±4.5 in y, within the box's half-size of 15 by
                    // 7.5, so the cat lands back inside the area.
                    collision.transform.root.gameObject.transform.position = new Vector3(
                        Mathf.Clamp(collision.transform.root.gameObject.transform.position.x,
                                    Player.transform.position.x - DestoroyCollider.size.x / 5.0f * 1.5f,
                                    Player.transform.position.x + DestoroyCollider.size.x / 5.0f * 1.5f),

                        Mathf.Clamp(collision.transform.root.gameObject.transform.position.y,
                                    Player.transform.position.y - DestoroyCollider.size.y / 5.0f * 1.5f,
                                    Player.transform.position.y + DestoroyCollider.size.y / 5.0f * 1.5f),

                        0f);
                }
                //それ以外
                else if (nekoFactory.normalNekoDat.ContainsKey(nekoDat.nekoId) && nekoDat.nekodamariMember != true)
                {
                    NekoMotion nekoMotion = collision.transform.root.gameObject.GetComponent<NekoMotion>();
                    nekoMotion.nekoAnimeState = NekoMotion.NekoRun.NEKO_ALL;
                    nekoMotion.activeNeko = false;

                    // The cat is moved to a fixed far point and its motion switched off; the
                    // object itself is not destroyed.
                    collision.transform.root.gameObject.transform.position = new Vector3(0f, 310f, 0f);

                    InGameManager inGameManager = GameObject.Find("InGameManager").GetComponent<InGameManager>();
                    inGameManager.StrayNekoActiveList.Remove(collision.transform.root.gameObject);

                    //tempリストからも削除
                    for (int i = 0; i < inGameManager.NormalStrayNekoActiveList.Count; i++)
                    {
                        // Only the first matching entry is removed, and the break ends the loop
                        // right after RemoveAt so no shifted index is visited.
                        if (inGameManager.NormalStrayNekoActiveList[i] == collision.transform.root.gameObject)
                        {
                            NekoEffect nekoEffectCS = collision.transform.root.gameObject.transform.Find("NekoEffect").gameObject.GetComponent<NekoEffect>();

                            //tempListのなかから値を削除
                            inGameManager.NormalStrayNekoActiveList.RemoveAt(i);

                            break;
                        }
                    }
                }
            }
        }
    }
}
