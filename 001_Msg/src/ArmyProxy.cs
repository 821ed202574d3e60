using UnityEngine;
using Msg;
/// <summary>
/// Guild screen: shows the guild main view when the player is in a guild, otherwise the join view.
/// </summary>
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
        // Decided on each call, so the screen picked follows the latest army data.
        return (ClientDateBase.Instance().ArmyData.IsInArmy)?typeof(UI_Army_Main).Name:typeof(UI_JoinArmy).Name;
    }
    public override void Reister(UIProxy proxy)
    {
        base.Reister(proxy);
        HMSingleton<MsgManager>.Instance.AddMsgCallBack((int)SharedGameMessage.NTF_ArmyInfo, this);
        HMSingleton<MsgManager>.Instance.AddMsgCallBack((int)SharedGameMessage.NTF_ArmyList, this);
    }
    public override void TryOpen(params object[] objects)
    {
        base.TryOpen();
        // Always requests guild info; the screen opens in OnCheck when an army notification
        // arrives.
        Session.Send( (short)(SharedGameMessage.CS_GuildInfo));
        Session.ShowSmallLoading__WhenSendRequestToSever();
    }
}
