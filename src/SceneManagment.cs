/*
 * Loads the scene whose build index is the index field, default 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneManagment : MonoBehaviour
{
   public int index = 1;

    public void LoadScene()
    {
        SceneManager.LoadScene(index);
    }
}
