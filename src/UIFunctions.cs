/*
 * Exposes OnExit, which quits the running application through Application.Quit.
 */
using UnityEngine;

public class UIFunctions : MonoBehaviour
{
    public GameObject UI;
    public void OnExit()
    {
        Application.Quit();
    }
}
