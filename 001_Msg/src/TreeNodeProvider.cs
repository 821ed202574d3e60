using System;

/// <summary>
/// One node of a menu tree: its NodeData is the SelfData and its child nodes are the items. The
/// root remembers which node is selected.
/// </summary>
public class TreeNodeProvider : HMDataProvider
{
    private TreeNodeProvider mParent;
    private TreeNodeProvider mSelectedNode;

    public TreeNodeProvider()
    {
    }

    public TreeNodeProvider(NodeData nodeData) : base(nodeData)
    {
    }

    public NodeData GetNodeData()
    {
        return (NodeData)SelfData;
    }

    public TreeNodeProvider Parent
    {
        get { return mParent; }
    }

    public TreeNodeProvider Root
    {
        get { return mParent == null ? this : mParent.Root; }
    }

    public TreeNodeProvider SelectedNode
    {
        get { return Root.mSelectedNode; }
    }

    public TreeNodeProvider GetChild(int index)
    {
        return (TreeNodeProvider)GetItemAt(index);
    }

    public void Add(TreeNodeProvider child)
    {
        child.mParent = this;
        base.Add(child);
    }

    public void AddAtIndex(int index, TreeNodeProvider child)
    {
        child.mParent = this;
        base.AddAtIndex(index, child);
    }

    /// <summary>
    /// Follows the path of child indexes from this node as far as it leads, and selects the node
    /// reached; a node with children reached this way selects its first leaf.
    /// </summary>
    public void SelectItem(int[] path)
    {
        TreeNodeProvider node = this;
        for (int i = 0; i < path.Length; i++)
        {
            if (path[i] < 0 || path[i] >= node.Size)
                break;
            node = node.GetChild(path[i]);
        }
        node.SelectFirst();
    }

    /// <summary>
    /// A null node leaves the selection as it is.
    /// </summary>
    public void SelectItem(TreeNodeProvider node)
    {
        if (node != null)
            node.Root.mSelectedNode = node;
    }

    /// <summary>
    /// Selects the first leaf under this node, or this node when it has no children.
    /// </summary>
    public void SelectFirst()
    {
        TreeNodeProvider node = this;
        while (node.Size > 0)
        {
            node = node.GetChild(0);
        }
        Root.mSelectedNode = node;
    }

    /// <summary>
    /// The first leaf below this one, depth first, that the query accepts, or null. Headings carry no
    /// param, so the query is asked about leaves only.
    /// </summary>
    public TreeNodeProvider FindNode(Func<TreeNodeProvider, bool> query)
    {
        for (int i = 0; i < Size; i++)
        {
            TreeNodeProvider child = GetChild(i);
            if (child.Size == 0 && query(child))
                return child;
            TreeNodeProvider found = child.FindNode(query);
            if (found != null)
                return found;
        }
        return null;
    }

    public bool IsOnSelectedPath()
    {
        for (TreeNodeProvider node = SelectedNode; node != null; node = node.mParent)
        {
            if (node == this)
                return true;
        }
        return false;
    }
}
