/*
 * Turns this object's Image into a filter for the login time zone read from GameManager, at Start
 * or whenever SetUp is called again.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangePreriodOfTimeFilter : MonoBehaviour
{
    [SerializeField]
    Sprite[] m_sprite;

    // Start is called before the first frame update
    void Start()
    {
        SetUp();
    }

    public void SetUp()
    {
        switch (GameManager.instance.ApplicationData.loginTimeZone)
        {
            case ApplicationData.LOGINTIME.DAYTIME:
                //Alpgaを0に設定
                this.gameObject.GetComponent<Image>().color = new Color(0f, 0f, 0, 0f);
                break;
            case ApplicationData.LOGINTIME.MORNING:
                this.gameObject.GetComponent<Image>().sprite = m_sprite[0];
                break;
            case ApplicationData.LOGINTIME.NIGHT:
                this.gameObject.GetComponent<Image>().sprite = m_sprite[1];
                break;
        }

    }

}
