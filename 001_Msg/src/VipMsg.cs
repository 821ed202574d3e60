using Msg;
using DataBaseSpace;

/// <summary>
/// VIP replies: the daily gift, the money tree and the diamond draw. The VIP screens redraw from
/// VipData in their own callbacks, which run after these handlers.
/// </summary>
public class VipMsg : IMsgProcesser
{
    public MsgRegistInfo[] GetMsgCodes()
    {
        return new MsgRegistInfo[]
        {
            new MsgRegistInfo(MsgCode.SC_VIP_DAY_GIFT, DayGift),
            new MsgRegistInfo(MsgCode.SC_VIP_MONEY_TREE_INFO, MoneyTreeInfo),
            new MsgRegistInfo(MsgCode.SC_VIP_MONEY_TREE, MoneyTree),
            new MsgRegistInfo(MsgCode.SC_VIP_DIAMOND_INFO, DiamondInfo),
            new MsgRegistInfo(MsgCode.SC_VIP_DIAMOND, Diamond),
        };
    }

    /// <summary>
    /// A claimed daily gift offers the next gift level.
    /// </summary>
    void DayGift(Packet pack)
    {
        ClientDateBase.Instance()._VipData.UpdateVipDayGiftLevel(1);
    }

    void MoneyTreeInfo(Packet pack)
    {
        ClientDateBase.Instance()._VipData.Update_VipActivity_MoneyTreeInfo(pack.ReadProtobuf<SC_VipMoneyTree>());
    }

    /// <summary>
    /// The bonus time is left to UI_Vip_SliverGet, which starts its countdown on the first draw.
    /// </summary>
    void MoneyTree(Packet pack)
    {
        SC_VipMoneyTree msg = pack.ReadProtobuf<SC_VipMoneyTree>();
        VipData vipData = ClientDateBase.Instance()._VipData;
        vipData.Update_VipActivityDate(VipData.VipActivityEnum.moneyTreeFreeNum, msg.freeNum);
        vipData.Update_VipActivityDate(VipData.VipActivityEnum.moneyTreePayNum, msg.payNum);
        vipData.Update_VipActivityDate(VipData.VipActivityEnum.godGiveNum, msg.godGiveNum);
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(msg.currency);
    }

    void DiamondInfo(Packet pack)
    {
        ClientDateBase.Instance()._VipData.Update_VIPActivity_DiamondInfo(pack.ReadProtobuf<SC_VipDiamondInfo>());
    }

    void Diamond(Packet pack)
    {
        SC_VipDiamond msg = pack.ReadProtobuf<SC_VipDiamond>();
        ClientDateBase.Instance()._VipData.Update_VipActivityDate(VipData.VipActivityEnum.currentVipDiamondNum, msg.curNum);
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(msg.currency);
    }
}
