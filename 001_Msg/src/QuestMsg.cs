using Msg;

/// <summary>
/// Quest pushes and replies, fed to the player's quest store (MainTaskData), which refreshes the
/// task screens through its task event and the red dots through System_Promote.
/// </summary>
public class QuestMsg : IMsgProcesser
{
    public MsgRegistInfo[] GetMsgCodes()
    {
        return new MsgRegistInfo[]
        {
            new MsgRegistInfo(MsgCode.SC_QUEST_AWARD, QuestAward),
            new MsgRegistInfo(MsgCode.S_QUEST_COMPLETE, QuestComplete),
            new MsgRegistInfo(MsgCode.S_QUEST_TRIGGER_QUEST, TriggerQuest),
            new MsgRegistInfo(MsgCode.S_QUEST_COMPLETE_PROGRESS, QuestProgress),
            new MsgRegistInfo(MsgCode.SC_QUEST_LIVENESS_AWARD, LivenessAward),
        };
    }

    /// <summary>
    /// The claimed quest leaves the lists, its follow-up comes in the same reply, and the main
    /// screen's task line is shown again.
    /// </summary>
    void QuestAward(Packet pack)
    {
        SC_QuestAward msg = pack.ReadProtobuf<SC_QuestAward>();
        ClientDateBase.Instance().PlayerInfoData.UpdatePlayerExp_Lv(msg);
        ClientDateBase.Instance().MainTaskData.GetTaskReward(msg);
        if (Logic_Main.Ui_main != null)
        {
            Logic_Main.Ui_main.CallBackAfterTaskReward();
        }
    }

    void QuestComplete(Packet pack)
    {
        ClientDateBase.Instance().MainTaskData.UpdateAfter__MissionComplete(pack.ReadProtobuf<S_QuestComplete>());
    }

    void TriggerQuest(Packet pack)
    {
        ClientDateBase.Instance().MainTaskData.TriggerNewTask(pack.ReadProtobuf<S_TriggerQuest>());
    }

    /// <summary>
    /// The pushed progress has the quest id and progress of the client's own progress report.
    /// </summary>
    void QuestProgress(Packet pack)
    {
        ClientDateBase.Instance().MainTaskData.UpdateTaskProgress(pack.ReadProtobuf<CS_QuestClientProgress>());
    }

    void LivenessAward(Packet pack)
    {
        ClientDateBase.Instance().MainTaskData.UpdateActiveNessAfterAward(pack.ReadProtobuf<SC_QuestLivenessAward>());
    }
}
