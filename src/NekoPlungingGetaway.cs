/*
 * A trigger collider on a part of a cat: when an object tagged Player enters, it sets
 * PlungingGetawayfrag and Searchfrag on the NekoMotion of the root object. On exit it clears only
 * PlungingGetawayfrag, so Searchfrag expires by its own timer in NekoMotion.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NekoPlungingGetaway : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    public IEnumerator loop()
    {
        while (true)
        {
            yield return null;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            GameObject Neko = transform.root.gameObject;
            NekoMotion MotionCs =  Neko.GetComponent<NekoMotion>();
            MotionCs.PlungingGetawayfrag = true;
            MotionCs.Searchfrag = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            GameObject Neko = transform.root.gameObject;
            NekoMotion MotionCs = Neko.GetComponent<NekoMotion>();
            MotionCs.PlungingGetawayfrag = false;
        }
    }
}
