/*
 * Writes the given number over ten into this object's Text; e.g. 3 shows "3/10".
 */
using UnityEngine;
using UnityEngine.UI;
public class SelectNumber : MonoBehaviour
{
    public void Set(int num)
    {
        Text text = this.gameObject.GetComponent<Text>();
        text.text = num + "/10";
    }
}
