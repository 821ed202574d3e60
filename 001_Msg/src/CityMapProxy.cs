/*
 * Opens the UI_CityMap panel directly through the UIProxy on TryOpen with the caller's objects,
 * with DoNeedCheckMsg returning false.
 */
using UnityEngine;
using Msg;
public class CityMapProxy : BaseuiProxy
{
    protected override bool DoNeedCheckMsg()
    {
        return false;
    }
    public override string GetUiName()
    {
        return typeof(UI_CityMap).Name;
    }
    public override void TryOpen(params object[] objects)
    {
        base.TryOpen();
        uiproxy.TryOpen(GetUiName(), objects);
    }
}
