/*
 * Keeps its object alive across scene loads instead of destroying it.
 */
using UnityEngine;

public class Anant : MonoBehaviour
{
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
