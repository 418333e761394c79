/*
 * Button handler that hides the assigned overview object and plays the decision sound.
 */
using UnityEngine;

public class Overlooking : MonoBehaviour
{
    [SerializeField]
    public GameObject obj;

    //全体を見渡すの非表示
    public void PushButton()
    {
        this.obj.SetActive(false);
        AudioManager.instance.PlaySE("01_decision");
    }
}
