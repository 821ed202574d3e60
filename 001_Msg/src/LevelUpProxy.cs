/*
 * Opens UI_Upgrade directly on TryOpen with the caller's objects. Its OnCheck override only calls
 * the base and opens nothing, and DoNeedCheckMsg returns false.
 */
using UnityEngine;
using Msg;
public class LevelUpProxy : BaseuiProxy
{
    protected override void OnCheck(params object[] _objects)
    {
        base.OnCheck();
    }
    public override string GetUiName()
    {
        return typeof(UI_Upgrade).Name;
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
