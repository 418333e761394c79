using UnityEngine;

public class StickImage : MonoBehaviour {

    [SerializeField]
    private JoyPad _joystick;
  
    // Update is called once per frame
    void Update () {
        // Follows the joystick's child named Stick every frame; that child must exist.
        this.transform.localPosition = _joystick.transform.Find("Stick").transform.localPosition;
    }
}
