/// <summary>
/// A cell that is itself a list of cells, filled from a data provider.
/// </summary>
public abstract class IHMComponentGroup : HMComponent
{
    public abstract void SetData(HMDataProvider data);

    public override void SetData(object _data)
    {
        SetData((HMDataProvider)_data);
    }
}
