/*
 * Makes the camera follow Player at the offset captured in Start, in LateUpdate after that frame's
 * movement.
 */
using UnityEngine;

public class CompleteCameraController : MonoBehaviour
{

    /// <summary> カメラが写す対象 </summary>
    public GameObject Player;
    // プレイヤーとカメラの高低差
    private Vector3 offset;

    void Start()
    {
        offset = transform.position - Player.transform.position;
    }

    void LateUpdate()
    {
        transform.position = Player.transform.position + offset;
    }

}
