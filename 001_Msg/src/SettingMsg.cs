/*
 * Pairs the random-name, rename and GM reply codes with handlers that return without reading the
 * packet, so these messages change nothing on the client.
 */
using Msg;
using ProtoBuf;

public class SettingMsg : IMsgProcesser
{
    public SettingMsg()
    {

    }
    public MsgRegistInfo[] GetMsgCodes()
    {
        return new MsgRegistInfo[]{
           new MsgRegistInfo(MsgCode.SC_RANDOM_NAME, RandomName),
           new MsgRegistInfo(MsgCode.SC_RENAME, Rename),
           new MsgRegistInfo(MsgCode.SC_GMCMD, GM)};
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
