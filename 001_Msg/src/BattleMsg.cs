using UnityEngine;

/// <summary>
/// Battle-side replies: the trial tower's info and award, and the diamond revive. The other entries
/// register code 1 and have empty bodies.
/// </summary>
public class BattleMsg : IMsgProcesser
{
    public BattleMsg()
    {

    }




    /// <summary>
    /// Ten registrations under code 1; whichever one the dispatcher keeps decides what code 1 runs.
    /// </summary>
    public MsgRegistInfo[] GetMsgCodes()
    {
        return new MsgRegistInfo[]
        {
            new MsgRegistInfo(MsgCode.SC_SHINTOWER_INFO,ShinTowerInfo),
            new MsgRegistInfo(MsgCode.SC_SHINTOWER_AWARD,ShinTowerAward),
            new MsgRegistInfo(MsgCode.SC_ROLE_DIAMOND_RESURGENCE,RoleResurgence),
            new MsgRegistInfo((short)1,methd4),
            new MsgRegistInfo((short)1,methd5),
            new MsgRegistInfo((short)1,methd6),
            new MsgRegistInfo((short)1,methd7),
            new MsgRegistInfo((short)1,methd8),
            new MsgRegistInfo((short)1,methd9),
            new MsgRegistInfo((short)1,methd10),
            new MsgRegistInfo((short)1,methd11),
            new MsgRegistInfo((short)1,methd12),
            new MsgRegistInfo((short)1,methd13),
        };
    }
    void ShinTowerInfo(Packet pack)
    {
        ClientDateBase.Instance().TrialData.UpdateShineTowerInfo(pack.ReadProtobuf<Msg.SC_ShinTowerInfo>());
    }
    /// <summary>
    /// The claimed floor reward: the bag and currency take it and the chest is gone.
    /// </summary>
    void ShinTowerAward(Packet pack)
    {
        Msg.SC_ShinTowerAward msg = pack.ReadProtobuf<Msg.SC_ShinTowerAward>();
        ClientDateBase.Instance().BagData.UpdateBagData(msg.item);
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(msg.currency);
        ClientDateBase.Instance().TrialData.CanGetReward = false;
    }
    void RoleResurgence(Packet pack)
    {
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(pack.ReadProtobuf<Msg.SC_RoleResurgence>().currency);
    }
    void methd4(Packet pack)
    {

    }
    void methd5(Packet pack)
    {

    }
    void methd6(Packet pack)
    {

    }
    void methd7(Packet pack)
    {

    }
    void methd8(Packet pack)
    {

    }
    void methd9(Packet pack)
    {

    }
    void methd10(Packet pack)
    {

    }
    void methd11(Packet pack)
    {

    }
    void methd12(Packet pack)
    {

    }
    void methd13(Packet pack)
    {

    }
}
