using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A two-level menu. Every top node is shown, and the children of the top node on the selected
/// path below it; rows are copies of mNodeTemplate (mSubNodeTemplate for children, when set)
/// stacked downward in the scrolled content. Clicking a row selects it, or the first leaf under
/// it, unless OnClickPreHandle refuses the click, and reports the selection through OnSelectChange
/// with its node's param.
/// </summary>
public class HMTree : MonoBehaviour
{
    public Action<HMTreeNode, object> OnSelectChange;
    public Func<HMTreeNode, object, bool> OnClickPreHandle;

    [SerializeField]
    private GameObject mNodeTemplate;
    [SerializeField]
    private GameObject mSubNodeTemplate;

    private TreeNodeProvider mRoot;
    private HMTreeNode mSelectNode;
    private List<HMTreeNode> mNodeList = new List<HMTreeNode>();
    private List<HMTreeNode> mSubNodeList = new List<HMTreeNode>();

    public HMTreeNode selectNode
    {
        get { return mSelectNode; }
    }

    private RectTransform Content
    {
        get { return (RectTransform)mNodeTemplate.transform.parent; }
    }

    public void SetData(TreeNodeProvider root)
    {
        mRoot = root;
        if (root.SelectedNode == null)
        {
            root.SelectFirst();
        }
        UpdateDisplay();
    }

    /// <summary>
    /// How far the row's top lies from the content's top; rows below it give negative values.
    /// </summary>
    public float GetRelativePos(HMTreeNode node)
    {
        return ((RectTransform)node.transform).anchoredPosition.y;
    }

    public void MoveToItem(float pos)
    {
        Content.anchoredPosition = new Vector2(Content.anchoredPosition.x, pos);
    }

    private void UpdateDisplay()
    {
        mNodeTemplate.SetActive(false);
        GameObject subTemplate = mSubNodeTemplate != null ? mSubNodeTemplate : mNodeTemplate;
        subTemplate.SetActive(false);
        mSelectNode = null;
        int nodeCount = 0;
        int subCount = 0;
        float y = 0f;
        for (int i = 0; i < mRoot.Size; i++)
        {
            TreeNodeProvider top = mRoot.GetChild(i);
            y = PlaceNode(GetNode(mNodeList, nodeCount++, mNodeTemplate), top, y);
            if (!top.IsOnSelectedPath())
                continue;
            for (int j = 0; j < top.Size; j++)
            {
                y = PlaceNode(GetNode(mSubNodeList, subCount++, subTemplate), top.GetChild(j), y);
            }
        }
        HideFrom(mNodeList, nodeCount);
        HideFrom(mSubNodeList, subCount);
        Content.sizeDelta = new Vector2(Content.sizeDelta.x, -y);
    }

    private float PlaceNode(HMTreeNode node, TreeNodeProvider provider, float y)
    {
        bool selected = provider == mRoot.SelectedNode;
        node.gameObject.SetActive(true);
        node.SetProvider(provider, selected);
        RectTransform rect = (RectTransform)node.transform;
        rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, y);
        if (selected)
        {
            mSelectNode = node;
        }
        return y - rect.rect.height;
    }

    private HMTreeNode GetNode(List<HMTreeNode> list, int index, GameObject template)
    {
        if (index < list.Count)
            return list[index];
        GameObject go = (GameObject)Instantiate(template);
        go.transform.SetParent(Content, false);
        HMTreeNode node = go.GetOrAddComponent<HMTreeNode>();
        UGUI_EventListener.Get(go).onClick = OnNodeClick;
        list.Add(node);
        return node;
    }

    private void HideFrom(List<HMTreeNode> list, int count)
    {
        for (int i = count; i < list.Count; i++)
        {
            list[i].gameObject.SetActive(false);
        }
    }

    private void OnNodeClick(GameObject go)
    {
        HMTreeNode node = go.GetComponent<HMTreeNode>();
        NodeData nodeData = node.GetNodeData();
        if (OnClickPreHandle != null && !OnClickPreHandle(node, nodeData.param))
            return;
        node.Provider.SelectFirst();
        UpdateDisplay();
        if (OnSelectChange != null)
        {
            OnSelectChange(mSelectNode, mSelectNode.GetNodeData().param);
        }
    }
}
