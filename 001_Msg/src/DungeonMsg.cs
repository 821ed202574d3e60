using UnityEngine;
using ProtoBuf;
using Msg;

public class DungeonMsg : IMsgProcesser
{
    public DungeonMsg()
    {

    }

    public MsgRegistInfo[] GetMsgCodes()
    {
        return new MsgRegistInfo[]
		{
			new MsgRegistInfo(MsgCode.SC_DUNGEON_LIST,DungeonList),
			new MsgRegistInfo(MsgCode.SC_LIVENESS_INFO,LivenessInfo)
		};
    }

    /// <summary>
    /// The dungeon list reply is accepted but ignored.
    /// </summary>
    void DungeonList(Packet pack)
    {
    }

    /// <summary>
    /// Registered under the liveness code; decodes the liveness message and feeds it to the main
    /// task data.
    /// </summary>
    void LivenessInfo(Packet pack)
    {
        var message = pack.ReadProtobuf<Msg.SC_LivenessInfo>();
        ClientDateBase.Instance().MainTaskData.UpdateActivenessInfo(message);
    }
}
