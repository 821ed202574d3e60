/*
 * Opens UI_Bag directly through the UIProxy on TryOpen with the caller's objects, with
 * DoNeedCheckMsg overridden to return false.
 */
using UnityEngine;
using Msg;

public class BagProxy : BaseuiProxy
{
    public override string GetUiName()
    {
        return typeof(UI_Bag).Name;
    }
    protected override bool DoNeedCheckMsg()
    {
        return false;
    }
    
    public override void TryOpen(params object[] objects)
    {
        base.TryOpen();
        uiproxy.TryOpen(GetUiName(), objects);
    }
}
