/*
 * Loads a scene by build index and hides an assigned object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Ant : MonoBehaviour
{
    public GameObject tobeended;

    public void LoadByIndex(int SceneIndex)
    {
        SceneManager.LoadScene(SceneIndex);
        // LoadScene finishes on the next frame, so this runs while the current scene is still
        // active.
        tobeended.SetActive(false);
    }
}
