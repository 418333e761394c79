/*
 * Unity component that only holds a NekoButtonMaker reference and defines no behaviour.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Dictionary : MonoBehaviour
{

    /// <summary>
    /// Private but serialized, so it is assigned in the Inspector.
    /// </summary>
    [SerializeField] NekoButtonMaker nekobuttonMaker;

}
