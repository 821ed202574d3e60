using UnityEngine;

/// <summary>
/// Every entry registers code 1, so all thirteen handlers share one message code, and each handler
/// has an empty body.
/// </summary>
public class BattleMsg : IMsgProcesser
{
    public BattleMsg()
    {

    }




    /// <summary>
    /// Thirteen registrations under the same code; whichever one the dispatcher keeps decides what
    /// code 1 runs.
    /// </summary>
    public MsgRegistInfo[] GetMsgCodes()
    {
        return new MsgRegistInfo[]
        {
            new MsgRegistInfo((short)1,methd1),
            new MsgRegistInfo((short)1,methd2),
            new MsgRegistInfo((short)1,methd3),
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
    void methd1(Packet pack)
    {
    }
    void methd2(Packet pack)
    {

    }
    void methd3(Packet pack)
    {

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
