/*
 * Builds a cluster of sleeping stray cats, one on each child spawn point, and removes it once no
 * member is left that has not started following. Awake looks up the factory components, fills the
 * cluster from pooled cats, and starts a per-frame coroutine. When that coroutine finds no
 * non-following member, it unregisters the cluster from NekodamariFactory's dictionary under the
 * key given through SetNekodamariNum. It then resets the remaining members and removes them from
 * InGameManager's active lists. The factory can also release a cluster directly through
 * DeleteNekodamari when it replaces the cluster at the same spawn index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Nekodamari : MonoBehaviour
{
	//ねこだまりのオブジェクト
	[SerializeField]
	private GameObject neko;

	private NekoFactory nekoFactoryCs;
	private NekodamariFactory nekodamariFac;

    /// <summary>
    /// Cats spawned for this cluster; a cat stays here after it starts following, until
    /// DeleteNekodamari clears the whole list.
    /// </summary>
    public List<GameObject> list = new List<GameObject>();

    private IEnumerator loop;

    /// <summary>
    /// Stays -1 until the factory calls SetNekodamariNum.
    /// </summary>
    int nekodamariNum = -1;

    /// <summary>
    /// Checks once per frame. An empty list also counts as "no member", so after DeleteNekodamari
    /// clears the list the condition keeps holding on later frames. The GameObject itself is not
    /// destroyed here.
    /// </summary>
    IEnumerator Loop()
    {
        while (true)
        {
            yield return null;

            //ねこだまりの中に野良ネコが一匹でもいたら
            //ねこだまりは消滅しない
            if (CheckMember() == false && nekodamariFac != null)
            {
                nekodamariFac.DeleteNekodamriDic(nekodamariNum);
                DeleteNekodamari();
            }
        }
    }

    /// <summary>
    /// Following cats are skipped, so they keep their state, but they are still dropped from the
    /// list by the Clear at the end.
    /// </summary>
    public void DeleteNekodamari()
    {
        for (int i = 0; i < list.Count; i++)
        {
            GameObject tempCat = list[i];
            NekoMotion catMotion = tempCat.GetComponent<NekoMotion>();
            NekoData catData = tempCat.GetComponent<NekoData>();

            //ついてきていないネコだけ消す
            if (catData.nekoKind != NekoData.NekoKind.NEKOKIND_FOLLOWING)
            {
                catData.nekodamariMember = false;
                catData.nekodamariNumber = -1;
                catMotion.nekoAnimeState = NekoMotion.NekoRun.NEKO_ALL;
                catMotion.activeNeko = false;
                // Non-following members are reset and parked at (0, 310, 0) and taken off both
                // active lists.
                tempCat.transform.position = new Vector3(0, 310, 0);
                InGameManager.instance.StrayNekoActiveList.Remove(tempCat);

                //NormalStrayNekoActiveListにいる子が消したいねこなのか調べる処理
                for (int j = 0; j < InGameManager.instance.NormalStrayNekoActiveList.Count; j++)
                {
                    if (InGameManager.instance.NormalStrayNekoActiveList[j] == tempCat)
                    {
                        NekoEffect catEffect = tempCat.transform.Find("NekoEffect").gameObject.GetComponent<NekoEffect>();
                        InGameManager.instance.NormalStrayNekoActiveList.RemoveAt(j);
                        break;
                    }
                }
            }
        }
        //リストのクリア
        list.Clear();
    }

    /// <summary>
    /// Both factory components are read from the same NekoFactory object. Without an InGameManager,
    /// they stay null, CreateNekodamariNeko returns at once and Loop never unregisters anything.
    /// </summary>
    public void Awake()
	{
        if(InGameManager.instance != null)
        {
		    nekoFactoryCs = GameObject.Find("NekoFactory").GetComponent<NekoFactory>();
		    nekodamariFac = GameObject.Find("NekoFactory").GetComponent<NekodamariFactory>();
            
        }
		CreateNekodamariNeko(0);
        loop = Loop();
        StartCoroutine(loop);
    }

    /// <summary>
    /// Turns one pooled cat into a sleeping cluster member. It is only reached from
    /// CreateNekodamariNeko after the InGameManager check, so the list additions at the end do not
    /// meet a null instance.
    /// </summary>
    void NekoForm(GameObject gameObject, NekoAnimator nekoAnimatorCs, float posx, float posy, int id)
    {
		NekoData nekodata = gameObject.GetComponent<NekoData>();
        NekoData masterNekoData = null;
		NekoMotion NekoMotionCs = gameObject.GetComponent<NekoMotion>();

		NekoData.NekoId nekoid = NekoData.NekoId.ID_NEKO_001;

        if (InGameManager.instance != null)
        {
            //猫の種類

            nekoFactoryCs = GameObject.Find("NekoFactory").GetComponent<NekoFactory>();

            // Random.Range with int bounds excludes the upper bound, so any index from 0 to
            // Count-1 can be drawn.
            nekoid = nekoFactoryCs.normalNeko[Random.Range(0, nekoFactoryCs.normalNeko.Count)];
            masterNekoData = nekoFactoryCs.GetNormalNekoData(nekoid);
        }

        gameObject.transform.position = new Vector3(posx, posy, 0);

        nekodata.SetStrayNekoData(nekodata, masterNekoData);
		nekodata.nekoState = NekoData.NekoState.NEKOSTATE_SLEEP;
		nekoAnimatorCs.AnimatorUpdate(gameObject, nekodata, true);

        // The cat's fish child is hidden, so cluster cats never show it.
        GameObject fishObj = gameObject.transform.Find("fishAnimatorPrefab").gameObject;
        fishObj.SetActive(false);


        nekodata.nekodamariMember = true;
        nekodata.nekodamariNumber = id;
        InGameManager.instance.NormalStrayNekoActiveList.Add(gameObject);
        InGameManager.instance.StrayNekoActiveList.Add(gameObject);
    }

    public void CreateNekodamariNeko(int id)
    {
        if (InGameManager.instance == null)
        {
            return;
        }

        // Each child transform is a spawn point. Unity defers Destroy to the end of the frame, so
        // destroying children inside this foreach does not disturb the iteration.
        foreach (Transform child in this.gameObject.transform)
		{
			// 野良ネコをPool or 作成
			GameObject returnObject = nekoFactoryCs.ReturnGameObject();
			NekoAnimator nekoAnimatorCs = returnObject.transform.Find("NekoAnimator").gameObject.GetComponent<NekoAnimator>();

            NekoForm(returnObject, nekoAnimatorCs, child.position.x, child.position.y, id);

            Destroy(child.gameObject);
            list.Add(returnObject);
        }
    }

    /// <summary>
    /// Returns true as soon as one member is not following; an empty list returns false.
    /// </summary>
    bool CheckMember()
    {
        for (int i = 0; i < list.Count; i++)
        {
            GameObject tempCat = list[i];

            if (tempCat.GetComponent<NekoData>().nekoKind != NekoData.NekoKind.NEKOKIND_FOLLOWING)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Stores the key under which the factory keeps this cluster; Loop passes it back to
    /// DeleteNekodamriDic.
    /// </summary>
    public void SetNekodamariNum(int num)
    {
        nekodamariNum = num;
    }
}
