/// <summary>
/// A tree node's label and the value handed back when it is picked; headings carry none.
/// </summary>
public class NodeData
{
    public string label;
    public object param;

    public NodeData(string _label, object _param = null)
    {
        label = _label;
        param = _param;
    }
}
