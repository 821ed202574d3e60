/// <summary>
/// A tab's label and the value handed back when it is picked.
/// </summary>
public class TabData
{
    public string label;
    public object param;

    public TabData(string _label, object _param)
    {
        label = _label;
        param = _param;
    }
}
