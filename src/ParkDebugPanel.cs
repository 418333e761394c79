/*
 * On start, writes the toy point value of the object named MainNekoFactory into this panel's text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParkDebugPanel : MonoBehaviour {

    [SerializeField]
    private GameObject text;

	// Use this for initialization
	void Start () {
        text.GetComponent<Text>().text = GameObject.Find("MainNekoFactory").GetComponent<MainNekoFactory>().GetToyPoint().ToString();
	}
}
