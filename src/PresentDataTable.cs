/*
 * Singleton that gathers every PresentData on its children in Awake and keeps them across scenes
 * for ItemPresenter, which reads presentDataTable and destroys this object after delivering. On
 * the first start-up the array is left unset and the object is not made persistent.
 */
using UnityEngine;

public class PresentDataTable : MonoBehaviour
{
    #region PrivateMember
    private static PresentDataTable _instance = null;
    #endregion
    #region PublicProperty
    public static PresentDataTable instance
    {
        get
        {
            return _instance;
        }
    }

    public PresentData[] presentDataTable { get; private set; }

    public int presentCount
    {
        get
        {
            return presentDataTable.Length;
        }
    }

    #endregion
    #region PrivateMethod
    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            if (!GameManager.instance.ApplicationData.isFirstStartUp)
            {
                DontDestroyOnLoad(gameObject);
                presentDataTable = GetComponentsInChildren<PresentData>();
                Debug.Log("プレゼントが" + presentCount + "こあります");
            }
        }
        else
        {
            Destroy(gameObject);
        }
    }
    #endregion
}
