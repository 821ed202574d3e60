using UnityEngine;

/// <summary>
/// Put on the root of a scene's fixed models: at Start it batches the meshes under it for drawing.
/// </summary>
public class StaticHelper : MonoBehaviour
{
    void Start()
    {
        StaticBatchingUtility.Combine(gameObject);
    }
}
