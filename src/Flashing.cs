/*
 * Makes this object's Image pulse by fading its alpha between 1 and 0.2, taking interval (2
 * seconds) for each direction. Awake captures the colour, and a coroutine started in Start then
 * changes only alpha every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Flashing : MonoBehaviour
{

    float red, green, blue, alpha;

    Image flashImage;

    float currentTime = 0;

    float flashTime;

    [SerializeField]
    public GameObject text;

    float interval = 2;

    bool alphaflag;

	void Awake()
	{
        flashImage = gameObject.GetComponent<Image>();
        // RGB is stored once here, so colour changes made to the Image later are overwritten by
        // these values on the next frame.
        red = flashImage.color.r;
        green = flashImage.color.g;
        blue = flashImage.color.b;
        alpha = flashImage.color.a;
        alphaflag = true;
	}

	void Start()
    {
        // Starting the coroutine by its string name only works while the method is still called
        // "loop".
        StartCoroutine("loop");
    }

    IEnumerator loop()
    {
        for (; ; )
        {
            if (alphaflag == true)
            {
                // Mathf.Lerp clamps t to 0..1, so once currentTime reaches interval, alpha lands
                // exactly on 0.2 or 1. The checks below then reset the clock and reverse the
                // direction.
                alpha = Mathf.Lerp(1, 0.2f, currentTime / interval);
            }
            else if(alphaflag == false)
            {
                alpha = Mathf.Lerp(0.2f, 1, currentTime / interval);
            }

            flashImage.color = new Color(red, green, blue, alpha);

            if(alpha >= 1)
            {
                currentTime = 0;
                alphaflag = true;
            }
            if(alpha <= 0.2f)
            {
                currentTime = 0;
                alphaflag = false;
            }

            currentTime += Time.deltaTime;

            yield return null;
        }
    }



    
}
