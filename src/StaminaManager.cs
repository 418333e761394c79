/*
 * Tracks stamina, never below 0, and adds one point each time a stored recovery time passes, which
 * is checked every frame. The count is saved encrypted through SaveData, while the next recovery
 * time is kept as plain text in PlayerPrefs. Both survive restarts, so time spent closed counts
 * toward recovery. Outside code changes the count only through AddStamina, which saves it and
 * refreshes the StaminaGauge; the gauge is looked up again after each scene load.
 */
using System;
using UnityEngine;

public class StaminaManager : MonoBehaviour
{
    private static StaminaManager _instance = null;
    public static StaminaManager instance
    {
        get
        {
            return _instance;
        }
    }

    private const string STAMINA_KEY = "StaminaKey";

    public const int MAX_STAMINA_COUNT = 5;
    private const string RECOVER_TIME_KEY = "RecoverTimeKey";
    public int staminaCount {get; private set;}

    StaminaGauge gauge;

    [SerializeField]
    float _recoverSpan = 10.0f;
    public float recoverSpan {
        get
        {
            return _recoverSpan;
        }
    }

    public DateTime recoverTime {
        get;
        private set;
    }
        

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
            staminaCount = SaveData.instance.LoadInt(STAMINA_KEY, MAX_STAMINA_COUNT);
            string str = PlayerPrefs.GetString(RECOVER_TIME_KEY, string.Empty);
            if(!string.IsNullOrEmpty(str))
            {
                // With no stored time, or one that does not read, recoverTime stays DateTime.MinValue.
                // Stamina below max then recovers one point per frame until full.
                recoverTime = ApplicationData.ParseSavedDate(str);
            }
            gauge = FindObjectOfType<StaminaGauge>();
        }

        else
        {
            Destroy(gameObject);
        }
    }

    void Update()
    {
        //スタミナ回復処理
        RecoverStamina();
    }

    //スタミナを再計算
    //スタミナ回復
    void RecoverStamina()
    {
        if (staminaCount < MAX_STAMINA_COUNT)
        {
            // Example: span 10, recoverTime 12:00, now 12:25, stamina 2. Three frames in a row
            // each add one point and move recoverTime to 12:10, 12:20 and then 12:30; stamina is
            // then full and the checks stop.
            TimeSpan subTime = recoverTime - DateTime.Now;

            int recoverCount = subTime.TotalSeconds < 0 ? 1 : 0;

            if (recoverCount > 0)
            {
                AddStamina(recoverCount);
                // This advances from the old recoverTime, not from now, so time missed while
                // closed is caught up one point per frame.
                SetRecoverTime();
            }
        }
    }

    //スタミナ管理
    public void AddStamina(int addCount)
    {
        //スタミナ増加
        staminaCount += addCount;
        //０未満の場合０にする
        staminaCount = staminaCount < 0 ? 0 : staminaCount;

        //セーブ
        SaveData.instance.SaveInt(STAMINA_KEY, staminaCount);
        // Only a decrease that lands exactly on MAX_STAMINA_COUNT - 1, leaving full stamina,
        // restarts the timer at now + recoverSpan; other decreases keep the earlier recoverTime.
        if(staminaCount == MAX_STAMINA_COUNT -1 && addCount < 0)
        {
            recoverTime = DateTime.Now;
            SetRecoverTime();
        }

        //UI更新
        if (gauge != null)
        {
            gauge.CheckStamina();
        }
    }

    void OnLevelWasLoaded()
    {
        // Finds the gauge in the newly loaded scene; it is null when there is none, and AddStamina
        // allows for that.
        gauge = FindObjectOfType<StaminaGauge>();
    }

    //回復時間計算
    void SetRecoverTime()
    {
        // 現状存在しているrecoverTimeを元に計算
        recoverTime = recoverTime.AddMinutes(recoverSpan);
        // PlayerPrefsに保存し次回起動時のrecoverTimeを確保
        PlayerPrefs.SetString(RECOVER_TIME_KEY, recoverTime.ToString("s"));
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        if(GameManager.instance.ApplicationData.isFirstStartUp == false)
        {
            // Saves only when going into the background, not on resume.
            if (pauseStatus == true)
            {
                Save();
            }
        }
    }

    /// <summary>
    /// ヤメルセーブ
    /// </summary>
    private void OnApplicationQuit()
    {
        if (GameManager.instance.ApplicationData.isFirstStartUp == false)
        {
            Save();
        }
    }

    private void Save()
    {
        //セーブ
        SaveData.instance.SaveInt(STAMINA_KEY, staminaCount);
        // The flush also writes out the recovery time that SetRecoverTime stored.
        PlayerPrefs.Save();
    }
}
