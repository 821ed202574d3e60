/// <summary>
/// The chat server connection. Its received packets go to MsgManager like the game server's.
/// Once connected it logs in with the chat token that SC_LOGIN handed out
/// (MainGame.chatServerToken).
/// </summary>
public class ChatTcpManager : TcpManager
{
    public static new ChatTcpManager Instance { get; private set; }

    protected override void Awake()
    {
        Instance = this;
    }

    protected override void OnState(short state)
    {
        base.OnState(state);
        if (state == -9)
        {
            Send(MsgCode.CS_CHAT_SERVER_LOGION, new Msg.CS_ChatLogin { token = MainGame.Instance.chatServerToken });
        }
    }
}
