using System;
using DataBaseSpace;
using UnityEngine;
using Xunit;

/// <summary>
/// Town and tasks. The town scene is art (no "Scenes" object), so
/// TownStage stops after entering; these tests check what the server's messages leave below it.
/// </summary>
public class TownTests : IDisposable
{
    readonly TestServer server;

    public TownTests()
    {
        TestGame.Launch();
        server = new TestServer();
    }

    public void Dispose() { server.Dispose(); }

    /// <summary>Logs in as a level-3 human (camp 0) in scene 1 ("Town"), part 1, with the given quests.</summary>
    void Login(params Msg.QuestInfo[] mainQuests)
    {
        var login = new Msg.SC_Login
        {
            info = new Msg.PlayerInfo { playerId = 7, playerName = "Aki", heroId = 1, camp = 0, lv = 3 },
            selfInfo = new Msg.SelfInfo { serverId = "S1", chatIp = "127.0.0.1:1", cityId = 1, partId = 1, guildId = -1001 },
        };
        login.selfInfo.mainQuest.AddRange(mainQuests);
        server.Send(MsgCode.SC_LOGIN, login);
        Assert.True(EngineLoop.RunUntil(() => MainGame.Instance.CurrentStage is TownStage, 5));
    }

    static MainTaskData Tasks { get { return ClientDateBase.Instance().MainTaskData; } }

    [Fact]
    public void CapitalsFollowTheCampAndATaskNpcInTheSameSceneNeedsNoTransfer()
    {
        Login();
        var transfer = ClientSystem.Instance.GetSystem<System_MapTransfer>();
        Assert.True(transfer.IsPlayerInSelfCity());
        Assert.False(System_MapTransfer.IsPlayerNotInNpcScence(1001));

        // The opponent's capital of a human player is the orc one (transfer 2).
        transfer.TransferMainCity_DoSomething(false, () => { });
        Packet request = server.Receive();
        Assert.Equal(MsgCode.CS_SCENE_TRANSFER, request.Code);
        Assert.Equal(2, request.ReadProtobuf<Msg.CS_Scene_Transfer>().transferId);
        Assert.Equal(UI_Enum.ScenceTransferStateEnum.TransferScence, ClientDateBase.Instance().ScenceTransferStateScenceEnum);
    }

    [Fact]
    public void QuestPushesMoveTheMainQuestAndTheTaskRedDot()
    {
        Login(new Msg.QuestInfo { questId = 1, value = 0, completeValue = 1 });
        var promote = ClientSystem.Instance.GetSystem<System_Promote>();
        Assert.Equal(1, Tasks.MainDateTaskInfo.ID);
        Assert.Equal(TaskInfo.TaskscheduleEnum.NotAccept, Tasks.MainDateTaskInfo.Taskschedule_Enum);

        server.Send(MsgCode.S_QUEST_COMPLETE, new Msg.S_QuestComplete { questId = 1 });
        Assert.True(EngineLoop.RunUntil(() => Tasks.MainDateTaskInfo.Taskschedule_Enum == TaskInfo.TaskscheduleEnum.HaveDone, 5));
        Assert.True(promote.JudgeMainGroupCanPromote());

        var award = new Msg.SC_QuestAward { questId = 1, roleExp = 5, roleLv = 4 };
        award.newQuest.Add(new Msg.QuestInfo { questId = 2, value = 0, completeValue = 2 });
        server.Send(MsgCode.SC_QUEST_AWARD, award);
        Assert.True(EngineLoop.RunUntil(() => Tasks.MainDateTaskInfo.ID == 2, 5));
        Assert.Equal(4, ClientDateBase.Instance().PlayerInfoData.Lv);
        Assert.False(promote.JudgeMainGroupCanPromote());
    }

    [Fact]
    public void AchievementProgressAndLivenessBoxesFollowTheirPushes()
    {
        Login();
        var trigger = new Msg.S_TriggerQuest();
        trigger.newQuest.Add(new Msg.QuestInfo { questId = 3, value = 1, completeValue = 5 });
        server.Send(MsgCode.S_QUEST_TRIGGER_QUEST, trigger);
        // Task 3 is an achievement (TaskType 3) of the hero tab.
        Assert.True(EngineLoop.RunUntil(() => Tasks.GetAchievementTaskInfo(UI_Enum_Task_Achievement_task_Enum.Hero).Count == 1, 5));
        Assert.Empty(Tasks.GuideTaskData.GuideDateList);

        server.Send(MsgCode.S_QUEST_COMPLETE_PROGRESS, new Msg.CS_QuestClientProgress { questId = 3, progress = 4 });
        Assert.True(EngineLoop.RunUntil(() => Tasks.GetAchievementTaskInfo(UI_Enum_Task_Achievement_task_Enum.Hero)[0].CurrentValue == 4, 5));
        server.Send(MsgCode.S_QUEST_COMPLETE, new Msg.S_QuestComplete { questId = 3 });
        Assert.True(EngineLoop.RunUntil(() => Tasks.JudgeAchievemenTask__HeroPanel__CanPromote(), 5));
        // The last quest of its chain (NextID -1) stays in the list, claimed.
        server.Send(MsgCode.SC_QUEST_AWARD, new Msg.SC_QuestAward { questId = 3, roleLv = 3 });
        Assert.True(EngineLoop.RunUntil(() => !Tasks.JudgeAchievemenTask__HeroPanel__CanPromote(), 5));
        Assert.Equal(TaskInfo.TaskscheduleEnum.HaveRecieved, Tasks.GetAchievementTaskInfo(UI_Enum_Task_Achievement_task_Enum.Hero)[0].Taskschedule_Enum);

        // Box 1 needs 20 liveness; once claimed it no longer lights the daily tab.
        server.Send(MsgCode.SC_LIVENESS_INFO, new Msg.SC_LivenessInfo { liveness = 20 });
        Assert.True(EngineLoop.RunUntil(() => Tasks.JudgeDailyTaskCanPromote(), 5));
        server.Send(MsgCode.SC_QUEST_LIVENESS_AWARD, new Msg.SC_QuestLivenessAward { awardId = 1 });
        Assert.True(EngineLoop.RunUntil(() => !Tasks.JudgeDailyTaskCanPromote(), 5));
    }
}
