/*
 * Opens the UI_Announce panel directly through the UIProxy on TryOpen with the caller's objects,
 * with DoNeedCheckMsg overridden to return false.
 */
using UnityEngine;
using Msg;
public class AnnounceProxy : BaseuiProxy
{
    protected override bool DoNeedCheckMsg()
    {
        return false;
    }
    public override string GetUiName()
    {
        return typeof(UI_Announce).Name;
    }
    public override void TryOpen(params object[] objects)
    {
        base.TryOpen();
       
        uiproxy.TryOpen(GetUiName(), objects);
    }
}
