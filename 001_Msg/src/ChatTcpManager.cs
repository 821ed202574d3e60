/// <summary>
/// The chat server connection. Its received packets go to MsgManager like the game server's.
/// </summary>
public class ChatTcpManager : TcpManager
{
    public static new ChatTcpManager Instance { get; private set; }

    protected override void Awake()
    {
        Instance = this;
    }
}
