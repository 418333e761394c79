/*
 * Shows its Image only while the gift stock's count is above zero, checked every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class PresentIcon : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {

        if (PresentStock.instance.hasPresentNum > 0)
        {
            gameObject.GetComponent<Image>().enabled = true;
        }
        else
        {
            gameObject.GetComponent<Image>().enabled = false;
        }
    }
}
