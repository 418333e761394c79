/*
 * Holds only an inspector-assigned array of item objects and defines no behavior.
 */
using UnityEngine;

public class IngameItem : MonoBehaviour {

    [SerializeField]
    private GameObject[] itemObj;
}
