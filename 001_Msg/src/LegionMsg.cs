/*
 * Handles the client side of legion messages: replies to the client's own legion requests and
 * pushes the server sends unasked. GetMsgCodes pairs each message code with one handler here. Most
 * handlers read a protobuf body from the Packet and pass it into the shared ClientDateBase
 * singleton, chiefly ArmyData, plus CurrencyData or BagData when the reply carries currency or
 * items. Some handlers also send a follow-up CS_LEGION_INFO request or show a localized tip. No
 * state is held in the class itself, so handlers can run in any order the server sends them.
 */
using System;
using ProtoBuf;
using Msg;
using DataBaseSpace;

public class LegionMsg : IMsgProcesser
{

    #region 接口
    /// <summary>
    /// Builds a new array on each call; each entry casts its MsgCode to Int16 because MsgRegistInfo
    /// stores codes as Int16. SC_ entries are replies and S_ entries are server notices, and both
    /// kinds are routed through the same table.
    /// </summary>
    public MsgRegistInfo[] GetMsgCodes()
    {
        return new MsgRegistInfo[]
        {
                new MsgRegistInfo((Int16)MsgCode.SC_LEGION_NOT_ADD, NotInLegion),
                new MsgRegistInfo((Int16)MsgCode.SC_LEGION_INFO, LegionInfo),
                new MsgRegistInfo((Int16)MsgCode.SC_LEGION_CREATE, Creat),
                new MsgRegistInfo((Int16)MsgCode.SC_LEGION_MEMBER_INFO, MemberInfo),
                new MsgRegistInfo((Int16)MsgCode.SC_LEGION_LEAVE, LegionLeave),
                new MsgRegistInfo((Int16)MsgCode.SC_LEGION_KICK_MEMBER, KickMember),
                new MsgRegistInfo((Int16)MsgCode.SC_LEGION_APPLY_INFO, ApplyInfo),
                new MsgRegistInfo((Int16)MsgCode.SC_LEGION_LIST, LegionList),
                new MsgRegistInfo((Int16)MsgCode.SC_LEGION_APPLY, LegionApply),
                new MsgRegistInfo((Int16)MsgCode.SC_LEGION_APPLY_ALLOW, LegionApplyAllow),
                new MsgRegistInfo((Int16)MsgCode.SC_LEGION_APPLY_REFUSE, ApplyRefuse),
                new MsgRegistInfo((Int16)MsgCode.SC_LEGION_TRANSFER_CAPTAIN, TransferCaptain),
                new MsgRegistInfo((Int16)MsgCode.SC_LEGION_DIPLOMACY_LIST, DiplomacyList),
                new MsgRegistInfo((Int16)MsgCode.SC_LEGION_DIPLOMACY_APPLY, DiplomacyApply),
                new MsgRegistInfo((Int16)MsgCode.SC_LEGION_DIPLOMACY_ALLOW, DiplomacyAllow),
                new MsgRegistInfo((Int16)MsgCode.SC_LEGION_DIPLOMACY_REFUSE, DiplomacyRefuse),
                new MsgRegistInfo((Int16)MsgCode.SC_LEGION_DONATE, Donate),
                new MsgRegistInfo((Int16)MsgCode.SC_LEGION_EDIT_NOTICE, EditeNotice),
                new MsgRegistInfo((Int16)MsgCode.SC_LEGION_HELP, Help),
                new MsgRegistInfo((Int16)MsgCode.SC_LEGION_RED_PACK, RedPack),
                new MsgRegistInfo((Int16)MsgCode.SC_LEGION_HANDLE_EVENT, Event),
                new MsgRegistInfo((Int16)MsgCode.SC_LEGION_BUILDING_INFO, BulidingInfo),
                new MsgRegistInfo((Int16)MsgCode.SC_LEGION_BUILDING_POS, BulidingPos),
                new MsgRegistInfo((Int16)MsgCode.SC_LEGION_BUILDING_UP, BulidingUp),
                new MsgRegistInfo((Int16)MsgCode.S_LEGION_KICK_NOTICE, S_BeKicked),
                new MsgRegistInfo((Int16)MsgCode.S_LEGION_ADD_NOTICE, S_Added),
                new MsgRegistInfo((Int16)MsgCode.S_LEGION_REQ_NOTICE, S_LegionReqNotice),
        };
    }
    #endregion

    #region 军团返回
    /// <summary>
    ///  不在军团中
    /// </summary>
    /// <param name="pack"></param>
    void NotInLegion(Packet pack)
    {
        // This message has no body to read; it only stores -1 as the legion id on the local
        // player's SelfVO.
        SceneSTable.Instance.SelfVO.legionId = -1;
    }
    /// <summary>
    /// 军团信息
    /// </summary>
    /// <param name="pack"></param>
    void LegionInfo(Packet pack)
    {
        SC_LegionInfo info = pack.ReadProtobuf<SC_LegionInfo>();
        // The whole legion snapshot goes to InitArmyInfo, which Creat and S_Added also lead to
        // indirectly by sending CS_LEGION_INFO.
        ClientDateBase.Instance().ArmyData.InitArmyInfo(info);
    }

    /// <summary>
    /// 创建成功
    /// </summary>
    /// <param name="pack"></param>
    void Creat(Packet pack)
    {
        SC_LegionCreate create = pack.ReadProtobuf<SC_LegionCreate>();
        // The currency in the reply is applied first. Then CS_LEGION_INFO is sent, because this
        // reply carries no legion details and the client must ask for them.
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(create.currency);
        Session.Send(MsgCode.CS_LEGION_INFO);
    }

    /// <summary>
    /// 获取成员列表
    /// </summary>
    /// <param name="pack"></param>
    void MemberInfo(Packet pack)
    {
        SC_LegionMemberInfo memberInfo = pack.ReadProtobuf<SC_LegionMemberInfo>();
        ClientDateBase.Instance().ArmyData.UpdateInfo__WhenGetMemberList(memberInfo);
    }

    /// <summary>
    /// 离开军团
    /// </summary>
    /// <param name="pack"></param>
    void LegionLeave(Packet pack)
    {
        // Reads no body, and runs the same ArmyData reset that S_BeKicked uses, so leaving and
        // being kicked end in the same local state.
        ClientDateBase.Instance().ArmyData.UpdateInfo__WhenBeKickOr_ExitArmy();
    }

    /// <summary>
    /// 踢出军团成员
    /// </summary>
    /// <param name="pack"></param>
    void KickMember(Packet pack)
    {
        SC_LegionKickMember kick = pack.ReadProtobuf<SC_LegionKickMember>();
        ClientDateBase.Instance().ArmyData.UpdateInfo__WhenKickMemeber(kick);
    }

    /// <summary>
    /// 获取申请入团列表
    /// </summary>
    /// <param name="pack"></param>
    void ApplyInfo(Packet pack)
    {
        SC_LegionApplyList listMem = pack.ReadProtobuf<SC_LegionApplyList>();
        ClientDateBase.Instance().ArmyData.UpdateInfo__WhenGetWantJoinArmy__MemberList(listMem);
    }

    /// <summary>
    /// 获取军团列表
    /// </summary>
    /// <param name="pack"></param>
    void LegionList(Packet pack)
    {
        SC_LegionList armyList = pack.ReadProtobuf<SC_LegionList>();
        ClientDateBase.Instance().ArmyData.UpdateInfo__WhenGetArmyList(armyList);
    }

    /// <summary>
    /// 申请入团确认
    /// </summary>
    /// <param name="pack"></param>
    void LegionApply(Packet pack)
    {
    }

    /// <summary>
    /// 允许请求加入
    /// </summary>
    /// <param name="pack"></param>
    void LegionApplyAllow(Packet pack)
    {
        // Allow, refuse and captain transfer all decode the same SC_LegionResult type. Only the
        // ArmyData method chosen tells them apart.
        SC_LegionResult ret = pack.ReadProtobuf<SC_LegionResult>();
        ClientDateBase.Instance().ArmyData.UpdateInfo__WhenJoin_Accept(ret);
    }

    /// <summary>
    /// 拒绝请求加入
    /// </summary>
    /// <param name="pack"></param>
    void ApplyRefuse(Packet pack)
    {
        SC_LegionResult ret = pack.ReadProtobuf<SC_LegionResult>();
        ClientDateBase.Instance().ArmyData.UpdateInfo__WhenJoin_Refuse(ret);
    }

    /// <summary>
    /// 转让军团长
    /// </summary>
    /// <param name="pack"></param>
    void TransferCaptain(Packet pack)
    {
        SC_LegionResult ret = pack.ReadProtobuf<SC_LegionResult>();
        ClientDateBase.Instance().ArmyData.UpdateInfo__WhenTransfer_Chief(ret);
    }

    /// <summary>
    /// 军团外交列表
    /// </summary>
    /// <param name="pack"></param>
    void DiplomacyList(Packet pack)
    {
        SC_LegionDiplomacyList dipList = pack.ReadProtobuf<SC_LegionDiplomacyList>();
        ClientDateBase.Instance().ArmyData.UpdateInfo__WhenGetLegion_Diplomacy_List(dipList);
    }

    /// <summary>
    /// 申请军团外交确认
    /// </summary>
    /// <param name="pack"></param>
    void DiplomacyApply(Packet pack)
    {
    }

    /// <summary>
    /// 同意某军团外交请求
    /// </summary>
    /// <param name="pack"></param>
    void DiplomacyAllow(Packet pack)
    {

    }

    /// <summary>
    /// 拒绝某军团外交请求
    /// </summary>
    /// <param name="pack"></param>
    void DiplomacyRefuse(Packet pack)
    {

    }
    /// <summary>
    /// 军团捐献
    /// </summary>
    /// <param name="pack"></param>
    void Donate(Packet pack)
    {
        SC_LegionDonate donate = pack.ReadProtobuf<SC_LegionDonate>();
        // The currency list is applied, then the donation itself. Then donate.exploit is written
        // as a separate one-entry update for currency key 18, so a maintainer changing the
        // currency keys must keep that key in step.
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(donate.currency);
        ClientDateBase.Instance().ArmyData.UpdateInfo__WhenGetLegion_Donate(donate);
        //设置 更新军功
        CurrencyData currency = ClientDateBase.Instance().CurrencyData;
        IntMap badge = new IntMap();
        badge.key = 18;
        badge.value = donate.exploit;
        currency.UpdateCurrency(badge);
    }

    /// <summary>
    ///  编辑公告
    /// </summary>
    /// <param name="pack"></param>
    void EditeNotice(Packet pack)
    {
    }
    /// <summary>
    /// 军团事件信息
    /// </summary>
    /// <param name="pack"></param>
    void Help(Packet pack)
    {
        SC_LegionEvent evt = pack.ReadProtobuf<SC_LegionEvent>();
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(evt.currency);
        // The event field is named with @ because event is a C# keyword.
        ClientDateBase.Instance().ArmyData.UpdateInfo__WhenGetNewEvent(evt.@event);
    }
    void RedPack(Packet pack)
    {
        // Same body as Help: both decode SC_LegionEvent, apply its currency, then hand the event
        // to ArmyData.
        SC_LegionEvent evt = pack.ReadProtobuf<SC_LegionEvent>();
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(evt.currency);
        ClientDateBase.Instance().ArmyData.UpdateInfo__WhenGetNewEvent(evt.@event);
    }

    /// <summary>
    /// 事件领取反馈
    /// </summary>
    /// <param name="pack"></param>
    void Event(Packet pack)
    {
        SC_LegionEventHandler handle = pack.ReadProtobuf<SC_LegionEventHandler>();
        // One UI_GetCoin window opens per currency entry in the reply.
        for (int i = 0; i < handle.currency.Count; ++i)
        {
            int num = 0;
            // The gain is the new server value minus the value still stored locally, so it must be
            // computed before UpdateCurrency below overwrites the store. For example, stored 100
            // and new 130 show 30.
            num = handle.currency[i].value - ClientDateBase.Instance().CurrencyData.GetCurrencyTypeValue(handle.currency[i].key);
            UIManager.Instance.OpenUi<UI_GetCoin>(handle.currency[i].key, num);
        }
        // Currency and bag are updated before ArmyData records the award, and only after every
        // gain window has been opened with the old values.
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(handle.currency);
        ClientDateBase.Instance().BagData.UpdateBagData(handle.item);
        ClientDateBase.Instance().ArmyData.UpdateInfo__WhenAwardEvent(handle);
    }
    /// <summary>
    ///  军团建筑 信息
    /// </summary>
    /// <param name="pack"></param>
    void BulidingInfo(Packet pack)
    {
        SC_LegionBuildingInfo bulidingList = pack.ReadProtobuf<SC_LegionBuildingInfo>();
        ClientDateBase.Instance().ArmyData.UpdateInfo__WhenGetBulidingList(bulidingList);
    }
    void BulidingPos(Packet pack)
    {
        //领建筑推送
        SC_LegionBuildingHoldPos bulidingPos = pack.ReadProtobuf<SC_LegionBuildingHoldPos>();
        ClientDateBase.Instance().ArmyData.UpdateInfo__WhenGetBulidingPosInfo(bulidingPos);
    }
    void BulidingUp(Packet pack)
    {
        //升级和升级推送
        SC_LegionBuildingUpgrade buildingUp = pack.ReadProtobuf<SC_LegionBuildingUpgrade>();
        ClientDateBase.Instance().ArmyData.UpdateInfo__WhenGetBulidingUpgradeInfo(buildingUp);
    }
    //被踢出军团
    void S_BeKicked(Packet pack)
    {
        ClientDateBase.Instance().ArmyData.UpdateInfo__WhenBeKickOr_ExitArmy();
        // Tip text comes from the language table by key, not from the packet.
        ErrorDialog.ShowTips_Language("Army1061");
    }

    //被军团长拉进军团
    void S_Added(Packet pack)
    {
        SC_LegionAddNotice ret = pack.ReadProtobuf<SC_LegionAddNotice>();
        ClientDateBase.Instance().PlayerInfoData.LegionName = ret.legionName;
        // The legion info is requested again only when the UI_JoinArmy window is active. Otherwise
        // only the stored legion name changes.
        if (UIManager.Instance.IsUiActivity<UI_JoinArmy>())
        {
            Session.Send(MsgCode.CS_LEGION_INFO);
        }
        // The "%1" placeholder in the localized text is replaced with the legion name from the
        // notice.
        ErrorDialog.ShowTips(ResMan.Instance.LoadCSV_Language("Army1062").Replace("%1", ret.legionName));
    }

    //军团长获得推送
    void S_LegionReqNotice(Packet pack)
    {
        ErrorDialog.ShowTips_Language("Army1063");
    }
    #endregion
}
