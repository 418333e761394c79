/*
 * Fetches the Text component on its own GameObject when it wakes and again each time it is
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserIDText : MonoBehaviour {

	// Use this for initialization
	void Awake () {

        Text text       = this.GetComponent<Text>();
	}

    private void OnEnable()
    {
        Text text = this.GetComponent<Text>();
    }
}
