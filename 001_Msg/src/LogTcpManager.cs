/// <summary>
/// The remote log connection, added when config.property sets useRemoteLog. It leaves
/// TcpManager.Instance to the game connection.
/// </summary>
public class LogTcpManager : TcpManager
{
    protected override void Awake()
    {
    }
}
