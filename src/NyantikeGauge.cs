/*
 * Shows the purchasable currency count in a child Text: it is set once in Start, then checked
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class NyantikeGauge : MonoBehaviour
{
    private Text text;
    private int prevNyantikeCount = 0;
    private int nowNyantikeCount = 0;
    
    void Start()
    {
        this.text = this.GetComponentInChildren<Text>();
        this.nowNyantikeCount = PurchasableCurrencyManager.instance.currencyCount;

        this.text.text = this.nowNyantikeCount.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // Comparing against the previous frame's count means the text is rewritten only when the
        // value changes, not every frame.
        this.prevNyantikeCount = this.nowNyantikeCount;
        this.nowNyantikeCount = PurchasableCurrencyManager.instance.currencyCount;
        if (this.prevNyantikeCount != this.nowNyantikeCount)
        {
            this.text.text = this.nowNyantikeCount.ToString();
        }
    }
}
