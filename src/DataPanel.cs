/*
 * Fills the records screen from saved values. The high-score figures go to NumberControl displays
 * and the rank picks a title sprite. It also scans every cat in NekoDataManager for the largest
 * saved use count and shows that count with the cat's gacha image.
 */
using UnityEngine;
using UnityEngine.UI;

public class DataPanel : MonoBehaviour
{
    [SerializeField]
    private GameObject tomoneko;  //高スコア

    private int tomonekoNum;

    [SerializeField]
    private GameObject rank;       //ランク

    private int rankNum;

    [SerializeField]
    private GameObject score;     //高スコア

    private long scoreNum;
   
    [SerializeField]
    private GameObject time;      //時間

    private int timeNum;
    
    [SerializeField]
    private GameObject totalNeko;   //累計ねこ数

    private int totalNekoNum;
    
    [SerializeField]
    private GameObject mostPlay;    //最も使ったねこ

    [SerializeField]
    private GameObject mostPlayImage;

    private int mostPlayNum;

    private NekoData mostNekodat;

    [SerializeField]
    private Sprite[]resultTitleImage;

    void Start()
    {
        tomonekoNum = SaveData.instance.LoadInt("HighScoreNekoKey");
        rankNum = SaveData.instance.LoadInt("HighScoreRankKey");
        // The score is stored as a string so it can hold a long. A missing or empty value reads as
        // 0; any other value goes through long.Parse.
        var scoreStr = SaveData.instance.LoadString("HighScoreKey", string.Empty);

        if (string.IsNullOrEmpty(scoreStr))
        {
            scoreNum = 0;
        }
        else
        {
            scoreNum = long.Parse(scoreStr);
        }
        timeNum = SaveData.instance.LoadInt("HighScrePlayTimeKey");
        totalNekoNum = SaveData.instance.LoadInt("HighScoreTotalNekoKey");

        // The comparison is <= and mostPlayNum starts at 0, so the first cat with a count of 0 or
        // more is accepted, and a later cat with an equal count replaces it. For example, counts
        // 4, 7, 7 select the third cat.
        int num = 0;

        foreach (GameObject obj in NekoDataManager.instance.NekoDataObj)
        {
            num = SaveData.instance.LoadInt("NekoUseNumKey" + obj.GetComponent<NekoData>().nekoId);
            if (mostPlayNum <= num)
            {
                mostPlayNum = num;
                mostNekodat = obj.GetComponent<NekoData>();
            }
        }

        tomoneko.GetComponent<NumberControl>().Set(tomonekoNum);
        // rankNum is used directly as an array index, so each saved rank needs a sprite at that
        // position in resultTitleImage.
        rank.GetComponent<Image>().sprite = resultTitleImage[rankNum];
        score.GetComponent<NumberControl>().Set(scoreNum);
        time.GetComponent<NumberControl>().Set(timeNum);
        totalNeko.GetComponent<NumberControl>().Set(totalNekoNum);
        mostPlay.GetComponent<NumberControl>().Set(mostPlayNum);
        mostPlayImage.GetComponent<Image>().sprite =mostNekodat.GetGatyaImage();
    }
}
