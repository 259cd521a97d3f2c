using UnityEngine;

/// <summary>
/// Turns the object toward the main camera's position every frame.
/// </summary>
public class FaceToCamera : MonoBehaviour
{
    public Camera faceToCamera;

    void Start()
    {
        faceToCamera = Camera.main;
    }

    void Update()
    {
        transform.LookAt(faceToCamera.transform.position);
    }
}
