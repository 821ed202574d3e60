/*
 * Opens the UI_Bag_HeroComPound panel directly through the UIProxy on TryOpen with the caller's
 * objects, with DoNeedCheckMsg returning false.
 */
using UnityEngine;
using Msg;
public class HeroComPoundProxy : BaseuiProxy
{
    protected override bool DoNeedCheckMsg()
    {
        return false;
    }
    public override string GetUiName()
    {
        return typeof(UI_Bag_HeroComPound).Name;
    }
    public override void TryOpen(params object[] objects)
    {
        base.TryOpen();
        uiproxy.TryOpen(GetUiName(), objects);
    }
}
