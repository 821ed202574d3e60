/*
 * Drives the social screens end to end: each test logs in, enters the town against its own
 * TestServer, taps paths on UI_Main and the screens that open, and checks the requests the server
 * receives and what the screens show after the server's replies. Most steps follow one rhythm:
 * tap, Receive the expected request code, Send a reply, then wait with EngineLoop.RunUntil for the
 * UI to change. The chat tests start a second TestServer and write its port into the login reply
 * so the client connects to it as the chat server. Click and Screen run engine frames after each
 * action so handlers and layout settle before the next assertion.
 */
using System.Linq;
using DataBaseSpace;
using Msg;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Army, friends, player team, mail and chat, played from UI_Main's buttons through
/// their screens against the TestServer (and the chat server that the login reply names).
/// </summary>
public class SocialScreenTests
{
    /// <summary>
    /// The create path: the first legion info request is answered with SC_LEGION_NOT_ADD, which
    /// leads to the join screen. After the create request, the client asks for legion info again,
    /// and that reply opens UI_Army_Main and hides the join screen.
    /// </summary>
    [Fact]
    public void ArmyIsCreatedFromTheJoinScreenAndItsScreenShowsMembersAndSendsDonationAndHelp()
    {
        SC_Login login = TestGame.PlayerLogin();
        // Currency reaches the client through the login reply, so the 5000 silver is added before
        // EnterTown; the silver donation later in this test runs with this balance.
        login.selfInfo.currency.Add(new IntMap { key = (int)CurrencyEnum.Sliver, value = 5000 });
        using TestServer server = TestGame.EnterTown(login);

        // The army button makes the client ask for its legion info first; the reply with no body
        // is what routes to the join screen.
        Click(Logic_Main.Ui_main, "FunctionButton/ButtonMask1/FunctionButton/Button__bang/button__bang");
        server.Receive(MsgCode.CS_LEGION_INFO);
        server.Send(MsgCode.SC_LEGION_NOT_ADD, null);
        // Screen waits half a second after the screen opens, so the join screen's own setup has
        // run before its buttons are tapped.
        UI_JoinArmy join = Screen<UI_JoinArmy>();
        // The join list: an army of level 3 shows its members against that level's room (ArmyLevel.csv).
        Click(join, "button_join_army");
        // The join list button sends CS_LEGION_LIST; the reply holds one legion of level 3 with 12
        // members, which the row shows against its room.
        server.Receive(MsgCode.CS_LEGION_LIST);
        server.Send(MsgCode.SC_LEGION_LIST, new SC_LegionList { info = { new LegionInfo { legionId = 5, name = "Bears", roleName = "Bo", lv = 3, camp = 1, memberNum = 12 } } });
        Assert.True(EngineLoop.RunUntil(() => join.GetComponentsInChildren<UI_JoinArmy_Join_Item>().FirstOrDefault() is UI_JoinArmy_Join_Item row
            && TestGame.Find<Text>(row, "text__army_membernum").text == "12/30", 5));
        // The list panel is closed before the create button is tapped.
        Click(join, "UI_Army_JoinArmy/button__close");
        Click(join, "button_creat_army");
        // The create panel is a child of the join screen, so the wait checks for it under join's
        // transform.
        Assert.True(EngineLoop.RunUntil(() => join.transform.Find("UI_Army_CreatArmy") != null, 5));
        TestGame.Find<InputField>(join, "UI_Army_CreatArmy/input__army_name").text = "Wolves";
        Click(join, "UI_Army_CreatArmy/button__confirm");
        // The create request carries the name typed into the create panel's input.
        Assert.Equal("Wolves", server.Receive(MsgCode.CS_LEGION_CREATE).ReadProtobuf<CS_LegionCreate>().name);

        // An empty create reply is enough: the client follows it with a fresh CS_LEGION_INFO, and
        // the reply to that (its id field is spelled leginId) opens the army screen.
        server.Send(MsgCode.SC_LEGION_CREATE, new SC_LegionCreate());
        server.Receive(MsgCode.CS_LEGION_INFO);
        server.Send(MsgCode.SC_LEGION_INFO, new SC_LegionInfo { leginId = 12, name = "Wolves", roleName = "Aki", memberNum = 2, lv = 1, position = 1 });
        UI_Army_Main army = Screen<UI_Army_Main>();
        // Once the army screen opens, the join screen is no longer active and enabled.
        Assert.False(join.isActiveAndEnabled);
        Assert.Equal("Wolves", TestGame.Find<Text>(army, "Title/text__title").text);

        // The member tab sends CS_LEGION_MEMBER_INFO; nothing is shown until the reply arrives.
        Click(army, "Toggle_group/toggle__armyMember");
        server.Receive(MsgCode.CS_LEGION_MEMBER_INFO);
        var members = new SC_LegionMemberInfo();
        members.info.Add(new LegionMemberInfo { roleId = 7, name = "Aki", position = 1, lv = 3 });
        members.info.Add(new LegionMemberInfo { roleId = 21, name = "Ann", position = 1, lv = 9 });
        server.Send(MsgCode.SC_LEGION_MEMBER_INFO, members);
        Transform rows = army.transform.Find("MemberList/MemberList/ScrollRect_MemberList/Grid_MemberList");
        // The wait lasts until both member rows exist before their names are read.
        Assert.True(EngineLoop.RunUntil(() => rows.childCount == 2, 5));
        // The names are read in hierarchy order, and they match the order of the reply's entries.
        Assert.Equal(new[] { "Aki", "Ann" }, rows.GetComponentsInChildren<UI_Army_Main_Member_RoleController>().Select(r => TestGame.Find<Text>(r, "Grid_RoleInfo/Role_Name/text__role_name").text));

        Click(army, "Toggle_group/toggle__armyInfo");
        // Donate opens a panel inside the army screen; its silver section's button sends type 2.
        // SocialTests ties type 2 to DonateTimes__Sliver.
        Click(army, "ButtonGroup/button__donate");
        Click(army, "UI_Army_ArmyDonate/SilverDonate/button__donate");
        Assert.Equal(2, server.Receive(MsgCode.CS_LEGION_DONATE).ReadProtobuf<CS_LegionDonate>().type);

        // The donate panel is closed before help is opened, so the next taps reach the help panel.
        Click(army, "UI_Army_ArmyDonate/button__close");
        Click(army, "ButtonGroup/button__help");
        // ArmyHelp.csv row 1 asks for item 10001, of the first tab's type.
        Click(army.transform.Find("UI_Army_ArmyHelp/ScrollRect_ItemList").GetChild(0).GetComponent<UI_Behaviour>(), "button__help");
        // Confirming in the Exchange panel sends a CS_LEGION_HELP with event id 1 and count 1 for
        // the chosen help row.
        Click(army, "Exchange/ButtonGroup/button__confirm");
        CS_LegionEvent help = server.Receive(MsgCode.CS_LEGION_HELP).ReadProtobuf<CS_LegionEvent>();
        Assert.Equal(1, help.dataEventId);
        Assert.Equal(1, help.dataEventNum);

        // A building at its top level (ArmyBuilding.csv level 2) shows its output, its slots' time and no upgrade.
        Click(army, "Toggle_group/toggle__armyBuilding");
        // The building tab asks for building info; the reply puts building 1 at level 2.
        server.Receive(MsgCode.CS_LEGION_BUILDING_INFO);
        server.Send(MsgCode.SC_LEGION_BUILDING_INFO, new SC_LegionBuildingInfo { info = { new LegionBuildingInfo { buildingId = 1, buildingLv = 2 } } });
        // Three frames let the building view refresh from the reply before the building's button
        // is tapped.
        EngineLoop.RunFrames(3);
        // The gem button on OrcCity opens the building's function screen.
        Click(army, "ArmyBuilding/OrcCity/button__gem");
        UI_Army_Building_Function building = Screen<UI_Army_Building_Function>();
        Assert.Equal("Highest level reached", TestGame.Find<Text>(building, "BuildingInfo/text__upgrade_condition").text);
        Assert.Equal("Output now: Gems (Lv.2)", TestGame.Find<Text>(building, "BuildingInfo/text__produce_current").text);
        // Slot 1 of the building's position grid shows its time as hours, minutes and seconds.
        Assert.Equal("Time: 00:30:00", TestGame.Find<Text>(building, "Grid_Position/1/text__time").text);
    }

    /// <summary>
    /// The reply lists Ann (offline) before Bob (online), yet the friend tab shows Bob first. Apply
    /// and black-room entries appear only under their own tabs.
    /// </summary>
    [Fact]
    public void FriendListShowsSplitByTabAndASearchSendsTheTypedName()
    {
        using TestServer server = TestGame.EnterTown();

        Click(Logic_Main.Ui_main, "FunctionButton/ButtonMask1/FunctionButton/Button__Friend/button__Friend");
        server.Receive(MsgCode.CS_FIREND_LIST);
        var list = new SC_FriendInfo();
        list.info.Add(new FriendInfo { roleId = 31, name = "Ann", type = FriendData.Friend, online = false });
        list.info.Add(new FriendInfo { roleId = 32, name = "Bob", type = FriendData.Friend, online = true });
        list.info.Add(new FriendInfo { roleId = 33, name = "Cid", type = FriendData.Apply });
        list.info.Add(new FriendInfo { roleId = 34, name = "Dan", type = FriendData.BlackRoom });
        server.Send(MsgCode.SC_FRIEND_LIST, list);
        UI_Friend friend = Screen<UI_Friend>();
        Assert.Equal(new[] { "Bob", "Ann" }, Rows(friend));
        Click(friend, "toggle_group/toggle__blacklist");
        Assert.Equal(new[] { "Dan" }, Rows(friend));
        Click(friend, "toggle_group/toggle__applylist");
        Assert.Equal(new[] { "Cid" }, Rows(friend));

        // The add tab asks for suggestions while it has none.
        Click(friend, "toggle_group/toggle__addfriend");
        // Opening the add tab sends CS_RANDOM_FRIEND; the test leaves it unanswered.
        server.Receive(MsgCode.CS_RANDOM_FRIEND);
        TestGame.Find<InputField>(friend, "AddFriend/input__search_name").text = "Eve";
        // The search sends the typed text in the request's find field.
        Click(friend, "AddFriend/button__search");
        Assert.Equal("Eve", server.Receive(MsgCode.CS_FRIEND_FIND).ReadProtobuf<CS_FriendFind>().find);
        var found = new SC_FriendFind();
        found.info.Add(new FriendInfo { roleId = 35, name = "Eve" });
        server.Send(MsgCode.SC_FRIEND_FIND, found);
        // The search reply fills the add tab's rows with the one found player.
        Assert.True(EngineLoop.RunUntil(() => Rows(friend).SequenceEqual(new[] { "Eve" }), 5));
    }

    [Fact]
    public void PlayerTeamIsAppliedToAndCreatedFromItsScreenAndTheTeamReplyShowsItsMembers()
    {
        using TestServer server = TestGame.EnterTown();

        Click(Logic_Main.Ui_main, "SystemButton/Grid_system/Button__group/button__group");
        UI_PlayerTeam team = Screen<UI_PlayerTeam>();
        // The other-team tab asks for a team list of some type.
        Click(team, "Tab/tab__otherteam");
        // The reply echoes the type the client asked for, so it lands in the list the screen
        // reads; SocialTests shows GetTeamList keyed by type.
        var teams = new SC_TeamList { type = server.Receive(MsgCode.CS_TEAM_LIST).ReadProtobuf<CS_TeamList>().type };
        teams.info.Add(SocialTests.Team(3, 1, 41));
        teams.info.Add(SocialTests.Team(4, 2, 42));
        server.Send(MsgCode.SC_TEAM_LIST, teams);
        Transform grid = team.transform.Find("OtherTeam/TeamList/Grid");
        // The grid holds one more child than there are teams: team rows start at index 1, so child
        // 1 is team 3 (captain 41) and child 2 is team 4.
        Assert.True(EngineLoop.RunUntil(() => grid.childCount == 3, 5));
        Transform row = grid.GetChild(1);
        Assert.Equal("p41", row.Find("text__name").GetComponent<Text>().text);
        // The second team's target is the secret field's second area, whose level limit it shows.
        Assert.Equal("> Lv.10", grid.GetChild(2).Find("text__limit").GetComponent<Text>().text);
        // The apply button on team 3's row sends that team's id.
        EngineLoop.Click(row.Find("d_button__apply").gameObject);
        Assert.Equal(3, server.Receive(MsgCode.CS_TEAM_APPLY).ReadProtobuf<CS_TeamApply>().teamId);

        Click(team, "Tab/tab__myteam");
        // The create button on the my-team tab sends CS_CREATETEAM_REQ.
        Click(team, "MyTeam/button__create");
        // TeamFight.csv's first target is instance 1.
        Assert.Equal(1, server.Receive(MsgCode.CS_CREATETEAM_REQ).ReadProtobuf<CS_CreateTeam>().type);
        // The server answers with the new team 5: captain 7 and member 41, both with the "p" + id
        // names that Team gives them.
        server.Send(MsgCode.S_TEAM_INFO, new S_TeamInfo { type = 0, info = { SocialTests.Team(5, 1, 7, 41) } });
        // The create button hides once the team reply is handled.
        Assert.True(EngineLoop.RunUntil(() => !team.transform.Find("MyTeam/button__create").gameObject.activeSelf, 5));
        // Three member slots are shown; with two members the third slot's name is empty.
        Assert.Equal(new[] { "p7", "p41", "" }, new[] { 1, 2, 3 }.Select(i => TestGame.Find<Text>(team, "MyTeam/Members/" + i + "/text__name").text));
        // The main screen's team strip shows them too.
        Assert.Equal("p41", TestGame.Find<Text>(Logic_Main.Ui_main, "PlayerTeam/container/Members/2/text__name").text);
    }

    // A team reply with no team, while the player is in none, leaves the screen offering to create one.
    [Fact]
    public void PlayerTeamScreenOutOfATeamTakesATeamReplyWithNoTeam()
    {
        using TestServer server = TestGame.EnterTown();
        // The team screen opens while the player is in no team.
        Click(Logic_Main.Ui_main, "SystemButton/Grid_system/Button__group/button__group");
        UI_PlayerTeam team = Screen<UI_PlayerTeam>();
        // The target text is read before the reply so it can be compared after it.
        string target = TestGame.Find<Text>(team, "MyTeam/text__target").text;
        string errors = "";
        // Only exceptions are collected, and the handler is removed before the assertions, so it
        // cannot pick up logs from later tests.
        System.Action<string, string, LogType> onLog = (text, trace, type) => { if (type == LogType.Exception) errors += text; };
        Application.logMessageReceived += onLog;
        // A team reply of type 0 with no team entries.
        server.Send(MsgCode.S_TEAM_INFO, new S_TeamInfo { type = 0 });
        EngineLoop.RunSeconds(0.5f);
        Application.logMessageReceived -= onLog;
        Assert.Equal("", errors);
        // The create button still shows, and the target text is unchanged.
        Assert.True(team.transform.Find("MyTeam/button__create").gameObject.activeSelf);
        Assert.Equal(target, TestGame.Find<Text>(team, "MyTeam/text__target").text);
    }

    [Fact]
    public void MailboxShowsAndOpeningAndClaimingAMailSendTheirRequestsAndTheReplyMarksIt()
    {
        using TestServer server = TestGame.EnterTown();

        Click(Logic_Main.Ui_main, "SystemButton/Grid_system/Button__mail/button__mail");
        server.Receive(MsgCode.CS_MAIL_INFO);
        var box = new SC_MailInfo();
        // Mail 12 is newer than mail 11. The items field holds id:count pairs joined by '|'.
        box.mail.Add(new MailInfo { mailId = 12, mailType = 1, createTime = 1690000200, items = "3:1500|10001:2", title = "Gift", info = "For you" });
        box.mail.Add(new MailInfo { mailId = 11, mailType = 1, createTime = 1690000100, items = "-1", title = "Hello", info = "Hi" });
        server.Send(MsgCode.SC_MAIL_INFO, box);
        UI_Mail mail = Screen<UI_Mail>();
        Transform rows = mail.transform.Find("Mail/MailInfo/ScrollRect_MailList/MailList");
        // Rows are ordered by createTime, oldest first, so mail 11 (Hello) comes before mail 12
        // (Gift) though the reply sent them the other way round.
        Assert.Equal(new[] { "Hello", "Gift" }, rows.GetComponentsInChildren<UI_Mail_MailItem_Controller>().Select(r => TestGame.Find<Text>(r, "text__title").text));
        // The first row opens by itself.
        Assert.Equal(11, server.Receive(MsgCode.CS_MAIL_OPEN).ReadProtobuf<CS_MailState>().mailId);

        // Tapping the second row opens mail 12: an open request goes out and its body text is
        // shown.
        EngineLoop.Click(rows.GetChild(1).gameObject);
        Assert.Equal(12, server.Receive(MsgCode.CS_MAIL_OPEN).ReadProtobuf<CS_MailState>().mailId);
        Assert.Equal("For you", TestGame.Find<Text>(mail, "Mail/MailInfo/text__maildes").text);
        // The claim button sends CS_MAIL_GET for the mail that is open.
        Click(mail, "Mail/MailInfo/button__received");
        Assert.Equal(12, server.Receive(MsgCode.CS_MAIL_GET).ReadProtobuf<CS_MailState>().mailId);
        // The claim reply carries item 10001 ×2 and 1500 silver. Handling it marks the mail
        // received, turns off the button's enabled flag and adds the items to the bag.
        var claim = new SC_MailGetItem { mailId = 12 };
        claim.item.Add(new ItemInfo { itemDataId = 10001, itemId = 5, itemNum = 2 });
        claim.currency.Add(new IntMap { key = (int)CurrencyEnum.Sliver, value = 1500 });
        server.Send(MsgCode.SC_MAIL_GET, claim);
        Assert.True(EngineLoop.RunUntil(() => mail.transform.Find("Mail/MailInfo/image__received").gameObject.activeSelf, 5));
        // The button stays visible and only its Button component is disabled.
        Assert.False(TestGame.Find<Button>(mail, "Mail/MailInfo/button__received").enabled);
        Assert.Equal(2, ClientDateBase.Instance().BagData.CompareItemIDGetItemCount(10001));
        // The popup names the money by its row in the item table.
        UI_GetItems got = TestGame.Opened<UI_GetItems>();
        Assert.Equal(new[] { "Silver 1500", "Upgrade item 2" }, got.GetComponentsInChildren<UI_GetItems_ItemController>()
            .Select(i => TestGame.Find<Text>(i, "text__item_name").text + " " + TestGame.Find<Text>(i, "text__item_num").text));
    }

    /// <summary>
    /// The chat server is a second TestServer whose port is named in the login reply. The test
    /// sends a typed line, shows a line from another player, and sends a recorded voice message.
    /// </summary>
    [Fact]
    public void ChatLineReachesTheChatServerItsLinesShowInTheirChannelAndVoiceGoesOut()
    {
        using TestServer chat = new TestServer(false);
        using TestServer server = EnterTownWithChat(chat);

        // The chat screen opens from the main screen's chat strip.
        UI_Talking talking = OpenChat();
        // The chat input's text is set directly, then the send button is tapped.
        TestGame.Find<InputField>(talking, "Talking/input__army_name").text = "hello";
        Click(talking, "Talking/button__send");
        CS_ChatSend sent = chat.Receive(MsgCode.CS_CHAT_SEND_MESSAGE).ReadProtobuf<CS_ChatSend>();
        Assert.Equal((int)ChatRoomChannel.WORLD, sent.channelId);
        // The typed text goes out wrapped in a lab tag as its txt attribute, on the world channel.
        Assert.Equal("<lab txt=\"hello\"/>", sent.msg);

        // S_ChatMsg holds parallel lists, one entry per chat line at the same index; each of the
        // eight lists gets exactly one entry here.
        var line = new S_ChatMsg { channelId = (int)ChatRoomChannel.WORLD };
        line.roleId.Add(77); line.msg.Add("<lab txt=\"hi Aki\"/>"); line.heroId.Add(11008); line.isVoice.Add(false);
        line.nickName.Add("Ann"); line.vipLv.Add(1); line.time.Add(5); line.voiceLength.Add(0);
        chat.Send(MsgCode.S_CHAT_SEND_MESSAGE, line);
        Transform rows = talking.transform.Find("Talking/Talking/ScrollRect_Talking/Grid_Talking");
        Assert.True(EngineLoop.RunUntil(() => rows.childCount == 1, 5));
        Assert.Equal("Ann", rows.GetChild(0).Find("TalkingDes/text__role_name").GetComponent<Text>().text);
        // The message is built from several Text children, so the test searches all of them for
        // the text.
        Assert.Contains("hi Aki", rows.GetChild(0).Find("TalkingDes/text__send_des").GetComponentsInChildren<Text>().Select(t => t.text));

        GameObject voice = talking.transform.Find("Talking/button__voice").gameObject;
        // Press, three frames, then release makes a short recording; on release a voice message
        // goes to the chat server.
        EngineLoop.Press(voice);
        EngineLoop.RunFrames(3);
        EngineLoop.Release(voice);
        CS_ChatSend recorded = chat.Receive(MsgCode.CS_CHAT_SEND_MESSAGE).ReadProtobuf<CS_ChatSend>();
        Assert.True(recorded.isVoice);
        Assert.Equal((int)ChatRoomChannel.WORLD, recorded.channelId);
        Assert.StartsWith("file://", recorded.msg);
    }

    /// <summary>
    /// An empty line shows the Talking1011 language text as a tip. After that, the next chat send
    /// the chat server receives is the typed line.
    /// </summary>
    [Fact]
    public void AnEmptyChatLineShowsItsMessageAndSendsNothing()
    {
        using TestServer chat = new TestServer(false);
        using TestServer server = EnterTownWithChat(chat);

        UI_Talking talking = OpenChat();
        Click(talking, "Talking/button__send");
        Assert.Equal(ResMan.Instance.LoadCSV_Language("Talking1011"), TestGame.Tip());

        TestGame.Find<InputField>(talking, "Talking/input__army_name").text = "hello";
        Click(talking, "Talking/button__send");
        Assert.Equal("<lab txt=\"hello\"/>", chat.Receive(MsgCode.CS_CHAT_SEND_MESSAGE).ReadProtobuf<CS_ChatSend>().msg);
    }

    /// <summary>Enters the town with the login reply naming the chat server; the chat connection logs in with the token.</summary>
    static TestServer EnterTownWithChat(TestServer chat)
    {
        // chatIp is host:port; the loopback address and the chat server's port point the client at
        // the second TestServer.
        SC_Login login = TestGame.PlayerLogin();
        login.selfInfo.chatIp = "127.0.0.1:" + chat.Port;
        TestServer server = TestGame.EnterTown(login);
        // After entering town, the client logs in to the chat server with the login reply's
        // chatToken. Checking it here means the chat connection is up before the test sends
        // anything.
        Assert.Equal(login.selfInfo.chatToken, chat.Receive(MsgCode.CS_CHAT_SERVER_LOGION).ReadProtobuf<CS_ChatLogin>().token);
        return server;
    }

    static UI_Talking OpenChat()
    {
        // Tapping the main screen's chat scroll area opens UI_Talking.
        Click(Logic_Main.Ui_main, "Talking/TalkingInfo/ScrollRect_Talking");
        return Screen<UI_Talking>();
    }

    /// <summary>The screen once it is shown.</summary>
    static T Screen<T>() where T : Component
    {
        // Opened returns the screen; the half second after it lets the screen's start-up work
        // finish before the test taps or reads it.
        T screen = TestGame.Opened<T>();
        EngineLoop.RunSeconds(0.5f);
        return screen;
    }

    /// <summary>The player's tap on the screen's child at the path, then a few frames.</summary>
    static void Click(Component screen, string path)
    {
        // The three frames after the tap let its handler run, along with any send or panel change
        // it causes.
        TestGame.Tap(screen, path);
        EngineLoop.RunFrames(3);
    }

    static string[] Rows(UI_Friend friend)
    {
        // GetComponentsInChildren without includeInactive skips inactive objects, so only the rows
        // shown on the current tab are counted, in hierarchy order.
        return friend.GetComponentsInChildren<UI_Friend_ItemController>().Select(r => TestGame.Find<Text>(r, "text__name").text).ToArray();
    }
}
