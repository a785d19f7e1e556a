using UnityEngine;

/// <summary>
/// Turns the object each frame to face the camera, around its vertical axis only.
/// </summary>
public class FaceCamera : MonoBehaviour
{

    public Camera cameraToLookAt;

    void Update()
    {
        Vector3 v = cameraToLookAt.transform.position - transform.position;
        // Keeping only the height difference makes the look target the camera's position at the
        // object's own height, so the object does not tilt.
        v.x = v.z = 0.0f;
        transform.LookAt(cameraToLookAt.transform.position - v);
        // Flips the object around so its front faces the camera rather than its back.
        transform.Rotate(0.0f, 180.0f, 0.0f);
    }
}
