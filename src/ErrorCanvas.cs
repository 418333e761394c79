/*
 * Quits the running player through Application.Quit when Quit is called.
 */
using UnityEngine;

public class ErrorCanvas : MonoBehaviour
{
    public void Quit()
    {
        Application.Quit();
    }
}
