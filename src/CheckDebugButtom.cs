/*
 * Sets the debug manager's flag to true or false from the two buttons, then loads the First scene
 * in both cases.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CheckDebugButtom : MonoBehaviour
{
    public void Yes()
    {
        DebugManager.instance.DebugMode = true;
        SceneManager.LoadScene("First");
    }

    public void No()
    {
        DebugManager.instance.DebugMode = false;
        SceneManager.LoadScene("First");
    }
}
