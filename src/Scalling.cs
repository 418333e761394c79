/*
 * Scales this object every frame by the shared Scallingmanager size while keeping the sign of its
 * original scale. On enable, the x and y scale are cast to int as multipliers; for example, −1
 * with size 1.2 gives −1.2. z is always 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Scalling : MonoBehaviour
{
    private int direction_x, direction_y;
    float Scall_size;

    void OnEnable()
    {
        // The cast truncates, so a starting scale of 0.5 gives 0.
        direction_x = (int)gameObject.transform.localScale.x;
        direction_y = (int)gameObject.transform.localScale.y;
        Scall_size = Scallingmanager.instance.Scall_size;
        gameObject.transform.localScale = new Vector3(Scall_size*direction_x, Scall_size*direction_y, 1);
        StartCoroutine(loop());
    }

    IEnumerator loop()
    {
        for(; ; )
        {
            Scall_size = Scallingmanager.instance.Scall_size;
            this.gameObject.transform.localScale = new Vector3(Scall_size * direction_x, Scall_size * direction_y, 1);

            yield return null;
        }
    }
}
