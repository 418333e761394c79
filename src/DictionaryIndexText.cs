/*
 * Each frame, shows "current / total" for the "Scroll View" pager. The current page is 1 −
 * pageIndex (pageIndex 0 gives 1, −2 gives 3), and the total is sizehikaku + 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class DictionaryIndexText : MonoBehaviour
{
    void Update()
    {
        int page = GameObject.Find("Scroll View").GetComponent<PageScrollRect>().pageIndex-1;
        page *= -1;

        int pageCount = GameObject.Find("Scroll View").GetComponent<PageScrollRect>().sizehikaku+1;

        this.GetComponent<Text>().text = page.ToString() + " / "+ pageCount.ToString();
    }

    
}
