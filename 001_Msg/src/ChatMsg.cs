using Msg;

/// <summary>
/// Chat lines pushed by the chat server (ChatTcpManager's connection), kept in TalkingData.
/// </summary>
public class ChatMsg : IMsgProcesser
{
    public MsgRegistInfo[] GetMsgCodes()
    {
        return new MsgRegistInfo[]
        {
            new MsgRegistInfo(MsgCode.S_CHAT_SEND_MESSAGE, ChatMessage),
        };
    }

    void ChatMessage(Packet pack)
    {
        S_ChatMsg msg = pack.ReadProtobuf<S_ChatMsg>();
        ClientDateBase.Instance().TalkingData.AddTalkingData__Text(msg);
    }
}
