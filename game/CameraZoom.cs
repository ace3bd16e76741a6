using UnityEngine;

/// <summary>
/// The camera's field of view follows hlt, which starts at the camera's field of view.
/// </summary>
public class CameraZoom : MonoBehaviour
{
    public float hlt;

    public void Start()
    {
        hlt = GetComponent<Camera>().fieldOfView;
    }

    public void Update()
    {
        GetComponent<Camera>().fieldOfView = hlt;
    }
}
