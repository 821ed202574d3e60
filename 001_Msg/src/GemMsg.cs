/*
 * Handles the two gem Thomas replies. Info initialises GemThomasData from the info message. GetGem
 * applies currency and items first, then hands the same message to GemThomasData.Update.
 */
using UnityEngine;
using ProtoBuf;
using Msg;

public class GemMsg : IMsgProcesser
{
    public MsgRegistInfo[] GetMsgCodes()
    {
        return new MsgRegistInfo[]
        {
            new MsgRegistInfo(MsgCode.SC_GEM_THOMAS_INFO,Info),
            new MsgRegistInfo(MsgCode.SC_GEM_THOMAS,GetGem),
        };
    }

    void Info(Packet pack)
    {
        Msg.SC_GemThomasInfo message = pack.ReadProtobuf<Msg.SC_GemThomasInfo>();
        ClientDateBase.Instance().GemThomasData.Init(message);
    }

    void GetGem(Packet pack)
    {
        Msg.SC_GemThomas message = pack.ReadProtobuf<Msg.SC_GemThomas>();
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(message.currency);
        ClientDateBase.Instance().BagData.UpdateBagData(message.item);
        ClientDateBase.Instance().GemThomasData.Update(message);
    }
}
