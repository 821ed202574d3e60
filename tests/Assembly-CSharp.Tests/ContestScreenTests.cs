using System.Linq;
using Msg;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Arena, ladder, trial, secret field, battle hall and rankings, played from UI_Main
/// through their screens against the TestServer. A challenge that starts a battle stops at its
/// request: the battle is the battle job's.
/// </summary>
public class ContestScreenTests
{
    const string FunctionButtons = "FunctionButton/ButtonMask2/FunctionButton/";

    [Fact]
    public void ArenaShowsTheRankingAndTheOpponentsAndAChallengeAsksForTheFight()
    {
        using TestServer server = TestGame.EnterTown(Login());
        // In the hall, a jump to the gacha store, which this client has no screen for, opens
        // nothing and leaves the entry's jump working.
        OpenHallEntry(14, () => UIManager.Instance.JumpUi((int)UI_JumpConfig.UI_JumpTypeEnum.GachaStore));
        Assert.Equal(1, server.Receive(MsgCode.CS_RANK_INFO).ReadProtobuf<CS_RankInfo>().rankId);
        Assert.Equal(MsgCode.CS_ARENA_LOCAL_INFO, server.Receive().Code);
        Assert.Equal(MsgCode.CS_ARENA_LOCAL_BATTLE_LOG, server.Receive().Code);
        var ranks = new SC_RankInfo { rankId = Client_Define.Rank__ArenaID, ranking = 2, value = 900 };
        ranks.info.Add(new RankInfo { identityId = 8, identityName = "Ben", ranking = 1, value = 1200 });
        ranks.info.Add(new RankInfo { identityId = 7, identityName = "Aki", ranking = 2, value = 900 });
        server.Send(MsgCode.SC_RANK_INFO, ranks);
        server.Send(MsgCode.SC_ARENA_LOCAL_INFO, new SC_ArenaLocalInfo { arenaCount = 0 });
        UI_Arena arena = TestGame.Opened<UI_Arena>();
        Assert.Equal("2", TestGame.Find<Text>(arena, "Arena/RoleInfo/text__ownrank").text);
        Assert.Equal(new[] { "Ben", "Aki" }, arena.GetComponentsInChildren<UI_Arena_RoleItemController>().Select(r => TestGame.Find<Text>(r, "text__role_name").text));

        // The report shows the server's battle log; the rewards open on the places, the first
        // place held by the ranking's first.
        var log = new SC_ArenaBattleLog();
        log.info.Add(new ArenaBattleLogInfo { name = "Cid", score = 12, createTime = 1700000000 });
        log.info[0].heroId.Add(11008);
        log.info[0].quality.Add(1);
        server.Send(MsgCode.SC_ARENA_LOCAL_BATTLE_LOG, log);
        Assert.True(EngineLoop.RunUntil(() => ClientDateBase.Instance().ArenaData.ArenaBattleLogInfoList.Count == 1, 5));
        TestGame.Tap(arena, "Arena/button__report");
        Assert.Equal("Cid", TestGame.Find<Text>(arena.gameObject.GetComponentInChildren<UI_Arena_report_ItemController>(), "text__role_name").text);
        TestGame.Tap(arena, "Report/button__close");
        TestGame.Tap(arena, "Arena/button__reward");
        Assert.Equal("Ben", TestGame.Find<Text>(arena.gameObject.GetComponentInChildren<UI_Common_Reward_RankItem>(), "text__role_name").text);
        TestGame.Tap(arena, "Reward/button__close");

        EngineLoop.Click(arena.transform.Find("Arena/button__challenge").gameObject);
        Assert.Equal(MsgCode.CS_ARENA_LOCAL_OPPONENT_INFO, server.Receive().Code);
        var opponents = new SC_ArenaOpponent();
        foreach (var (id, name) in new[] { (21, "Cid"), (22, "Dan"), (23, "Eve") })
            opponents.info.Add(new RankInfo { identityId = id, identityName = name, ranking = id - 18, value = 800 });
        server.Send(MsgCode.SC_ARENA_LOCAL_OPPONENT_INFO, opponents);
        Assert.True(EngineLoop.RunUntil(() => arena.transform.Find("ChooseOpponent").gameObject.activeSelf, 5));
        var rows = arena.GetComponentsInChildren<UI_Arena_ChooseOpponent__RoleItemController>();
        Assert.Equal(new[] { "Cid", "Dan", "Eve" }, rows.Select(r => TestGame.Find<Text>(r, "text__role_name").text));

        // The rows take taps from their first frame on screen (Start).
        EngineLoop.RunFrame();
        EngineLoop.Click(rows[1].transform.Find("button__challenge").gameObject);
        Packet fight = server.Receive();
        Assert.Equal(MsgCode.CS_ARENA_LOCAL_OPPONENT_FIGHT, fight.Code);
        Assert.Equal(22, fight.ReadProtobuf<CS_EnterArenafight>().roleId);
    }

    [Fact]
    public void LadderShowsTheRecordAndItsMatchButtonAsksForAMatch()
    {
        // The ladder matches only in its hours (11-13, 17-19, 21-23): the server's clock says noon.
        SC_Login login = Login();
        login.serverTime = (long)(System.DateTime.Today.AddHours(12) - new System.DateTime(1970, 1, 1)).TotalSeconds;
        using TestServer server = TestGame.EnterTown(login);
        OpenHallEntry(11);
        Assert.Equal(MsgCode.CS_LADDER_INFO, server.Receive().Code);
        server.Send(MsgCode.SC_LADDER_INFO, new SC_ArenaInfo { arenaCount = 0, arenaIntegral = 1500, arenaWinCount = 4, arenaLoseCount = 2 });
        UI_Ladder ladder = TestGame.Opened<UI_Ladder>();
        Assert.Equal("Won 4, lost 2", TestGame.Find<Text>(ladder, "Main/text__record").text);
        // 1500 points are in the second tier (LadderMatch 1001-2000): its emblem shows.
        Assert.Equal("2", TestGame.Find<Image>(ladder, "Main/image__dan").overrideSprite.name);

        // The ranking shows the server's ladder list; the rewards open on the chests the server
        // lists, and a chest whose wins are complete sends its claim.
        UI_Ladder_Rank_RoleItem row = RankingRow<UI_Ladder_Rank_RoleItem>(server, ladder, "Main/button__ranking", Client_Define.Rank__LadderID, "Ben");
        Assert.Equal("Ben", TestGame.Find<Text>(row, "text__role_name").text);
        TestGame.Tap(ladder, "Rank/button__close");
        TestGame.Tap(ladder, "Main/button__reward");
        Assert.Equal(MsgCode.CS_LADDER_BOX_LIST, server.Receive().Code);
        var boxes = new SC_ArenaBoxInfo();
        boxes.info.Add(new ArenaBoxInfo { boxId = 4, value = 1, completeValue = 5 });
        boxes.info.Add(new ArenaBoxInfo { boxId = 5, value = 3, completeValue = 3 });
        server.Send(MsgCode.SC_LADDER_BOX_LIST, boxes);
        Assert.True(EngineLoop.RunUntil(() => ladder.transform.Find("Reward").gameObject.activeSelf, 5));
        TestGame.Tap(ladder, "Reward/Chest_reward/RewardList/Box1/button__chest");
        TestGame.Tap(ladder, "Reward/Chest_reward/RewardList/Box2/button__chest");
        CS_arenaBoxGet claim = server.Receive(MsgCode.CS_LADDER_BOX_AWARD).ReadProtobuf<CS_arenaBoxGet>();
        Assert.Equal((5, 0), (claim.boxId, claim.type));
        TestGame.Tap(ladder, "Reward/button__close");

        EngineLoop.Click(ladder.transform.Find("Main/button__matching").gameObject);
        Assert.True(ladder.transform.Find("UI_Matching_Loading").gameObject.activeSelf);
        // The request leaves after the matching screen's three seconds.
        EngineLoop.RunSeconds(3f);
        Assert.Equal(MsgCode.CS_LADDER_MATCHING, server.Receive().Code);
    }

    [Fact]
    public void LadderCountdownRunsOnPastTheEndOfItsHoursToTheNextOpening()
    {
        // The server's clock says a few seconds before the 11-13 hours end.
        SC_Login login = Login();
        login.serverTime = (long)(System.DateTime.Today.AddHours(13).AddSeconds(-6) - new System.DateTime(1970, 1, 1)).TotalSeconds;
        using TestServer server = TestGame.EnterTown(login);
        OpenHallEntry(11);
        server.Receive(MsgCode.CS_LADDER_INFO);
        server.Send(MsgCode.SC_LADDER_INFO, new SC_ArenaInfo { arenaCount = 0, arenaIntegral = 1500 });
        UI_Ladder ladder = TestGame.Opened<UI_Ladder>();
        Button matching = TestGame.Find<Button>(ladder, "Main/button__matching");
        Assert.True(matching.enabled);

        // At 13:00 the match button turns off and the countdown goes on to the 17:00 opening.
        Assert.True(EngineLoop.RunUntil(() => !matching.enabled, 10));
        EngineLoop.RunSeconds(1.5f, true);
        Assert.Matches(@"^Opens in 03:59:5\d$", TestGame.Find<Text>(ladder, "Main/text__open_time").text);
    }

    [Fact]
    public void TrialShowsTheFloorsFirstClearAndItsChallengeAsksForTheFight()
    {
        using TestServer server = TestGame.EnterTown(Login());
        // The tower scene is art: the test supplies its camera, which the trial screen places.
        TestGame.Art(LoaderManager.Instance.Load_MountScene("Scene_Tower"), "Main Camera", typeof(Camera));
        OpenHallEntry(13);
        Assert.Equal(MsgCode.CS_SHINTOWER_INFO, server.Receive().Code);
        server.Send(MsgCode.SC_SHINTOWER_INFO, new SC_ShinTowerInfo { shinTowerCount = 2, roleName = "Ben", capacity = 900 });
        UI_Trial trial = TestGame.Opened<UI_Trial>();
        Assert.Equal("Ben", TestGame.Find<Text>(trial, "Main/FirstPass/text__role_name").text);
        // Floor 2's monster is of level 2 (Trial row 2).
        Assert.Contains("Lv.2", TestGame.Find<Text>(trial, "Main/MonsterName/text__monster_info").text);

        // The ranking opens on the server's tower list; the rewards list the floors' (Trial.csv).
        UI_Trial_Rank_ItemController row = RankingRow<UI_Trial_Rank_ItemController>(server, trial, "Main/button__rank", Client_Define.Rank__TowerID, "Cid");
        Assert.Equal("Cid", TestGame.Find<Text>(row, "text__role_name").text);
        TestGame.Tap(trial, "Rank/button__close");
        TestGame.Tap(trial, "Main/button__reward");
        var floor = trial.gameObject.GetComponentInChildren<UI_Trial_Reward_ItemController>();
        Assert.Equal("100", TestGame.Find<Text>(floor, "Grid_Item/Item2/text__item_num").text);
        TestGame.Tap(trial, "Reward/button__close");

        EngineLoop.Click(trial.transform.Find("Main/button__challenge").gameObject);
        Assert.Equal(MsgCode.CS_SHINTOWER, server.Receive().Code);
    }

    [Fact]
    public void RankingsAskForTheChosenTabsListAndShowItsRows()
    {
        using TestServer server = TestGame.EnterTown(Login());
        EngineLoop.Click(Logic_Main.Ui_main.transform.Find("SystemButton/Grid_system/Button__rank/button__rank").gameObject);
        // The first tab (the arena's) is chosen as the screen opens.
        Assert.Equal(Client_Define.Rank__ArenaID, server.Receive(MsgCode.CS_RANK_INFO).ReadProtobuf<CS_RankInfo>().rankId);
        UI_Rank rank = TestGame.Opened<UI_Rank>();
        var tabs = rank.GetComponentsInChildren<UI_Rank_ToggleItemController>();
        Assert.Equal(2, tabs.Length);

        EngineLoop.Click(tabs[1].gameObject);
        Assert.Equal(Client_Define.Rank__PlayerLv, server.Receive().ReadProtobuf<CS_RankInfo>().rankId);
        var ranks = new SC_RankInfo { rankId = Client_Define.Rank__PlayerLv, ranking = 2, value = 3 };
        ranks.info.Add(new RankInfo { identityName = "Ben", ranking = 1, value = 9 });
        ranks.info.Add(new RankInfo { identityName = "Aki", ranking = 2, value = 3 });
        server.Send(MsgCode.SC_RANK_INFO, ranks);
        Assert.True(EngineLoop.RunUntil(() => TestGame.Find<Text>(rank, "OwnRank/text__rank_num").text == "2", 5));
        var rows = rank.GetComponentsInChildren<UI_Rank_PlayerInfo_ItemController>();
        Assert.Equal(new[] { "Ben", "Aki" }, rows.Select(r => TestGame.Find<Text>(r, "RankInfo/RoleName/text__role_name").text));
        Assert.Equal(new[] { "9", "3" }, rows.Select(r => TestGame.Find<Text>(r, "RankInfo/RankValue/text__rank_value").text));
    }

    [Fact]
    public void SecretFieldEntryLeadsToItsEventsAndAMonstersFightScreen()
    {
        using TestServer server = TestGame.EnterTown(Login());
        OpenHallEntry(18);
        var field = TestGame.Opened<UI_SecretField>();
        Assert.Contains("Tries left: ", TestGame.Find<Text>(field, "Des/text__count").text);
        Assert.Contains("1/1", TestGame.Find<Text>(field, "Des/text__count").text);

        // A team entry without a team is refused with a tip, and nothing is sent.
        EngineLoop.Click(field.transform.Find("button__team_fight").gameObject);
        Assert.Equal(ResMan.Instance.LoadCSV_Language("SecretFieldUI1014"), TestGame.Tip());

        EngineLoop.Click(field.transform.Find("button__single_fight").gameObject);
        Packet enter = server.Receive();
        Assert.Equal(MsgCode.CS_SECRET_ENTER, enter.Code);
        Assert.Equal(1, enter.ReadProtobuf<CS_SecretEnter>().secretId);

        // The event's monster is a model (art): the test supplies the bone its name label hangs on.
        GameObject model = Session.GetHeroBundle("Event1").LoadAsset<GameObject>("Event1");
        TestGame.Art(model, DummyHelper.GetDummyPath("Dummy0", 0));
        var entered = new S_SecretEnter { sceneId = 1, secretId = 1, secretUseCount = 1 };
        entered.@event.Add(1);
        server.Send(MsgCode.S_SECRET_ENTER, entered);
        server.Receive(MsgCode.CS_SCENE_LOADED);
        server.Send(MsgCode.SC_SCENE_LOADED, null);
        Assert.True(EngineLoop.RunUntil(() => MainGame.Instance.CurrentStage.IsStageLoaded && Logic_Main.Ui_main != null && Logic_Main.Ui_main.isActiveAndEnabled, 10));
        Transform events = Logic_Main.Ui_main.transform.Find("SecretField");
        Assert.True(events.gameObject.activeInHierarchy);
        Assert.Single(events.GetComponentsInChildren<HMUIGroup>());

        // The monster's name label opens its fight screen, which asks for the point's monsters.
        Assert.True(EngineLoop.RunUntil(() => Object.FindObjectOfType<Label_MonsterName>() != null, 5));
        EngineLoop.Click(Object.FindObjectOfType<Label_MonsterName>().transform.Find("button__opt1").gameObject);
        var fight = TestGame.Opened<UI_SecretFieldFight>();
        Packet ask = server.Receive(MsgCode.CS_SECRET_EVENT_INFO);
        Assert.Equal(1, ask.ReadProtobuf<CS_SecretEventInfo>().eventId);
        Assert.False(fight.transform.Find("Team2/Hero_1").gameObject.activeSelf);
        server.Send(MsgCode.SC_SECRET_EVENT_INFO, new SC_SecretEventInfo { eventId = 1 });
        Assert.True(EngineLoop.RunUntil(() => fight.transform.Find("Team2/Hero_1").gameObject.activeSelf, 5));
    }

    /// <summary>The login reply of a player whose team has the role's hero in its first place.</summary>
    static SC_Login Login()
    {
        SC_Login login = TestGame.PlayerLogin();
        var team = new FormationInfo { formationType = 1 };
        team.formation.Add(new IntMap { key = 0, value = 11008 });
        login.selfInfo.formationInfo.Add(team);
        return login;
    }

    /// <summary>
    /// The screen's ranking button asks for the list of the rank id; the server's reply, with the
    /// named player first, shows as a row of the screen's row type, which is returned.
    /// </summary>
    static T RankingRow<T>(TestServer server, Component screen, string button, int rankId, string name) where T : Component
    {
        TestGame.Tap(screen, button);
        Assert.Equal(rankId, server.Receive(MsgCode.CS_RANK_INFO).ReadProtobuf<CS_RankInfo>().rankId);
        var ranks = new SC_RankInfo { rankId = rankId, ranking = 2, value = 1 };
        ranks.info.Add(new RankInfo { identityId = 8, identityName = name, ranking = 1, value = 3 });
        server.Send(MsgCode.SC_RANK_INFO, ranks);
        T row = null;
        Assert.True(EngineLoop.RunUntil(() => (row = screen.gameObject.GetComponentInChildren<T>()) != null, 5));
        return row;
    }

    /// <summary>UI_Main's battle hall button, then the hall's entry that jumps to the screen.</summary>
    static void OpenHallEntry(int jumpUi, System.Action inHall = null)
    {
        EngineLoop.Click(Logic_Main.Ui_main.transform.Find(FunctionButtons + "Button__playgame/button__playgame").gameObject);
        UI_BattleHall hall = TestGame.Opened<UI_BattleHall>();
        // The hall shows an entry for each of its four contests, in the table's order, by name.
        var entries = hall.GetComponentsInChildren<UI_BattleHal_Widget>();
        Assert.Equal(new[] { "Arena", "Ladder", "Trial", "Secret field" }, entries.Select(e => TestGame.Find<Text>(e, "text__name").text));
        int index = LoaderManager.Instance.GetTable<BattleHallCTable>().GetAllData().OrderBy(e => e.SortId).ToList().FindIndex(e => e.JumpUi == jumpUi);
        inHall?.Invoke();
        EngineLoop.Click(entries[index].GetButton().gameObject);
    }
}
