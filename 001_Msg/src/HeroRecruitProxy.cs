/*
 * Opens UI_HeroRecruit only after asking the server: TryOpen always sends CS_HERO_TAVERN_INFO and
 * just loads the panel. The proxy registers for SC_HERO_TAVERN_INFO, and OnCheck opens the panel
 * with its objects.
 */
using UnityEngine;
using Msg;

public class HeroRecruitProxy : BaseuiProxy
{

    protected override void OnCheck(params object[] _objects)
    {
        base.OnCheck();
        uiproxy.TryOpen(GetUiName(), _objects);
    }
    public override string GetUiName()
    {
        return typeof(UI_HeroRecruit).Name;
    }
    public override void Reister(UIProxy proxy)
    {
        base.Reister(proxy);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_HERO_TAVERN_INFO, this);
    }
    public override void TryOpen(params object[] objects)
    {
        base.TryOpen(objects);
        Session.Send(MsgCode.CS_HERO_TAVERN_INFO);
        uiproxy.TryJustLoadUi(GetUiName());
    }
}
