using Msg;
using ProtoBuf;

public class SettingMsg : IMsgProcesser
{
    public SettingMsg()
    {

    }
    /// <summary>
    /// Three IDs are registered here. Their handlers neither read the packet nor change any state.
    /// </summary>
    public MsgRegistInfo[] GetMsgCodes()
    {
        return new MsgRegistInfo[]{
           new MsgRegistInfo((int)MessageID.SC_RANDOM_NAME, RandomName),
           new MsgRegistInfo((int)MessageID.sc_rename, Rename),
           new MsgRegistInfo((int)MessageID.sc_loner_gm, GM)};
    }

    void RandomName(Packet pack)
    {
    }
    void Rename(Packet pack)
    {
    }
    void GM(Packet pack)
    {
    }



    

}
