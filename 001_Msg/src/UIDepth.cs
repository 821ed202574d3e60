using UnityEngine;

/// <summary>
/// Lifts an object above its siblings in draw order. A UI element gets a canvas of its own with
/// this sorting order; anything else (particle effects, models) has the order put on all its
/// renderers. Applied whenever the object is enabled.
/// </summary>
public class UIDepth : MonoBehaviour
{
    public int order;
    public bool isUI = true;

    void OnEnable()
    {
        if (isUI)
        {
            gameObject.GetOrAddComponent<Canvas>().sortingOrder = order;
        }
        else
        {
            foreach (Renderer r in GetComponentsInChildren<Renderer>(true))
            {
                r.sortingOrder = order;
            }
        }
    }

    void Start()
    {
        // Values set right after AddComponent, after OnEnable ran, are applied here.
        OnEnable();
    }
}
