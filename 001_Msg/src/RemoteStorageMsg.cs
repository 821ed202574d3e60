/*
 * Pairs SC_KV_GET with onResult, which decodes an SC_KV_Get and hands it to
 * RemoteStorageData.OnResult. SpeedKey is a public key string.
 */
using Msg;

public class RemoteStorageMsg : IMsgProcesser
{
    public const string SpeedKey = "SpeedState";
    public RemoteStorageMsg()
    {

    }
    public MsgRegistInfo[] GetMsgCodes()
    {
        return new MsgRegistInfo[]{
        new MsgRegistInfo(MsgCode.SC_KV_GET, onResult),
        };
    }
    private void onResult(Packet pack)
    {
        SC_KV_Get msg = pack.ReadProtobuf<SC_KV_Get>();
        ClientDateBase.Instance().RemoteStorageData.OnResult(msg);
    }
}
