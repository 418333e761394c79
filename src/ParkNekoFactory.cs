using UnityEngine;

/// <summary>
/// Component with empty Start and Update, so attaching it has no effect.
/// </summary>
public class ParkNekoFactory : MonoBehaviour {

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {

    }

}
