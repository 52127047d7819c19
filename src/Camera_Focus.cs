using UnityEngine;

public class Camera_Focus : MonoBehaviour
{
    public Transform focus;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Re-aims at the focus target every frame. Focus must be assigned.
        transform.LookAt(focus);
    }
}
