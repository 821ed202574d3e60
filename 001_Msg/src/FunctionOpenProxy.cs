/*
 * Opens the UI_FunctionOpen panel directly through the UIProxy on TryOpen with the caller's
 * objects, with DoNeedCheckMsg returning false.
 */
using UnityEngine;
using Msg;
public class FunctionOpenProxy : BaseuiProxy
{
    protected override bool DoNeedCheckMsg()
    {
        return false;
    }
    public override string GetUiName()
    {
        return typeof(UI_FunctionOpen).Name;
    }
    public override void TryOpen(params object[] objects)
    {
        base.TryOpen();
        uiproxy.TryOpen(GetUiName(), objects);
    }
}
