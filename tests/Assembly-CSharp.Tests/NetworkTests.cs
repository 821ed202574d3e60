using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// The client side is the game's own TcpManager and message handlers, set up by the launch path;
/// a loopback listener stands for the game server.
/// </summary>
public class NetworkTests : LaunchedTests
{
    [Fact]
    public void ServerPacketsReachTheirHandlersAndRequestsReachTheServer()
    {
        server.Send(MsgCode.SC_ITEM_PACK, ItemPack(30001, 7));
        Assert.True(EngineLoop.RunUntil(() => ClientDateBase.Instance().BagData.CompareItemIDGetItemCount(30001) == 7, 5));

        Session.Send(MsgCode.CS_LOGIN, new Msg.CS_Login { username = "tester", password = "123456", version = 3 });
        Packet login = server.Receive();
        Assert.Equal(MsgCode.CS_LOGIN, login.Code);
        Assert.Equal("tester", login.ReadProtobuf<Msg.CS_Login>().username);
        Assert.Equal(3, login.ReadProtobuf<Msg.CS_Login>().version);

        // GlobalMsg answers this error with a guild join request.
        server.SendBytes(TestServer.Frame(MsgCode.SC_ERROR, new byte[] { 0x08, (byte)ERROR_CODE.ERR_PLAYER_STATUS_IS_VIP }));
        Assert.Equal(MsgCode.CS_LEGION_APPLY, server.Receive().Code);
    }

    [Fact]
    public void PacketSplitAcrossTwoReadsArrivesWhole()
    {
        byte[] frame = TestServer.Frame(MsgCode.SC_ITEM_PACK, TestServer.Body(ItemPack(40001, 4)));
        server.SendBytes(frame, 0, 3);
        Thread.Sleep(100);
        server.SendBytes(frame, 3);

        Assert.True(EngineLoop.RunUntil(() => ClientDateBase.Instance().BagData.CompareItemIDGetItemCount(40001) == 4, 5));
    }

    static Msg.SC_ItemPack ItemPack(int itemDataId, int count)
    {
        var pack = new Msg.SC_ItemPack();
        pack.item.Add(new Msg.ItemInfo { itemDataId = itemDataId, itemId = 1, itemNum = count });
        return pack;
    }
}
