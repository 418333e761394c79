/*
 * Shows the park slots as images. Awake collects the Image on each direct child of parent in child
 * order, and SetUp gives child i either noneImage or the sprite of park slot i.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ParkPreviewManager : MonoBehaviour
{
    [SerializeField]
    Transform parent;

    List<Image> toys;

    [SerializeField]
    Sprite noneImage;

    void Awake()
    {
        toys = new List<Image>();
        for (int i = 0; i < parent.childCount; i++)
        {
            Image image = parent.GetChild(i).GetComponent<Image>();
            toys.Add(image);
        }
    }

    /// <summary>
    /// ParkDataManager.Init must have run first, and there can be no more children than park slots.
    /// </summary>
    public void SetUp()
    {
        for (int i = 0; i < toys.Count; i++)
        {
            List<ToyData> t = ParkDataManager.instance.GetToysInPark();
            if(ParkDataManager.instance.CheckNone(i) == true)
            {
                toys[i].sprite = noneImage;
            }
            else
            {
                toys[i].sprite = t[i].GetToySprite();
            }
        }
    }
}
