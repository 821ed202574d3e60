using System;
using System.Buffers.Binary;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using ProtoBuf;
using UnityEngine;
using Xunit;

/// <summary>
/// A loopback listener stands for the game server; the client side is the game's own TcpManager
/// and message handlers, set up as LaunchStage sets them up.
/// </summary>
public class NetworkTests : IDisposable
{
    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    readonly Socket server;

    public NetworkTests()
    {
        EngineLoop.Reset();
        ClientDateBase.Reset();
        Tables.LoadItems();
        new GameObject("MainGame").AddComponent<TcpManager>();
        MsgManager.Instance.Regist();
        listener.Start();
        TcpManager.Instance.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        server = listener.AcceptSocket();
        server.NoDelay = true;
        server.ReceiveTimeout = 5000;
    }

    public void Dispose()
    {
        server.Dispose();
        listener.Stop();
    }

    [Fact]
    public void ServerPacketsReachTheirHandlersAndRequestsReachTheServer()
    {
        server.Send(Frame(MsgCode.SC_ITEM_PACK, ItemPack(1001, 7)));
        Assert.True(EngineLoop.RunUntil(() => ClientDateBase.Instance().BagData.CompareItemIDGetItemCount(1001) == 7, 5));

        Session.Send(MsgCode.CS_LOGIN, new Msg.CS_Login { username = "tester", password = "123456", version = 3 });
        Packet login = Receive();
        Assert.Equal(MsgCode.CS_LOGIN, login.Code);
        Assert.Equal("tester", login.ReadProtobuf<Msg.CS_Login>().username);
        Assert.Equal(3, login.ReadProtobuf<Msg.CS_Login>().version);

        // GlobalMsg answers this error with a guild join request.
        server.Send(Frame(MsgCode.SC_ERROR, new byte[] { 0x08, (byte)ERROR_CODE.ERR_PLAYER_STATUS_IS_VIP }));
        Assert.Equal(MsgCode.CS_LEGION_APPLY, Receive().Code);
    }

    [Fact]
    public void PacketSplitAcrossTwoReadsArrivesWhole()
    {
        byte[] frame = Frame(MsgCode.SC_ITEM_PACK, ItemPack(1002, 4));
        server.Send(frame, 0, 3, SocketFlags.None);
        Thread.Sleep(100);
        server.Send(frame, 3, frame.Length - 3, SocketFlags.None);

        Assert.True(EngineLoop.RunUntil(() => ClientDateBase.Instance().BagData.CompareItemIDGetItemCount(1002) == 4, 5));
    }

    static byte[] ItemPack(int itemDataId, int count)
    {
        var pack = new Msg.SC_ItemPack();
        pack.item.Add(new Msg.ItemInfo { itemDataId = itemDataId, itemId = 1, itemNum = count });
        var body = new MemoryStream();
        Serializer.Serialize(body, pack);
        return body.ToArray();
    }

    /// <summary>A 4-byte length of what follows, the 2-byte code, the body; big-endian.</summary>
    static byte[] Frame(short code, byte[] body)
    {
        var data = new byte[6 + body.Length];
        BinaryPrimitives.WriteInt32BigEndian(data, 2 + body.Length);
        BinaryPrimitives.WriteInt16BigEndian(data.AsSpan(4), code);
        body.CopyTo(data, 6);
        return data;
    }

    /// <summary>The next packet the client sends other than the idle heartbeat, running frames meanwhile.</summary>
    Packet Receive()
    {
        Task<Packet> read = Task.Run(() =>
        {
            Packet pack;
            do
            {
                byte[] data = ReceiveBytes(BinaryPrimitives.ReadInt32BigEndian(ReceiveBytes(4)));
                pack = new Packet(BinaryPrimitives.ReadInt16BigEndian(data), data[2..]);
            } while (pack.Code == MsgCode.C_IDLE);
            return pack;
        });
        Assert.True(EngineLoop.RunUntil(() => read.IsCompleted, 5));
        return read.Result;
    }

    byte[] ReceiveBytes(int count)
    {
        var data = new byte[count];
        for (int read = 0; read < count;)
            read += server.Receive(data, read, count - read, SocketFlags.None);
        return data;
    }
}
