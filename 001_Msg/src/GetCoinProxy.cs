/*
 * Opens UI_GetCoin through TryOpenRepeatUi rather than TryOpen, passing the caller's objects, with
 * DoNeedCheckMsg returning false.
 */
using UnityEngine;
using Msg;
public class GetCoinProxy : BaseuiProxy
{
    protected override bool DoNeedCheckMsg()
    {
        return false;
    }
    public override string GetUiName()
    {
        return typeof(UI_GetCoin).Name;
    }
    public override void TryOpen(params object[] objects)
    {
        base.TryOpen();  
        uiproxy.TryOpenRepeatUi(GetUiName(), objects);
    }
}
