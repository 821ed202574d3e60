/*
 * Opens the UI_BattleHall panel directly through the UIProxy on TryOpen with the caller's objects,
 * with DoNeedCheckMsg overridden to false.
 */
using UnityEngine;
using Msg;
public class BattleHallProxy : BaseuiProxy
{
    protected override bool DoNeedCheckMsg()
    {
        return false;
    }
    public override string GetUiName()
    {
        return typeof(UI_BattleHall).Name;
    }
    public override void TryOpen(params object[] objects)
    {
        base.TryOpen();
       
        uiproxy.TryOpen(GetUiName(), objects);
    }
}
