using UnityEngine;

/// <summary>
/// Base script whose per-frame work goes in OnUpdate, which Update calls each frame.
/// </summary>
public class HMMonoBehaviour : MonoBehaviour
{
    void Update()
    {
        OnUpdate();
    }

    protected virtual void OnUpdate()
    {
    }
}
