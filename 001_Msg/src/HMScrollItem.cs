/// <summary>
/// A cell that keeps the value it was given: OnInit runs before the first value (or when the cell
/// starts, for a group that is never given one), OnChange after each one, and OnRecycle when a list
/// takes the cell back for reuse.
/// </summary>
public class HMScrollItem : HMComponent
{
    private bool mIsInit;
    private object mData;

    void Start()
    {
        if (!mIsInit)
            Init();
    }

    public void Init()
    {
        mIsInit = true;
        OnInit();
    }

    public override void SetData(object _data)
    {
        if (!mIsInit)
        {
            Init();
        }
        mData = _data;
        OnChange();
    }

    public object GetData()
    {
        return mData;
    }

    protected virtual void OnInit()
    {
    }

    protected virtual void OnChange()
    {
    }

    public virtual void OnRecycle()
    {
    }
}
