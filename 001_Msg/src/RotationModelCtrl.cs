using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Sits on a UI drag area and turns the shown model around its vertical axis as the finger drags
/// sideways (speed degrees per pixel); Reset turns it back to the rotation it had when set.
/// </summary>
public class RotationModelCtrl : MonoBehaviour, IDragHandler
{
    public float speed = 0.5f;

    private Transform target;
    private Quaternion originRotation;

    public void SetTarget(Transform target)
    {
        this.target = target;
        originRotation = target.localRotation;
    }

    public void Reset()
    {
        if (target != null)
        {
            target.localRotation = originRotation;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (target != null)
        {
            // Dragging right turns the model's front to the right, as if pushing it round.
            target.Rotate(new Vector3(0f, -eventData.delta.x * speed, 0f));
        }
    }
}
