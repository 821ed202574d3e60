/*
 * Routes the server's activity replies to handlers that decode each packet into its protobuf
 * message and write the result into the shared client data store. GetMsgCodes pairs each message
 * code with one handler. The sign-list and login-list handlers leave the packet unread. Each
 * reward-claim handler updates its activity record and then the currency and bag data from the
 * same message, though the order of those three updates differs between handlers.
 */
using ProtoBuf;
using Msg;
using ClientDataModel;

/// <summary>
/// 任务活动消息
/// </summary>
public class ActivityMsg : IMsgProcesser
{
    /// <summary>
    /// Each entry binds a server-to-client code to the handler that receives that code's raw
    /// packet; adding a message means adding a pair here and a matching handler below.
    /// </summary>
    public MsgRegistInfo[] GetMsgCodes()
    {
        return new MsgRegistInfo[]
        {
            new MsgRegistInfo(MsgCode.SC_ACTIVITY_SIGN_LIST,SignList),//签到列表
            new MsgRegistInfo(MsgCode.SC_ACTIVITY_LOGIN_LIST,LoginList),//登录有礼
            new MsgRegistInfo(MsgCode.SC_ACTIVITY_CARNIVAL_LIST,CarnivalList),//狂欢七日
            new MsgRegistInfo(MsgCode.SC_VIP_GIFT,VipGift),//vip礼包
            new MsgRegistInfo(MsgCode.SC_ACTIVITY_TOTALRECHARGE,TotalRecharge),//累计充值
            new MsgRegistInfo(MsgCode.SC_ACTIVITY_SIGN,Sign),//签到
            new MsgRegistInfo(MsgCode.SC_ACTIVITY_CARNIVAL_GET,CarnivalGet),//狂欢七日领奖
            new MsgRegistInfo(MsgCode.SC_ACTIVITY_LOGIN_GET,sevenDayGiftGet),//登录有礼

        };
    }

    /// <summary>
    /// 签到列表
    /// </summary>
    /// <param name="pack"></param>
    void SignList(Packet pack)
    {
    }

    /// <summary>
    /// 累计登录
    /// </summary>
    /// <param name="pack"></param>
    void LoginList(Packet pack)
    {
    }

    /// <summary>
    /// 狂欢七日
    /// </summary>
    /// <param name="pack"></param>
    void CarnivalList(Packet pack)
    {
        SC_ActivitySevenInfo msg = pack.ReadProtobuf<SC_ActivitySevenInfo>();
        // The whole carnival message is handed to Init, so the stored carnival state is built from
        // this list reply.
        ClientDateBase.Instance().ActivityData.WelfareCarnivalData.Init(msg);
    }

    /// <summary>
    /// vip礼包
    /// </summary>
    /// <param name="pack"></param>
    void VipGift(Packet pack)
    {
        SC_VipGift msg = pack.ReadProtobuf<SC_VipGift>();
        // The VIP gift reply carries the gift state together with the currency and items granted,
        // so all three stores are refreshed from one message.
        ClientDateBase.Instance().ActivityData.WelfareVipGiftData.Update(msg);
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(msg.currency);
        ClientDateBase.Instance().BagData.UpdateBagData(msg.item);
    }

    /// <summary>
    /// 累计充值
    /// </summary>
    /// <param name="pack"></param>
    void TotalRecharge(Packet pack)
    {
        SC_ActivityTotalRecharge msg = pack.ReadProtobuf<SC_ActivityTotalRecharge>();
        // Only the award id is recorded here; the claimed id is appended to the recharge data's
        // PayAward collection.
        ClientDateBase.Instance().ActivityData.WelfareRechargeData.PayAward.Add(msg.awardId);
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(msg.currency);
        ClientDateBase.Instance().BagData.UpdateBagData(msg.item);
    }

    /// <summary>
    /// 签到
    /// </summary>
    /// <param name="pack"></param>
    void Sign(Packet pack)
    {
        SC_ActivitySign msg = pack.ReadProtobuf<SC_ActivitySign>();

        // The sign count changes through a call that takes no value from the message; only the
        // item and currency fields of the reply are read.
        ClientDateBase.Instance().ActivityData.WelfareSignData.UpdateTotalSignTimes();

        ClientDateBase.Instance().BagData.UpdateBagData(msg.item);
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(msg.currency);
    }

    /// <summary>
    /// Handles a carnival reward claim: it grants the items, records the claimed reward id as a day
    /// in the carnival data, then updates currency.
    /// </summary>
    void CarnivalGet(Packet pack)
    {
        SC_ActivitySeven msg = pack.ReadProtobuf<SC_ActivitySeven>();
        ClientDateBase.Instance().BagData.UpdateBagData(msg.item);
        ClientDateBase.Instance().ActivityData.WelfareCarnivalData.AddDay(msg.rewardId);
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(msg.currency);
    }

    /// <summary>
    /// 七日登录
    /// </summary>
    /// <param name="pack"></param>
    void sevenDayGiftGet(Packet pack)
    {
        SC_ActivityLogin msg = pack.ReadProtobuf<SC_ActivityLogin>();
        ClientDateBase.Instance().BagData.UpdateBagData(msg.item);
        // The claimed day number from the reply is what marks the login gift as taken.
        ClientDateBase.Instance().ActivityData.WelfareSevenDayGiftData.AddRewardDay(msg.day);
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(msg.currency);
    }
}
