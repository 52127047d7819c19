/*
 * Slides this object horizontally from the Horizontal input axis.
 */
using UnityEngine;

public class CameraMover : MonoBehaviour
{
    public float movespeed = 3f;

    void FixedUpdate()
    {
        // In FixedUpdate, Time.deltaTime gives the fixed step, so speed is units per second.
        transform.Translate(Vector2.right * Time.deltaTime * Input.GetAxis("Horizontal") * movespeed);
    }
}
