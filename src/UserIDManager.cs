/*
 * Builds a user ID from two numbers made by IDFactory, one per IDNumber slot, and keeps it
 * encrypted through SaveData. The stored ID is read in the constructor, so SaveData.instance must
 * already exist at that point. Once the ID is non-zero, CreateID does nothing.
 */
using UnityEngine;

public class UserIDManager : MonoBehaviour {
    IDFactory idFactory;
    /// <summary>
    /// ユーザーIDのPlayerPrefsキー
    /// </summary>
    const string USER_ID_KEY = "UserIDKey";

    uint id1;
    uint id2;

    public uint userID {get;private set;}
    public enum IDNumber
    {
        ID1,
        ID2
    }
    public UserIDManager()
    {
        idFactory = new IDFactory();
        string s = SaveData.instance.LoadString(USER_ID_KEY, "0");
        // uint.Parse throws if the stored text is not an unsigned number.
        userID = uint.Parse(s);
        Debug.Log("ユーザーIDは" + userID + "です");
    }

    public void CreateID(IDNumber num)
    {
        if(userID != 0)
        {
            return;
        }

        //ユーザーIDの取得
        uint id = idFactory.CreateID();

        switch (num)
        {
            case IDNumber.ID1:
                id1 = id;
                break;

            case IDNumber.ID2:
                id2 = id;
                break;
        }

        // Calling the same slot again before the other one is set just overwrites it.
        if (id1 != 0 && id2 != 0)
        {
            CreateUserID();
        }
    }

    void CreateUserID()
    {
        // Example: id1 1234567890 becomes 1234500000 and id2 987654321 becomes 9876, giving
        // 1234509876; the largest possible sum, 4294942949, still fits in a uint.
        id1 /= 100000;
        id1 *= 100000;
        Debug.Log("ID1 : " + id1);
        id2 /= 100000;
        Debug.Log("ID2 : " + id2);
        // If both parts are below 100000, the sum is 0, which leaves CreateID able to run again.
        userID = id1 + id2;

        // Set does not flag a flush, so Save is called explicitly.
        SaveData.instance.Set(USER_ID_KEY, userID.ToString());
        SaveData.instance.Save();

        Debug.Log("ユーザーIDは" + userID + "です");
    }

    //デバッグ用
    public void DestroyUserID()
    {
        userID = 0;
        id1 = 0;
        id2 = 0;

        SaveData.instance.Set(USER_ID_KEY , userID.ToString());

        SaveData.instance.Save();
    }

    //デバッグ用
    public void CheckUserID()
    {
        if(userID != 0)
        {
            Debug.Log("ユーザーIDはすでに作成されています");
            return;
        }
    }

    private void OnApplicationQuit()
    {
        if (GameManager.instance.ApplicationData.isFirstStartUp == false)
        {
            Save();
        }
    }
    private void OnApplicationPause(bool pauseStatus)
    {
        if (GameManager.instance.ApplicationData.isFirstStartUp == false)
        {
            // This writes on pause and on resume alike.
            Save();
        }
    }
    public void Save()
    {
        SaveData.instance.Set(USER_ID_KEY, userID.ToString());
        SaveData.instance.Save();
    }
}
