using UnityEngine;

/// <summary>
/// Sits on the town's main camera and keeps it on the local player: each frame, after the player
/// has moved, the camera stands distance units back along its own view direction from the target,
/// keeping the angle the scene gave it. With no target it stays where it is.
/// </summary>
public class Tool_CameraFlow : MonoBehaviour
{
    public Transform target;

    public float distance = 15f;

    void LateUpdate()
    {
        if (target == null)
        {
            return;
        }
        transform.position = target.position - transform.forward * distance;
    }
}
