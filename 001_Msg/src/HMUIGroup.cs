using UnityEngine;

/// <summary>
/// A fixed group of widgets filled in order from one data provider, outside any scroll list.
/// </summary>
public class HMUIGroup : HMScrollUIGroup
{
    /// <summary>
    /// The position in the group of the widget that holds go, or -1.
    /// </summary>
    public int GetIndex(GameObject go)
    {
        MonoBehaviour[] uiList = GetUIList();
        for (int i = 0; i < size; i++)
        {
            if (go.transform.IsChildOf(uiList[i].transform))
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// The widget of the group whose object has this name, or null.
    /// </summary>
    public MonoBehaviour GetUI(string name)
    {
        MonoBehaviour[] uiList = GetUIList();
        for (int i = 0; i < size; i++)
        {
            if (uiList[i].name == name)
            {
                return uiList[i];
            }
        }
        return null;
    }
}
