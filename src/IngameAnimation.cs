/*
 * Deactivates the GameObject this component sits on once AnimationEnd is called.
 */
using UnityEngine;

public class IngameAnimation : MonoBehaviour {

    public void  AnimationEnd()
    {
        gameObject.SetActive(false);
    }
    
}
