/*
 * Opens the UI_Task_Guide panel directly through the UIProxy on TryOpen with the caller's objects,
 * with DoNeedCheckMsg returning false.
 */
using UnityEngine;
using Msg;
public class GuideTaskProxy : BaseuiProxy
{
    protected override bool DoNeedCheckMsg()
    {
        return false;
    }
    public override string GetUiName()
    {
        return typeof(UI_Task_Guide).Name;
    }
    public override void TryOpen(params object[] objects)
    {
        base.TryOpen();
        uiproxy.TryOpen(GetUiName(), objects);
    }
}
