/*
 * Loads a scene by build index and restores normal time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour
{
    public void LoadByIndex(int SceneIndex)
    {
        SceneManager.LoadScene(SceneIndex);
        // Resets the zero timeScale that Pause sets, so the loaded scene isn't frozen.
        Time.timeScale = 1;
    }
}
