/*
 * Toggles pause on this object's AudioSource each time the Cancel button is pressed.
 */
using UnityEngine;

public class AudioPause : MonoBehaviour
{
    AudioSource audsou;
    public AudioClip bgm;
    bool pause;

    void Start()
    {
        pause = false;
        // Needs an AudioSource on the same GameObject; bgm replaces its clip before Update runs.
        audsou = GetComponent<AudioSource>();
        audsou.clip = bgm;
    }

    void Update()
    {
        if(Input.GetButtonDown("Cancel"))
        {
            if(pause == false)
            {
                pause = true;
                audsou.Pause();
            }
            else if(pause == true)
            {
                pause = false;
                audsou.UnPause();
            }
        }
    }
}
