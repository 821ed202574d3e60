/*
 * Checks the account flows through a loopback test server: notice text looked up in the
 * announcement table, remote key-value storage replies matched by request id, and the SDK login
 * string that sets the user id and connects to the chosen server. Each test drives the engine loop
 * until the game reacts or a timeout passes.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Settings, notices, remote storage and customer support, and the rules of the SDK login: the
/// message handlers, data classes and controllers beneath the screens.
/// </summary>
public class AccountTests : LaunchedTests
{
    [Fact]
    public void NoticeTextIsTheAnnouncementRowOfItsTypeAndSort()
    {
        string folder = Path.Combine(AppContext.BaseDirectory, "Tables");
        LoaderManager.Instance.setConfigAB(WWW.LoadFromCacheOrDownload(folder, 0).assetBundle);
        LoaderManager.Instance.LoadTable(typeof(NoticeCTable), "Announcement");
        var notices = new Msg.S_NoticeInfo();
        notices.infos.Add(new Msg.NoticeInfo { type = 1, subType = 2, @params = "" });
        notices.infos.Add(new Msg.NoticeInfo { type = 2, subType = 1, @params = "" });
        ClientDateBase.Instance().PopNoticeData.EnqeueInfo(notices);

        // Notices come out in the order they were queued, each holding the table row for its type
        // and sort.
        Assert.Equal("Notice12", ClientDateBase.Instance().PopNoticeData.DeQeueInfo().Content);
        Assert.Equal("Notice21", ClientDateBase.Instance().PopNoticeData.DeQeueInfo().Content);
    }

    [Fact]
    public void RemoteStorageIgnoresStrayRepliesAndSendsNoPairsWithARepeatedKey()
    {
        // -1 is not a real state, so RunUntil can tell when a reply has been applied.
        Session.SpeedState = -1;
        ClientDateBase.Instance().RemoteStorageData.GetSpeedState();
        // The request id is what ties a reply to this request.
        int id = server.Receive().ReadProtobuf<Msg.CS_KV_Get>().id;

        // A reply with another id comes first; the test expects it to be ignored.
        server.Send(MsgCode.SC_KV_GET, KvReply(id + 1, "1"));
        server.Send(MsgCode.SC_KV_GET, KvReply(id, "0"));
        server.Send(MsgCode.SC_KV_GET, KvReply(id, "1"));
        Assert.True(EngineLoop.RunUntil(() => Session.SpeedState != -1, 5));
        // The extra half second lets the third reply arrive; the value staying 0 shows that only
        // the first matching reply counts.
        EngineLoop.RunSeconds(0.5f, true);
        Assert.Equal(0, Session.SpeedState);

        // This call repeats key "a"; the test expects nothing sent for it, so the only packet
        // received is from the next call.
        Session.SendRemoteSets("a", "1", "b", "2", "a", "3");
        Session.SendRemoteSets("a", "1", "b", "2");
        Packet set = server.Receive();
        Assert.Equal(MsgCode.CS_KV_SET, set.Code);
        Assert.Equal(new[] { "a", "b" }, set.ReadProtobuf<Msg.CS_KV_Set>().value.ConvertAll(kv => kv.key));
    }

    [Fact]
    public void SdkLoginConnectsToTheChosenServerAndSignsTheUserInToSupport()
    {
        using var chosen = new Listener();
        // The port toggle of the chosen server hands its address to the login screen.
        UI_Login.Instance.Ipdress = "127.0.0.1";
        UI_Login.Instance.Port = chosen.Port;
        // Three fields split by '%'; the first becomes the user id.
        PluginMan.Instance.onLogin("u42%1700000000%token");

        Assert.Equal("u42", Session.UID);
        Assert.True(chosen.Accepted());
        // The settings screen's FAQ page, whose button opens the support desk for that user.
        var faq = new GameObject("Faq");
        new GameObject("button__faq", typeof(Button)).SetParent(faq);
        faq.AddComponent<HelpShiftControl>();
        // One frame passes before the click, so the new component has had its first frame.
        EngineLoop.RunFrame();
        string log = "";
        // Collects logged text so the support sign-in can be checked for the user id.
        Action<string, string, LogType> onLog = (text, trace, type) => log += text;
        Application.logMessageReceived += onLog;
        faq.transform.Find("button__faq").GetComponent<UGUI_EventListener>().OnPointerClick(null);
        Application.logMessageReceived -= onLog;
        Assert.Contains("u42", log);
    }

    [Fact]
    public void IncompleteSdkLoginReplyIsDroppedAndLoginCanBeTriedAgain()
    {
        using var chosen = new Listener();
        UI_Login.Instance.Ipdress = "127.0.0.1";
        UI_Login.Instance.Port = chosen.Port;
        Session.UID = "unauth";

        // With only two fields the reply is dropped: the id stays as it was and nothing connects
        // within half a second.
        PluginMan.Instance.onLogin("u42%1700000000");
        Assert.Equal("unauth", Session.UID);
        Assert.False(chosen.Accepted(0.5f));

        PluginMan.Instance.onLogin("u43%1700000000%token");
        Assert.Equal("u43", Session.UID);
        Assert.True(chosen.Accepted());
    }

    static Msg.SC_KV_Get KvReply(int id, string speed)
    {
        var reply = new Msg.SC_KV_Get { id = id };
        reply.value.Add(new Msg.StringKV { key = "SpeedState", value = speed });
        return reply;
    }

    /// <summary>A loopback port that a connection of the game (chat, the chosen server) comes to.</summary>
    sealed class Listener : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, which Port reads back after Start.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

        public Listener() { listener.Start(); }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        /// <summary>
        /// Pending turns true once the game has connected; the engine loop runs meanwhile so that
        /// connection can happen.
        /// </summary>
        public bool Accepted(float seconds = 5) { return EngineLoop.RunUntil(() => listener.Pending(), seconds); }

        public void Dispose() { listener.Stop(); }
    }
}
