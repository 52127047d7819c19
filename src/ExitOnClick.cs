/*
 * Closes the application when a hooked-up UI button calls it.
 */
using UnityEngine;

public class ExitOnClick : MonoBehaviour
{
 public void Nikaas()
    {
        Application.Quit();
    }
}
