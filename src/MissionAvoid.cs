/*
 * Clears an avoid mission when none of the player's four move flags is set for AvoidTimeNum
 * seconds in a row. Each frame the timer drops by the frame time. When it reaches zero, the reward
 * values go to InGameManager, clearCount rises, MissionFactory's On and timeleft are set, the
 * timer restarts and the mission object deactivates itself. Any move flag puts the timer back to
 * full.
 */
using UnityEngine;

public class MissionAvoid : MonoBehaviour
{

    private GameObject InGMGameObject;
    private InGameManager InGameManagerCs;

    private GameObject playerGameObject;
    private NekoMotion nekoMotion;

    private GameObject missionFGameObject;
    private MissionFactory missionFactoryCs;

    public float CompensationTime = 10.0f;              //ミッション達成時の猫獲得秒数
    public long CompensationScore = 10000;              //ミッション達成時の猫獲得スコア数
    public float AvoidTimeNum = 10.0f;					//首の動きができないようにする時間
    private float timeleft = 0.0f;						//ミッション成功するまで回避したことにしておく時間

    //逃げ回り猫キャッチミッション
    void Start()
    {
        InGMGameObject = GameObject.Find("InGameManager");
        InGameManagerCs = InGMGameObject.GetComponent<InGameManager>();

        playerGameObject = GameObject.Find("PlayerNeko");
        nekoMotion = playerGameObject.GetComponent<NekoMotion>();

        missionFGameObject = GameObject.Find("MissionFactory");
        missionFactoryCs = missionFGameObject.GetComponent<MissionFactory>();

        timeleft = AvoidTimeNum;		//回避継続時間用のタイマー
    }

    void Update()
    {
        MissionAvoidUpdate();
    }

    private void MissionAvoidUpdate()
    {
        //タイマーを使って一定時間が経過したら回避完了フラグON
        //回避完了フラグONで特定の時間プレイヤーを回避できれば成功
        
        timeleft -= Time.deltaTime;
        // This check runs before the move-flag reset below, so a frame that takes the timer to
        // zero clears even if the player moves in that frame.
        if (timeleft <= 0)
        {
            InGameManagerCs.CompensationTime = CompensationTime;        //報酬の値取得
            InGameManagerCs.CompensationScore = CompensationScore;  
            InGameManagerCs.clearCount++;                               //報酬発生フラグをON
            missionFactoryCs.On = true;                                 //回避を固定

            // Start runs only once per object, so the timer is refilled here for the next time
            // this mission is activated.
            timeleft = AvoidTimeNum;
            missionFactoryCs.timeleft = 1.0f;
            gameObject.SetActive(false);                                //ミッションオフ
                                                                        
            Debug.Log("ミッションボーナス" + InGameManagerCs.CompensationTime + "秒" + InGameManagerCs.CompensationScore + "点");
        }
        
        //移動フラグが立ったらタイマーをリセット
        if (nekoMotion.UpFlag == true ||
            nekoMotion.UnderFlag == true ||
            nekoMotion.RightFlag == true ||
            nekoMotion.LeftFlag == true)
        {
            timeleft = AvoidTimeNum;
        }
    }
}
