/*
 * Opens the legion panel, picking UI_Army_Main or UI_JoinArmy from whether ArmyData says the
 * player is in an army at the moment GetUiName runs. TryOpen does not open anything itself: it
 * sends CS_LEGION_INFO and shows the small loading indicator. The proxy registers for
 * SC_LEGION_INFO and SC_LEGION_NOT_ADD, and OnCheck opens whichever panel GetUiName then picks.
 */
using UnityEngine;
using Msg;
public class ArmyProxy : BaseuiProxy
{
    protected override void OnCheck(params object[] _objects)
    {
        base.OnCheck();
        uiproxy.TryOpen(GetUiName(), _objects);
    }
    protected override bool DoNeedCheckLoad()
    {
        return false;
    }
    public override string GetUiName()
    {
        return (ClientDateBase.Instance().ArmyData.IsInArmy)?typeof(UI_Army_Main).Name:typeof(UI_JoinArmy).Name;
    }
    public override void Reister(UIProxy proxy)
    {
        base.Reister(proxy);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_LEGION_INFO, this);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_LEGION_NOT_ADD, this);
    }
    public override void TryOpen(params object[] objects)
    {
        base.TryOpen();
        Session.Send( MsgCode.CS_LEGION_INFO);
        Session.ShowSmallLoading__WhenSendRequestToSever();
    }
}
