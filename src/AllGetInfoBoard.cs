/*
 * Back button handler that removes this board's game object from the scene.
 */
using UnityEngine;

public class AllGetInfoBoard : MonoBehaviour {

    public void PushBackButton()
    {
        Destroy(gameObject);
    }
}
