using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using DataBaseSpace;
using Msg;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that story, battle, arena, ladder, trial and secret field rest on (their jobs are played
/// through the screens in StoryBattleScreenTests and ContestScreenTests): the server's messages and
/// what the handlers leave in the game's data, the battle object's own state included.
/// </summary>
public class BattleTests : LaunchedTests
{
    static ClientDateBase Data { get { return ClientDateBase.Instance(); } }

    [Fact]
    public void StarsCountEachNodesBestResultAndOpenTheNextChapter()
    {
        StoryData story = LoadStory();
        story.InitSeverData(StoryInfo(3, 0));
        story.InitSeverData(StoryInfo(3, 3));
        Assert.Equal(0, story.GetPerStoryNodeData(1, 2).StarNums);

        // Chapter 2 wants 5 stars in all; node 2 brings the fourth and fifth.
        story.UpdateFightData(1, 2);
        story.UpdateFightData(1, 1);
        story.UpdateDataAfterFightWin(2);
        Assert.Equal(2, story.GetPerStoryNodeData(1, 2).StarNums);
        Assert.Equal(4, story.GetPerStoryNodeData(1, 2).LeftTimes);
        Assert.Equal(5, story.TotalStarNums);
        Assert.Equal(2, story.CurrentMaxStory);
        Assert.True(story.GetPerStoryNodeData(2, 3).CanEnter);
        // The story screen reads the same keys: chapter 2 (5 stars) opens, chapter 3 (level 5) not.
        Assert.True(StoryScreenOpens(1));
        Assert.False(StoryScreenOpens(2));

        // A replay of node 1 for one star keeps its three, the totals and the open chapter.
        story.UpdateFightData(1, 1);
        story.UpdateDataAfterFightWin(1);
        Assert.Equal(3, story.GetPerStoryNodeData(1, 1).StarNums);
        Assert.Equal(5, story.TotalStarNums);
        Assert.Equal(5, story.GetPerStoryData(1).TotalStarNumsHavePassed);
        Assert.Equal(2, story.CurrentMaxStory);

        // A lost fight clears the fight in hand, so the next one is recorded.
        story.UpdateFightData(2, 3);
        story.UpdateDataAfterFightLose();
        story.UpdateFightData(2, 4);
        Assert.Equal(4, story.CurrentFightNodeId);

        // A chest's award opens it in the chapter the chest table names.
        Assert.False(story.GetPerStoryData(2).HasBoxOpenList[0].IsOpened);
        server.Send(MsgCode.SC_STORY_BOX_AWARD, new SC_DuplicateBoxAward { boxId = 2 });
        Assert.True(EngineLoop.RunUntil(() => story.GetPerStoryData(2).HasBoxOpenList[0].IsOpened, 5));
    }

    [Fact]
    public void CardsDrawnAfterAStoryWinCountAgainstItsStars()
    {
        StoryData story = LoadStory();
        story.InitSeverData(StoryInfo(3, 0));
        story.UpdateFightData(1, 2);
        story.UpdateDataAfterFightWin(2);
        Assert.Equal(2, story.CheckNormalCardTotalTimes());
        Assert.False(story.CheckVipCardCanReward());

        var card = new SC_DuplicateExtractAward { nodeId = 2, pos = 3, dropItem = new ItemInfo { itemDataId = 30001, itemId = 9, itemNum = 1 } };
        server.Send(MsgCode.SC_DUPLICATE_EXTRACT, card);
        Assert.True(EngineLoop.RunUntil(() => story.CheckNormalCardTotalTimes() == 1, 5));
        Assert.Equal(new[] { 3 }, story.GetPerStoryNodeData(1, 2).CardPosition);
        Assert.True(story.GetPerStoryNodeData(1, 2).IfCardAward);
    }

    [Fact]
    public void FightResultWaitsBehindEarlierPacketsUnlessItIsAnEscape()
    {
        Battlefield.PushInfo(new S_Fight_Enter { mode = FightMode.PVE, mapId = 1 });
        Battlefield battle = OpenBattle(LoaderManager.Instance.GetTable<FightMapCTable>().Get(1));
        // The HUD is art too: a blank one, never woken.
        var hud = new GameObject("UI_Battlefield1");
        hud.SetActive(false);
        battle.ui_battle = hud.AddComponent<UI_Battlefield>();

        // Ready starts the opening show; what arrives meanwhile waits in its order.
        server.Send(MsgCode.S_FIGHT_READY, new S_Fight_Ready());
        server.Send(MsgCode.S_FIGHT_MESSAGE, new S_Fight_Info { foId = 1 });
        server.Send(MsgCode.S_FIGHT_BALANCE, new S_Fight_Balance { roleId = 7, star = 2 });
        Assert.True(EngineLoop.RunUntil(() => battle.data_fight_balance != null, 5));
        Assert.Equal(2, battle.data_fight_balance.star);
        Assert.Equal(2, battle.chanPacket.Count);
        Assert.Equal(MsgCode.S_FIGHT_MESSAGE, battle.chanPacket.Read<Packet>().Code);

        // An escape drops what waits and ends the fight at once.
        server.Send(MsgCode.S_FIGHT_BALANCE, new S_Fight_Balance { escape = true });
        Assert.True(EngineLoop.RunUntil(() => battle.data_fight_balance.escape, 5));
        Assert.Equal(0, battle.chanPacket.Count);
    }

    [Fact]
    public void ArenaChallengesFollowTheVipLevelAndBoughtOnesSpendDiamonds()
    {
        server.Send(MsgCode.SC_ARENA_LOCAL_INFO, new SC_ArenaLocalInfo { arenaCount = 0 });
        // VIP level 0 allows one challenge a day; none used yet.
        Assert.True(EngineLoop.RunUntil(() => Data.ArenaData.ChallengeTimes == 1, 5));

        var paid = new SC_ArenaPayCount { arenaCount = 1 };
        paid.currency.Add(new IntMap { key = (int)CurrencyEnum.Diamond, value = 80 });
        server.Send(MsgCode.SC_ARENA_LOCAL_PAY_COUNT, paid);
        Assert.True(EngineLoop.RunUntil(() => Data.CurrencyData.GetCurrencyTypeValue((int)CurrencyEnum.Diamond) == 80, 5));
        Assert.Equal(0, Data.ArenaData.ChallengeTimes);
    }

    [Fact]
    public void OpenedLadderBoxPutsItsItemsInTheBag()
    {
        var boxes = new SC_ArenaBoxInfo();
        boxes.info.Add(new ArenaBoxInfo { boxId = 1, value = 3, completeValue = 10 });
        boxes.info.Add(new ArenaBoxInfo { boxId = 2, value = 0, completeValue = 20 });
        server.Send(MsgCode.SC_LADDER_BOX_LIST, boxes);
        Assert.True(EngineLoop.RunUntil(() => Data.LadderData.LadderBoxDateDic.Count == 2, 5));

        var opened = new SC_arenaBoxGet { info = new ArenaBoxInfo { boxId = 1, value = 10, completeValue = 10, time = 99 } };
        opened.item.Add(new ItemInfo { itemDataId = 30001, itemId = 1, itemNum = 2 });
        server.Send(MsgCode.SC_LADDER_BOX_AWARD, opened);
        Assert.True(EngineLoop.RunUntil(() => Data.LadderData.LadderBoxDateDic[1].Time == 99, 5));
        Assert.Equal(2, Data.BagData.CompareItemIDGetItemCount(30001));
    }

    [Fact]
    public void ClaimedTowerRewardGoesToTheBagAndTheCurrencies()
    {
        server.Send(MsgCode.SC_SHINTOWER_INFO, new SC_ShinTowerInfo { shinTowerCount = 4, award = true });
        Assert.True(EngineLoop.RunUntil(() => Data.TrialData.CanGetReward, 5));

        var award = new SC_ShinTowerAward();
        award.item.Add(new ItemInfo { itemDataId = 30001, itemId = 1, itemNum = 2 });
        award.currency.Add(new IntMap { key = (int)CurrencyEnum.Gold, value = 500 });
        server.Send(MsgCode.SC_SHINTOWER_AWARD, award);
        Assert.True(EngineLoop.RunUntil(() => !Data.TrialData.CanGetReward, 5));
        Assert.Equal(2, Data.BagData.CompareItemIDGetItemCount(30001));
        Assert.Equal(500, Data.CurrencyData.GetCurrencyTypeValue((int)CurrencyEnum.Gold));
    }

    [Fact]
    public void FinishedSecretEventLeavesTheListAndTheSceneHearsOfIt()
    {
        SceneSTable.Instance.eventList = new List<int> { 1, 5 };
        object removed = null;
        Action<object> listener = id => removed = id;
        SceneSTable.Instance.AddListener(SceneSTable.CustomEvent_RemoveEvent, listener);
        try
        {
            server.Send(MsgCode.SC_SECRET_HANDLE_EVENT, new S_SecretRemoveEvent { eventId = 1 });
            Assert.True(EngineLoop.RunUntil(() => removed != null, 5));
            Assert.Equal(1, removed);
            Assert.Equal(new[] { 5 }, SceneSTable.Instance.eventList);
        }
        finally
        {
            SceneSTable.Instance.RemoveListener(SceneSTable.CustomEvent_RemoveEvent, listener);
            SceneSTable.Instance.Clear();
        }
    }

    [Fact]
    public void SecretFormationsMergeLiveHeroesAndKeepOurHealth()
    {
        SceneSTable.Instance.SelfVO = new PlayerVO { playerId = 7 };
        SecretFieldSTable table = Data.SecretTable;
        var info = new S_SecretFormationInfo();
        info.info.Add(Formation(7, 0, Hero(101, 0, 300, 50), Hero(102, 1, -1, 40)));
        info.info.Add(Formation(8, 1, Hero(201, 3, 500, 60)));
        info.info.Add(Formation(-1, 2));
        server.Send(MsgCode.S_SECRET_FORMATION_INFO, info);
        Assert.True(EngineLoop.RunUntil(() => table.GetOurHeroCount() == 2, 5));
        Assert.Equal(101, table.GetOurHeroList()[0].id);
        Assert.Null(table.GetOurHeroList()[1]);
        Assert.Equal(201, table.GetOurHeroList()[3].id);
        Assert.Equal(0, table.GetMyTeamPos());
        Assert.Equal(110, table.GetOurFightValue());
        Assert.Equal(-1, table.GetMyHeroHp(102));
        Assert.Null(table.GetOurFormation()[2]);

        // The teammate's heroes fall: only that formation changes.
        var change = new S_SecretFormationChange { info = Formation(8, 1, Hero(201, 3, 0, 60)) };
        change.info.demise = true;
        server.Send(MsgCode.S_SECRET_FORMATION_CHANGE, change);
        Assert.True(EngineLoop.RunUntil(() => table.GetOurHeroCount() == 1, 5));
        Assert.True(table.GetOurFormation()[1].isAllHeroDead);
        Assert.Equal(101, table.GetOurHeroList()[0].id);

        // A fight point's monsters come from its map; the server's health wins over the table's.
        var point = new SC_SecretEventInfo { eventId = 1 };
        point.monsterHp.Add(new IntMap { key = 100001, value = 400 });
        server.Send(MsgCode.SC_SECRET_EVENT_INFO, point);
        Assert.True(EngineLoop.RunUntil(() => table.GetPointInfo(1) != null, 5));
        Assert.Equal(400, table.GetPointInfo(1).monsterList[0].hp);
        Assert.Equal(1000, table.GetPointInfo(1).monsterList[0].maxhp);
        Assert.Equal(100, table.GetPointInfo(1).monsterFightForce);
    }

    /// <summary>
    /// Chapters 1 and 2 of two fights each, chapter 2 opening at 5 stars, and chapter 3 opening at
    /// level 5 (Tables/Story*.csv), read as LaunchLoad reads the story tables, then built into the
    /// story data as the login does.
    /// </summary>
    static StoryData LoadStory()
    {
        LoaderManager.Instance.setConfigAB(WWW.LoadFromCacheOrDownload(Path.Combine(AppContext.BaseDirectory, "Tables"), 0).assetBundle);
        LoaderManager.Instance.LoadTable(typeof(StoryBoxCTable), "StoryBox");
        LoaderManager.Instance.LoadTable(typeof(StoryEventCTable), "StoryEvent");
        LoaderManager.Instance.LoadTable(typeof(SectioInfoCTable), "Story");
        Data.StoryData.TryInitCsvData();
        return Data.StoryData;
    }

    /// <summary>
    /// What the story screen's scroll callback asks before it draws a chapter (its art) as open.
    /// </summary>
    static bool StoryScreenOpens(int chapterIndex)
    {
        var screen = new GameObject("UI_Story");
        screen.SetActive(false);
        MethodInfo check = typeof(UI_Story).GetMethod("CheckCurrentStoryCanOpen", BindingFlags.Instance | BindingFlags.NonPublic);
        return (bool)check.Invoke(screen.AddComponent<UI_Story>(), new object[] { chapterIndex });
    }

    /// <summary>Chapter 1 with node 1 at three stars, its box taken and chest 1 open; node 2 at star2.</summary>
    static SC_DuplicateInfo StoryInfo(int stars, int star2)
    {
        var section = new SectionInfo { sectionId = 1, starNum = stars + star2 };
        section.box.Add(1);
        section.node.Add(new NodeInfo { nodeId = 1, star = 3, box = true, count = 4 });
        section.node.Add(new NodeInfo { nodeId = 2, star = star2, count = 5 });
        var info = new SC_DuplicateInfo { starNum = stars + star2 };
        info.info.Add(section);
        return info;
    }

    /// <summary>
    /// The battle scene is art (its placeholder has no children): these are the named points that
    /// Battlefield reads when it wakes. Its Start, which loads the HUD and the hero models, is held.
    /// </summary>
    static Battlefield OpenBattle(FightMapCVO map)
    {
        var scene = new GameObject("Battle");
        scene.SetActive(false);
        var paths = new List<string> { "Model", "CameraContainer", "BattleMap/BattleGridEffect" };
        for (int i = 1; i <= Battlefield.maxFightunit; i++)
        {
            foreach (string list in new[] { "SelfList/SelfGrid", "EnemyList/EnemyGrid", "SelfBeHitList/SelfBeHit", "EnemyBeHitList/EnemyBeHit" })
                paths.Add("BattleMap/BattleMapGrid/" + list + i);
        }
        foreach (string path in paths) TestGame.Art(scene, path);
        Battlefield battle = scene.AddComponent<Battlefield>();
        battle.enabled = false;
        battle.SetFightMapCVO(map);
        scene.SetActive(true);
        return battle;
    }

    static Msg.SecretFormationInfo Formation(int roleId, int pos, params Msg.SecretHeroInfo[] heroes)
    {
        var formation = new Msg.SecretFormationInfo { roleId = roleId, pos = pos };
        formation.heroInfo.AddRange(heroes);
        return formation;
    }

    static Msg.SecretHeroInfo Hero(int heroId, int pos, int hp, int capacity)
    {
        return new Msg.SecretHeroInfo { heroId = heroId, pos = pos, heroHp = hp, heroMaxHp = 1200, capacity = capacity };
    }
}
