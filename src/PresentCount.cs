using UnityEngine;
using UnityEngine.UI;

public class PresentCount : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Reads the stored count every frame, so the label follows the stock without events.
        gameObject.GetComponent<Text>().text = "×" + PresentStock.instance.hasPresentNum;
    }
}
