/*
 * Marks an object with a READYBUTTOM.ITEMID value set in the inspector.
 */
using UnityEngine;

public class IngameItemParameter : MonoBehaviour {
    public READYBUTTOM.ITEMID id;
}
