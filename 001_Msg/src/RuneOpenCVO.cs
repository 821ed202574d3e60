/*
 * One rune slot opening row keyed by id. FliterData parses Open with ':' into _open, replacing the
 * empty Map it starts with.
 */
using UnityEngine;
using UI_struct;

public class RuneOpenCVO : IRow
{
    public int id;

    public int Type;

    public int PosID;


    public string Open;

    #region
    public Map _open=new Map();
    #endregion

    public RuneOpenCVO()
    {
    }
    public override int getKey()
    {
        return id;
    }

    public override void FliterData()
    {
        base.FliterData();
        _open = ConvertHelper.ConverStringToUIStruct(Open, ':');
    }
}
