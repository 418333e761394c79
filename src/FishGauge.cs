using UnityEngine;
using UnityEngine.UI;

public class FishGauge : MonoBehaviour
{
    Text text;                  //数値を表示するテキスト
    int prevFishCount;
    int nowFishCount;

    public const int FISHGAUGE_MAX = 9999999;  //この数字が最大になる

    // Start is called before the first frame update
    void Start()
    {
        text = GetComponentInChildren<Text>();

        nowFishCount = PlayerDataManager.instance.fishNum;
        text.text = nowFishCount.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        prevFishCount = nowFishCount;

        nowFishCount = PlayerDataManager.instance.fishNum;

        // Only the display is capped; the stored count is not changed.
        if(nowFishCount > FISHGAUGE_MAX)
        {
            nowFishCount = FISHGAUGE_MAX;
        }

        text.text = nowFishCount.ToString();
       
    }
}
