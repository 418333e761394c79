/*
 * Stores game values in PlayerPrefs as encrypted strings and reads them back, as one instance kept
 * across scene loads. A write turns the value into text, encrypts it through the Rijndael
 * component with sKy and sIV, and can copy the same ciphertext under key + "Backup". A read
 * decrypts, or returns the caller's default when nothing is stored. SaveInt and SaveString mark
 * the data dirty so LateUpdate flushes it at the end of the frame, while Set leaves flushing to
 * Save. During first start-up it also holds some balances aside while paused and wipes everything
 * on quit.
 */
using System;
using UnityEngine;

public class SaveData : MonoBehaviour
{
    private static SaveData _instance = null;
    public static SaveData instance
    {
        get
        {
            return _instance;
        }
    }

    #region 定数

    /// <summary>
    /// PlayerPrefs key names used with the Save, Set and Load methods below.
    /// </summary>
    public const string BGM_BOLUME_KEY           = "BGMVolumeKey";
    public const string SE_BOLUME_KEY            = "SEVolumeKey";
    public const string HIGH_SCORE_KEY           = "HighScoreKey";
    public const string HIGH_SCORE_NEKO_KEY      = "HighScoreNekoKey";
    public const string HIGH_SCORE_PLAYTIME_KEY  = "HighScrePlayTimeKey";
    public const string HIGH_SCORE_TOTAL_NEKO    = "HighScoreTotalNekoKey";
    public const string HIGH_SCORE_RANK_KEY      = "HighScoreRankKey";
    public const string NEKO_USE_NUM_KEY         = "NekoUseNumKey";
    public const string VEST_CONNECT_KEY         = "VestConnectKey";
    public const string VEST_COMBO_KEY           = "VestComboKey";
    public const string VEST_FISH_KEY            = "VestFishKey";
    public const string PLAY_COUNT_KEY           = "PlayCountKey";
    public const string LAST_LOGIN_DAY_KEY       = "LastLoginDayKey";
    public const string MAIN_NEKO_KEY            = "MainNekoKey";
    public const string SELECT_TOY_KEY           = "SelectToyKey";
    public const string FISH_NUM_KEY             = "FishNumKey";
    public const string NEKOCAN_NUM_KEY          = "NekoCanNumKey";
    public const string PLAYACTIVE_NUM_KEY       = "PlayActiveNumKey";
    public const string GATYATICKET_NUM_KEY      = "GachaTicketNumKey";
    public const string CONTINUOUSLOGIN_NUM_KEY  = "ContinuousLoginNumKey";
    public const string DAILYMISSION_RECEIVE     = "DailyMissionReceive";
    public const string WEEKLYMISSION_RECEIVE    = "WeeklyMissionReceive";
    public const string LIMITMISSION_RECEIVE     = "LimitMissionReceive";
    public const string MOVIE_ADD_KEY            = "MovieAddKey";
    public const string MOVIE_PROBABILITYDOUBLE_KEY = "MovieProbabilityDoubledKey";
    public const string LOGIN_NEWS_KEY           = "LoginNewsKey";
    public const string NEED_TUTORIAL_KEY        = "NeedTutorialKey";
    public const string PARK_USED_TOY1           = "ParkToysToy1";
    public const string PARK_USED_TOY2           = "ParkToysToy2";
    public const string PARK_USED_TOY3           = "ParkToysToy3";
    public const string PARK_USED_TOY4           = "ParkToysToy4";
    public const string PARK_USED_TOY5           = "ParkToysToy5";
    public const string PARK_USED_TOY6           = "ParkToysToy6";
    public const string PARK_USED_TOY7           = "ParkToysToy7";
    public const string PARK_USED_TOY8           = "ParkToysToy8";
    public const string PARK_USED_TOY9           = "ParkToysToy9";
    public const string PARK_USED_TOY10          = "ParkToysToy10";
    public const string PARK_USED_TOY11          = "ParkToysToy11";
    public const string PARK_USED_TOY12          = "ParkToysToy12";
    public const string PARK_USED_TOY13          = "ParkToysToy13";
    public const string PARK_USED_TOY14          = "ParkToysToy14";
    public const string PARK_USED_TOY15          = "ParkToysToy15";
    public const string PARK_USED_TOY16          = "ParkToysToy16";

    #endregion

    /// <summary>
    /// The key and IV passed to every Encrypt and Decrypt call; stored values only decrypt back
    /// with the same pair.
    /// </summary>
    string sKy = "REPLACE_WITH_32_CHAR_SECRET_KEY_";
    string sIV = "REPLACE_WITH_32_CHAR_SECRET_IV__";
    Rijndael rijndael;   //AES

    /// <summary>
    /// Set by SaveInt and SaveString and cleared by LateUpdate, so several saves in one frame lead
    /// to a single PlayerPrefs.Save.
    /// </summary>
    bool saveFlag = false;

    /// <summary>
    /// A second instance destroys its GameObject so that every caller of SaveData.instance reaches
    /// the first one.
    /// </summary>
    void Awake()
    {
        //セーブデータの監視
        if(_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }

        // Every encrypt and decrypt goes through this component, so the same GameObject must also
        // carry a Rijndael.
        rijndael = gameObject.GetComponent<Rijndael>();
    }

    //動的な保存用処理
    void LateUpdate()
    {
        // LateUpdate runs after every Update, so values saved during the same frame's Updates
        // reach disk together.
        if(saveFlag == true)
        {
            PlayerPrefs.Save();
            saveFlag = false;
        }
    }
    //ゲームリセット
    public void DeleteKey(string key)
    {
        //指定した キー と それに関連付けられている値を削除
        PlayerPrefs.DeleteKey(key);
    }
    //ファイル保存____________________________________________
    public void Set(string key,int data,bool backup = false)
    {
        // The int becomes text before encryption; nothing marks the data for flushing, so callers
        // follow with Save.
        string save = rijndael.Encrypt(sKy, sIV, string.Empty + data);
        PlayerPrefs.SetString(key, save);
        if(backup == true)
        {
            PlayerPrefs.SetString(key + "Backup", save);
        }
    }

    public void Set(string key, string data, bool backup = false)
    {
        // Prefixing string.Empty turns a null data into an empty string before encryption.
        string save = rijndael.Encrypt(sKy, sIV, string.Empty + data);
        PlayerPrefs.SetString(key, save);
        if(backup == true)
        {
            PlayerPrefs.SetString(key + "Backup", save);
        }
    }

    //リアルタイム保存
    public void Save()
    {
        // Flushes every pending PlayerPrefs write immediately, including writes from Set.
        PlayerPrefs.Save();
    }
    //全リセット
    public void DeleteAllKey()
    {
        // Removes every PlayerPrefs key, including keys written directly rather than through this
        // class, such as the stamina recovery time.
        PlayerPrefs.DeleteAll();
        Debug.Log("セーブデータ全消去");
    }
    //ここまで保存関係_________________________________________
    #region セーブ
    //int型保存
    public void SaveInt(string key, int data, bool backup = false)
    {
        string save = rijndael.Encrypt(sKy, sIV,string.Empty + data);

        PlayerPrefs.SetString(key, save);

        // The backup holds the identical ciphertext, and reads consult it only when the primary
        // entry is empty.
        if(backup == true)
        {
            PlayerPrefs.SetString(key + "Backup", save);
        }
        saveFlag = true;
    }

    //string型保存
    public void SaveString(string key, string data, bool backup = false)
    {

        // The string is encrypted as given, so a null data is passed on to Encrypt unchanged.
        string save = rijndael.Encrypt(sKy, sIV, data);

        PlayerPrefs.SetString(key, save);

        if (backup == true)
        {
            PlayerPrefs.SetString(key+"Backup", save);
        }
        saveFlag = true;
    }
    #endregion

    #region ロード
    //int型読込
    public int LoadInt(string key,int data = 0,bool backup = false)
    {
        // Example: LoadInt("StaminaKey", 5) with neither entry stored turns the default into "5"
        // and returns 5; with a stored entry it decrypts and parses that instead.
        string read;
        string save = PlayerPrefs.GetString(key, String.Empty);
        //save保存できていない場合
        if(save == string.Empty && backup == true)
        {
            // The backup is read only when the primary entry is empty and backup was requested.
            save = PlayerPrefs.GetString(key + "Backup", String.Empty);
        }
        //保存されていた場合
        if (save != String.Empty)
        {
            read = rijndael.Decrypt(sKy, sIV, save);
        }
        //保存できていない場合
        else
        {
            read = string.Empty + data;
        }
        // int.Parse throws FormatException if the decrypted text is not an integer, such as a
        // value stored with SaveString.
        return int.Parse(read);
    }

    //string型読込
    public string LoadString(string key,string data="",bool backup = false)
    {
        string read = String.Empty;

        string save = PlayerPrefs.GetString(key, String.Empty);
        //save保存できていない場合
        if (save == String.Empty && backup == true)
        {
            save = PlayerPrefs.GetString(key + "Backup", String.Empty);
        }
        //保存されていた場合
        if (save != String.Empty)
        {
            read = rijndael.Decrypt(sKy, sIV, save);
        }
        //保存できていない場合
        else
        {
            // The default is returned as is, without decryption.
            read = data;
        }
        return read;
    }

    #endregion

    private void EncryptLogPrint(string key,string date,string encrypt)
    {
        // Builds a three-line log text of key, plain data and ciphertext.
        string text = String.Empty;

        text += "キー　 = " + key + "\n";
        text += "データ = " + date + "\n";
        text += "暗号化 = " + encrypt + "\n";

        Debug.Log(text);
    }

    private void DecryptLogPrint(string key, string date, string decrypt)
    {
        // Builds a three-line log text of key, ciphertext and decrypted data.
        string text = String.Empty;

        text += "キー　 = " + key + "\n";
        text += "復号化 = " + date + "\n";
        text += "データ = " + decrypt + "\n";

        Debug.Log(text);
    }

    private void OnApplicationQuit()
    {
        // During first start-up every PlayerPrefs key is deleted on quit, so nothing saved in that
        // session persists.
        if(GameManager.instance.ApplicationData.isFirstStartUp == true)
        {
            //リセット
            PlayerPrefs.DeleteAll();
        }
    }

    private void OnApplicationPause(bool pause)
    {
        if (GameManager.instance.ApplicationData.isFirstStartUp == true)
        {
            // On pause, the MAIN_NEKO_KEY value, the ID_NEKO_039 count and the currency are held
            // in fields, zeroed in storage and flushed; on resume they are written back and
            // flushed again.
            if (pause == true)
            {
                //中断
                TutorialMainNeko = LoadInt(MAIN_NEKO_KEY);
                // While paused, these in-memory fields are the only place the real values are
                // held.
                TutorialToyAndTama = CollectNekoNumManager.instance.LoadNekoNum(NekoData.NekoId.ID_NEKO_039);
                TutorialNyantike   = PurchasableCurrencyManager.instance.currencyCount;
                SaveInt(MAIN_NEKO_KEY,0);
                CollectNekoNumManager.instance.ChangeNekoNum(NekoData.NekoId.ID_NEKO_039,0);
                // TOY_047 is zeroed without being read first; on resume it is set to the held
                // ID_NEKO_039 count.
                CollectToyNum.instance.ChangeToyNum(ToyData.ToyID.TOY_047, 0);
                PurchasableCurrencyManager.instance.SetCurrency(0);
                PlayerPrefs.Save();
            }
            else
            {
                //再開
                SaveInt(MAIN_NEKO_KEY, TutorialMainNeko);
                CollectNekoNumManager.instance.ChangeNekoNum(NekoData.NekoId.ID_NEKO_039, TutorialToyAndTama);
                CollectToyNum.instance.ChangeToyNum(ToyData.ToyID.TOY_047, TutorialToyAndTama);
                PurchasableCurrencyManager.instance.SetCurrency(TutorialNyantike);
                PlayerPrefs.Save();
            }
        }
    }

    /// <summary>
    /// Filled only by a pause during first start-up; they stay 0 until then.
    /// </summary>
    int TutorialMainNeko;
    int TutorialToyAndTama;
    int TutorialNyantike;
}
