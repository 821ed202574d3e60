using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// The game server connection. Each packet goes on the socket as a 4-byte length (of what
/// follows), the 2-byte message code and the protobuf body, both numbers in network byte order.
/// The receive thread only queues packets; Update hands them to MsgManager on the main thread,
/// together with the connection states -9 (connected), -3 (cannot connect) and -1 (lost).
/// ChatTcpManager and LogTcpManager are further connections of the same kind.
/// </summary>
public class TcpManager : MonoBehaviour
{
    public static TcpManager Instance { get; private set; }

    /// <summary>
    /// Seconds without a sent packet after which the C_IDLE heartbeat goes out.
    /// </summary>
    const float IdleSeconds = 10f;

    volatile TcpClient client;
    volatile NetworkStream stream;
    readonly Queue<Packet> received = new Queue<Packet>();
    float lastSendTime;

    protected virtual void Awake()
    {
        Instance = this;
    }

    bool IsConnected { get { return stream != null; } }

    public void Connect(string ip, int port)
    {
        Disconnect();
        TcpClient c = new TcpClient();
        client = c;
        Thread thread = new Thread(() => Run(c, ip, port));
        thread.IsBackground = true;
        thread.Start();
    }

    /// <summary>
    /// Closes the connection without a lost-connection state and drops what it had received.
    /// </summary>
    public void Disconnect()
    {
        TcpClient c;
        lock (received)
        {
            c = client;
            client = null;
            stream = null;
            received.Clear();
        }
        if (c != null)
        {
            c.Close();
        }
    }

    public void Send(short code, IExtensible body = null)
    {
        Packet pack = new Packet(code);
        if (body != null)
        {
            pack.WriteProtobuf(body);
        }
        Send(pack);
    }

    public void Send(Packet pack)
    {
        NetworkStream s = stream;
        if (s == null)
        {
            Logger.LogWarn(MsgCode.GetInfo(-2) + ": " + pack.Code);
            return;
        }
        byte[] data = new byte[6 + pack.Body.Length];
        WriteBigEndian(data, 0, 2 + pack.Body.Length, 4);
        WriteBigEndian(data, 4, pack.Code, 2);
        Array.Copy(pack.Body, 0, data, 6, pack.Body.Length);
        try
        {
            s.Write(data, 0, data.Length);
            lastSendTime = Time.time;
        }
        catch (Exception e)
        {
            Logger.LogError("send " + pack.Code + " failed: " + e.Message);
            Disconnect();
            OnState(-1);
        }
    }

    public void SendIdle()
    {
        Send(MsgCode.C_IDLE);
    }

    void Update()
    {
        while (true)
        {
            Packet pack;
            lock (received)
            {
                if (received.Count == 0)
                {
                    break;
                }
                pack = received.Dequeue();
            }
            if (pack.Code == -9 || pack.Code == -3 || pack.Code == -1)
            {
                OnState(pack.Code);
            }
            else
            {
                SingletonGeneric<MsgManager>.Instance.Dispatch(pack);
            }
        }
        if (IsConnected && Time.time - lastSendTime > IdleSeconds)
        {
            SendIdle();
        }
    }

    /// <summary>
    /// Passes a connection state of the game connection to its handlers (GlobalMsg, LoginMsg,
    /// UI_Login); the states of the chat and log connections only reach the log (ChatTcpManager
    /// logs in on its own).
    /// </summary>
    protected virtual void OnState(short state)
    {
        Logger.Log(GetType().Name + ": " + MsgCode.GetInfo(state));
        if (this == Instance)
        {
            SingletonGeneric<MsgManager>.Instance.Dispatch(new Packet(state));
        }
    }

    void OnDestroy()
    {
        Disconnect();
    }

    /// <summary>
    /// Receive thread of one connection. It stops quietly once Disconnect or a newer Connect has
    /// replaced its client.
    /// </summary>
    void Run(TcpClient c, string ip, int port)
    {
        NetworkStream s;
        try
        {
            c.Connect(ip, port);
            s = c.GetStream();
        }
        catch (Exception)
        {
            Enqueue(c, new Packet(-3));
            return;
        }
        lock (received)
        {
            if (client != c)
            {
                return;
            }
            stream = s;
            received.Enqueue(new Packet(-9));
        }
        try
        {
            byte[] head = new byte[4];
            while (true)
            {
                ReadFully(s, head);
                byte[] data = new byte[(int)ReadBigEndian(head, 0, 4)];
                ReadFully(s, data);
                byte[] body = new byte[data.Length - 2];
                Array.Copy(data, 2, body, 0, body.Length);
                Enqueue(c, new Packet((short)ReadBigEndian(data, 0, 2), body));
            }
        }
        catch (Exception)
        {
            lock (received)
            {
                if (client == c)
                {
                    stream = null;
                    received.Enqueue(new Packet(-1));
                }
            }
        }
    }

    void Enqueue(TcpClient c, Packet pack)
    {
        lock (received)
        {
            if (client == c)
            {
                received.Enqueue(pack);
            }
        }
    }

    static void ReadFully(Stream s, byte[] buffer)
    {
        int read = 0;
        while (read < buffer.Length)
        {
            int n = s.Read(buffer, read, buffer.Length - read);
            if (n <= 0)
            {
                throw new EndOfStreamException();
            }
            read += n;
        }
    }

    static void WriteBigEndian(byte[] data, int offset, int value, int size)
    {
        for (int i = size - 1; i >= 0; i--)
        {
            data[offset + i] = (byte)value;
            value >>= 8;
        }
    }

    static uint ReadBigEndian(byte[] data, int offset, int size)
    {
        uint value = 0;
        for (int i = 0; i < size; i++)
        {
            value = (value << 8) | data[offset + i];
        }
        return value;
    }
}
