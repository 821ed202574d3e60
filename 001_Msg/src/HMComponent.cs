using UnityEngine;

/// <summary>
/// A cell of the list widgets (HMList, HMUIGroup, HMScrollView): SetData hands it the value it
/// shows, and each kind of cell overrides it to draw that value.
/// </summary>
public class HMComponent : MonoBehaviour
{
    public virtual void SetData(object _data)
    {
    }
}
