using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shown row of one menu tree node: its label in the first text, mSelectState while selected.
/// </summary>
public class HMTreeNode : MonoBehaviour
{
    [SerializeField]
    private GameObject mSelectState;

    private TreeNodeProvider mProvider;

    public TreeNodeProvider Provider
    {
        get { return mProvider; }
    }

    public NodeData GetNodeData()
    {
        return mProvider.GetNodeData();
    }

    public void SetProvider(TreeNodeProvider provider, bool selected)
    {
        mProvider = provider;
        Text[] texts = GetComponentsInChildren<Text>(true);
        if (texts.Length > 0)
        {
            texts[0].text = provider.GetNodeData().label;
        }
        if (mSelectState != null)
        {
            mSelectState.SetActive(selected);
        }
    }
}
