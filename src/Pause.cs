/*
 * Toggles a pause state on Cancel by freezing game time and showing a pause menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause : MonoBehaviour
{
    public GameObject pausemenu;
    bool pause;

    void Start()
    {
        pause = false;
    }

   void Update()
    {
        if(Input.GetButtonDown("Cancel"))
        {
            if(pause == false)
            {
                pause = true;
                // A timeScale of 0 stops physics and scaled time, but Update still runs, so Cancel
                // can unpause.
                Time.timeScale = 0;
                pausemenu.SetActive(true);
            }
            else if(pause == true)
            {
                pause = false;
                Time.timeScale = 1;
                pausemenu.SetActive(false);
            }
        }
    }
}
