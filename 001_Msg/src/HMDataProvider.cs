using System.Collections.Generic;

/// <summary>
/// The data of one list widget: the ordered values of its cells, plus the object they were made
/// from (SelfData), which click handlers read back.
/// </summary>
public class HMDataProvider
{
    private List<object> mItems = new List<object>();

    public object SelfData { get; set; }

    public HMDataProvider()
    {
    }

    public HMDataProvider(object selfData)
    {
        SelfData = selfData;
    }

    public int Size
    {
        get { return mItems.Count; }
    }

    public void Add(object item)
    {
        mItems.Add(item);
    }

    public void AddAtIndex(int index, object item)
    {
        mItems.Insert(index, item);
    }

    public object GetItemAt(int index)
    {
        return mItems[index];
    }

    public void SetItemAt(int index, object item)
    {
        mItems[index] = item;
    }
}
