/*
 * Holds no state and hands control to InGameManager.MoveResult.
 */
using UnityEngine;

public class IngameEndAnimation : MonoBehaviour {

    public void EndAnimation() {
        InGameManager.instance.MoveResult();
    }
}
