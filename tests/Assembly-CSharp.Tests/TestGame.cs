using System;
using System.Buffers.Binary;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using ProtoBuf;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in and the game's singletons are static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The program as the host example starts it: the first scene's objects, then frames.</summary>
static class TestGame
{
    /// <summary>Runs the launch path until LoginStage has opened UI_Login and the loading screen is gone.</summary>
    public static void Launch()
    {
        EngineLoop.Reset();
        ClientDateBase.Reset();
        // A stage of an earlier test (TownStage) leaves its listeners behind.
        UIEventManager.ClearEvent();
        // Built inactive, then woken, as the player wakes a loaded scene.
        var main = new GameObject("MainGame");
        main.SetActive(false);
        main.AddComponent<MainGame>();
        var loading = new GameObject("UI_Loading", typeof(RectTransform));
        loading.SetActive(false);
        UI_Loading ui = loading.AddComponent<UI_Loading>();
        Serialize(ui, "mSlider", new GameObject("Slider").AddComponent<Slider>());
        Serialize(ui, "mTxDownloadProgres", new GameObject("Text").AddComponent<Text>());
        main.SetActive(true);
        loading.SetActive(true);
        Assert.True(EngineLoop.RunUntil(() => MainGame.Instance.CurrentStage is LoginStage && UI_Login.Instance != null && UI_Login.Instance.IsOpen && UI_Loading.Instance == null, 30));
        // The server entries start on the next frame.
        EngineLoop.RunFrame();
    }

    static void Serialize(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}

/// <summary>
/// A loopback listener that stands for the game server; the game's TcpManager connects to it as
/// UI_Login connects to the chosen server.
/// </summary>
sealed class TestServer : IDisposable
{
    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    Socket socket;

    public TestServer() : this(true) { }

    /// <summary>
    /// With connect false it only listens on Port, for a connection the game opens itself (the chat
    /// server's, whose address SC_LOGIN carries); the first Receive accepts it.
    /// </summary>
    public TestServer(bool connect)
    {
        listener.Start();
        if (!connect) return;
        TcpManager.Instance.Connect("127.0.0.1", Port);
        Accept();
    }

    public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

    void Accept()
    {
        socket = listener.AcceptSocket();
        socket.NoDelay = true;
        socket.ReceiveTimeout = 5000;
    }

    public void Dispose()
    {
        socket?.Dispose();
        listener.Stop();
    }

    public void Send(short code, object message) { SendBytes(Frame(code, Body(message))); }

    public void SendBytes(byte[] data, int offset = 0, int count = -1)
    {
        socket.Send(data, offset, count < 0 ? data.Length - offset : count, SocketFlags.None);
    }

    public static byte[] Body(object message)
    {
        var body = new MemoryStream();
        if (message != null) Serializer.NonGeneric.Serialize(body, message);
        return body.ToArray();
    }

    /// <summary>A 4-byte length of what follows, the 2-byte code, the body; big-endian.</summary>
    public static byte[] Frame(short code, byte[] body)
    {
        var data = new byte[6 + body.Length];
        BinaryPrimitives.WriteInt32BigEndian(data, 2 + body.Length);
        BinaryPrimitives.WriteInt16BigEndian(data.AsSpan(4), code);
        body.CopyTo(data, 6);
        return data;
    }

    /// <summary>The next packet the client sends other than the idle heartbeat, running frames meanwhile.</summary>
    public Packet Receive()
    {
        Task<Packet> read = Task.Run(() =>
        {
            if (socket == null) Accept();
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
            read += socket.Receive(data, read, count - read, SocketFlags.None);
        return data;
    }
}
