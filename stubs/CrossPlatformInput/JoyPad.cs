// Stands in for the Standard Assets joystick component (JoyPad) that NekoMotion.cs and
// StickImage.cs refer to: a component whose object has a child "Stick". No member of it is
// called; input reaches the game through CrossPlatformInputManager.
using UnityEngine;

public class JoyPad : MonoBehaviour
{
}
