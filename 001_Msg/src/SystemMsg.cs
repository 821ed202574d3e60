/*
 * Handles system-wide server pushes and spreads them across client stores and UI. The system-state
 * message reaches the most places: one reply initialises tasks, player info, VIP, welfare
 * activities, recruiting, story progress, recharge and SecretFieldSTable. Notices are queued
 * before the announcement UI opens. Level-up updates currency and bag before the guide check runs.
 */
using Msg;
using ProtoBuf;
using UnityEngine;
using System;
using Object = System.Object;


public class SystemMsg : IMsgProcesser
{
    public SystemMsg()
    {

    }
    public MsgRegistInfo[] GetMsgCodes()
    {
        return new MsgRegistInfo[]{
        new MsgRegistInfo (MsgCode.SC_GUILD_AWARD, GuideAward),
        new MsgRegistInfo (MsgCode.SC_SYSTEM_STATE, SystemPlayerInfo),
       new MsgRegistInfo (MsgCode.S_REMIND, Remind),
       new MsgRegistInfo (MsgCode.S_SEND_NOTICE, SendNotice),
       new MsgRegistInfo(MsgCode.S_LEGION_INVITE, LegionInvite),
       new MsgRegistInfo(MsgCode.S_FIGHT_COMPARE_REQ, FightRequest),
       new MsgRegistInfo(MsgCode.S_ROLE_LEVEL_UP, LevelUp),
        };
    }

    void GuideAward(Packet pack)
    {
        SC_GuildAward msg = pack.ReadProtobuf<SC_GuildAward>();
        // Granted heroes are added to the hero store before the items reach the bag.
        ClientDateBase.Instance().HeroData.AddHeroInfo(msg.hero);
        ClientDateBase.Instance().BagData.UpdateBagData(msg.item);
           
    }

    void SystemPlayerInfo(Packet pack)
    {
        SC_SystemState msg = pack.ReadProtobuf<SC_SystemState>();

        ClientDateBase.Instance().MainTaskData.InitActivenessInfo(msg);
        ClientDateBase.Instance().PlayerInfoData.Update_Player_SystemState(msg);
        ClientDateBase.Instance().PlayerInfoData.Update_PopShowData(msg);

        ClientDateBase.Instance()._VipData.Update_Player_SystemState(msg);

        ClientDateBase.Instance().ActivityData.WelfareRechargeData.Init(msg);
        ClientDateBase.Instance().ActivityData.WelfareVipGiftData.Init(msg);
        // Seven-day welfare receives only the openServerLogin field, unlike the other Init calls,
        // which take the whole message.
        ClientDateBase.Instance().ActivityData.WelfareSevenDayGiftData.Init(msg.openServerLogin);
        ClientDateBase.Instance().ActivityData.WelfareSignData.Init(msg);

        ClientDateBase.Instance().HeroRecruitData.InitDataBySystemInfo(msg);
        // Story progress reads the max story from the same message.
        ClientDateBase.Instance().StoryData.UpdateMaxStory( msg );
        ClientDateBase.Instance().RechargeData.InitRechargeDate_Info(msg);

        // Promote notifies only after every store above holds its new state.
        ClientSystem.Instance.GetSystem<System_Promote>().Notify();

        DataManager.GetTable<SecretFieldSTable>().SetSystemData(msg);
    }


    void Remind(Packet pack)
    {
    }

    private void SendNotice( Packet pack )
    {
        S_NoticeInfo msg = pack.ReadProtobuf<S_NoticeInfo>();
        // The notice is queued before UI_Announce opens.
        ClientDateBase.Instance().PopNoticeData.EnqeueInfo(msg);
        UIManager.Instance.OpenUi<UI_Announce>();
    }

    void LegionInvite(Packet pack)
    {
    }

    void FightRequest(Packet pack)
    {
    }

    void LevelUp(Packet pack)
    {
        S_RoleLevel msg = pack.ReadProtobuf<S_RoleLevel>();

        ClientDateBase.Instance().CurrencyData.UpdateCurrency(msg.currency);
        ClientDateBase.Instance().BagData.UpdateBagData(msg.item);
        
        // The guide check runs with the new roleLv after currency and bag have been updated.
        SingletonGeneric<GuideMan>.Instance.CheckGuide_Levelup(msg.roleLv); //引导监测
    }
}
