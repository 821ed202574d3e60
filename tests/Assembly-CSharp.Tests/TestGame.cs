using System;
using System.Buffers.Binary;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using ProtoBuf;
using UnityEngine;
using UnityEngine.SceneManagement;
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
        // The stores an earlier test filled (the mailbox, say), as a fresh program has none.
        DataManager.Instance.Clear();
        // The language settings that MainGame's wake adds once in a program's life.
        ((System.Collections.IDictionary)typeof(DataBaseSpace.GameSetting).GetField("languageConfigDict", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
        // No fight in hand and no story node's stars, as in a fresh program (a boss's opening reads them).
        SingletonGeneric<FightContextVO>.Instance.LeaveFight();
        // A player who has not logged in on this device: the login screen's account starts empty.
        PlayerPrefs.SetString("username", "");
        UnityEngine.SceneManagement.SceneManager.sceneLoaded -= TownScene;
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += TownScene;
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

    /// <summary>
    /// Launches, then logs in through the login screen against a new TestServer as a player does:
    /// the server entry pointed at it (as picking an entry does), the account typed, login clicked.
    /// </summary>
    public static TestServer LogIn(string account = "Aki")
    {
        Launch();
        var server = new TestServer(false);
        UI_Login.Instance.Ipdress = "127.0.0.1";
        UI_Login.Instance.Port = server.Port;
        Find<InputField>(UI_Login.Instance, "Login/input__frame").text = account;
        EngineLoop.Click(UI_Login.Instance.transform.Find("Login/button__login").gameObject);
        return server;
    }

    /// <summary>The login reply for a player with a role: it enters the town.</summary>
    public static Msg.SC_Login PlayerLogin()
    {
        return new Msg.SC_Login
        {
            info = new Msg.PlayerInfo { playerId = 7, playerName = "Aki", heroId = 11008, camp = 1, lv = 3 },
            selfInfo = new Msg.SelfInfo { serverId = "S9", fightAuto = true, guildId = -1, cityId = 1, chatToken = "t", chatIp = "127.0.0.1:1" },
            serverTime = 1700000000,
        };
    }

    /// <summary>
    /// Logs in, answers with the login reply and stands for the town scene's art, then returns the
    /// server once TownStage is entered and UI_Main is open.
    /// </summary>
    public static TestServer EnterTown(Msg.SC_Login login = null)
    {
        TestServer server = LogIn();
        Assert.Equal(MsgCode.CS_LOGIN, server.Receive().Code);
        server.Send(MsgCode.SC_LOGIN, login ?? PlayerLogin());
        server.Receive(MsgCode.CS_SCENE_LOADED);
        server.Send(MsgCode.SC_SCENE_LOADED, null);
        Assert.True(EngineLoop.RunUntil(() => MainGame.Instance.CurrentStage is TownStage && MainGame.Instance.CurrentStage.IsStageLoaded
            && Logic_Main.Ui_main != null && Logic_Main.Ui_main.isActiveAndEnabled, 10));
        // The town's requests for the bag and the system state are not answered here.
        server.Drain();
        return server;
    }

    /// <summary>
    /// Stands for a town scene's art: the objects of it that TownStage and Logic_Main find
    /// ("Scenes", its "SceneMain" and that one's main camera). The engine's load adds them.
    /// </summary>
    static void TownScene(Scene scene, LoadSceneMode mode)
    {
        if (!(MainGame.Instance.CurrentStage is TownStage)) return;
        var scenes = new GameObject("Scenes");
        var main = new GameObject("SceneMain");
        main.SetParent(scenes);
        var camera = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
        camera.SetParent(main);
    }

    /// <summary>
    /// Stands for a piece of art (a model, a scene): the object at the path under root (a blank
    /// placeholder or scene object), made with the components given where it is missing.
    /// </summary>
    public static GameObject Art(GameObject root, string path, params Type[] components)
    {
        Transform node = root.transform;
        foreach (string name in path.Split('/'))
        {
            Transform child = node.Find(name);
            if (child == null)
            {
                child = new GameObject(name).transform;
                child.SetParent(node, false);
            }
            node = child;
        }
        foreach (Type type in components)
            if (node.gameObject.GetComponent(type) == null) node.gameObject.AddComponent(type);
        return node.gameObject;
    }

    /// <summary>The text of the message box on screen, or null when none is shown.</summary>
    public static string Message()
    {
        GameObject box = GameObject.Find("UI_MessageBox");
        return box == null ? null : box.transform.Find("text__message").GetComponent<Text>().text;
    }

    /// <summary>The text of the tip dialog (UI_ErrorDialog) on screen, or null when none is shown.</summary>
    public static string Tip()
    {
        GameObject tip = GameObject.Find("UI_ErrorDialog");
        return tip == null ? null : tip.transform.Find("text__message").GetComponent<Text>().text;
    }

    /// <summary>The component once it shows: a screen, or a popup that is not one of UIManager's.</summary>
    public static T Opened<T>() where T : Component
    {
        Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectOfType<T>() is T shown && shown.gameObject.activeInHierarchy, 5), typeof(T).Name + " did not open");
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    /// <summary>The player's tap on the screen's child at the path.</summary>
    public static void Tap(Component screen, string path)
    {
        Transform child = screen.transform.Find(path);
        Assert.True(child != null, path + " not found under " + screen.name);
        EngineLoop.Click(child.gameObject);
    }

    /// <summary>An item as the server sends it.</summary>
    public static Msg.ItemInfo Item(int serverId, int itemDataId, int count)
    {
        return new Msg.ItemInfo { itemId = serverId, itemDataId = itemDataId, itemNum = count };
    }

    /// <summary>The component of a screen's child at the path.</summary>
    public static T Find<T>(Component screen, string path)
    {
        Transform child = screen.transform.Find(path);
        Assert.True(child != null, path + " not found under " + screen.name);
        return child.GetComponent<T>();
    }

    static void Serialize(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}

/// <summary>A class of rule tests: each test starts on a fresh launch with the TestServer connected.</summary>
public abstract class LaunchedTests : IDisposable
{
    private protected readonly TestServer server;

    protected LaunchedTests()
    {
        TestGame.Launch();
        server = new TestServer();
    }

    public void Dispose() { server.Dispose(); }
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

    /// <summary>
    /// The next packet the client sends other than the idle heartbeat, running frames meanwhile.
    /// A connection the client closed gives way to its next one.
    /// </summary>
    public Packet Receive()
    {
        Task<Packet> read = Task.Run(() =>
        {
            if (socket == null) Accept();
            Packet pack = null;
            do
            {
                byte[] head = ReceiveBytes(4);
                if (head == null)
                {
                    socket.Dispose();
                    Accept();
                    continue;
                }
                byte[] data = ReceiveBytes(BinaryPrimitives.ReadInt32BigEndian(head));
                pack = new Packet(BinaryPrimitives.ReadInt16BigEndian(data), data[2..]);
            } while (pack == null || pack.Code == MsgCode.C_IDLE);
            return pack;
        });
        Assert.True(EngineLoop.RunUntil(() => read.IsCompleted, 5));
        return read.Result;
    }

    /// <summary>The next packet of the code, passing over the others.</summary>
    public Packet Receive(short code)
    {
        Packet pack;
        while ((pack = Receive()).Code != code) { }
        return pack;
    }

    /// <summary>Runs frames for a moment, then drops what the client has sent and not been read.</summary>
    public void Drain()
    {
        EngineLoop.RunSeconds(0.3f);
        while (socket.Available > 0) Receive();
    }

    /// <summary>The bytes, or null when the client closed the connection.</summary>
    byte[] ReceiveBytes(int count)
    {
        var data = new byte[count];
        for (int read = 0; read < count;)
        {
            int got = socket.Receive(data, read, count - read, SocketFlags.None);
            if (got == 0) return null;
            read += got;
        }
        return data;
    }
}
