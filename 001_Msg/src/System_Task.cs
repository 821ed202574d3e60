/*
 * Turns a task's jump settings into client actions: opening a UI, walking to an NPC, walking to an
 * NPC and then opening a UI, or showing a tip for a required item. DoNext is the entry point and
 * picks one private path by JumpUIType. When the NPC is in another scene, the NPC paths first
 * transfer the player and put the walk and any follow-up into callbacks that run once the transfer
 * or the walk ends.
 */
using System;
using UnityEngine;
using UI_struct;
using Msg;



/// <summary>
/// Holds a task's jump type, target UI list, values and descriptions; the constructor takes
/// descriptions before values.
/// </summary>
public class TaskJumpHelperInfo
{
    int jumpUItype;
    MapList<int> jumpUI;
    MapList<int> jumpValue;
    MapList<string> jumpDes;
    

    public TaskJumpHelperInfo(int jumpUItype, MapList<int> jumpUi, MapList<string> jumpDes,  MapList<int> jumpValue )
    {
        this.jumpUItype = jumpUItype;
        this.jumpUI = jumpUi;
        this.jumpValue = jumpValue;
        this.jumpDes = jumpDes;
        
    }

    public int JumpUItype { get { return jumpUItype; } }

    public MapList<int> JumpUi { get { return jumpUI; } }

    public MapList<int> JumpValue { get { return jumpValue; } }

    public MapList<string> JumpDes { get { return jumpDes; } }


}

public class System_Task  :  ISystem
{
   

    
    public System_Task()
    {
    }

    void DebugDoTask(TaskInfo cacheTaskInfo)
    {
        C_ScenceNpcInfo npcInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_NpcInfo(cacheTaskInfo.NpcId);

    }


    public void DoNext(TaskInfo taskInfo)
    {
        // Clicks are re-enabled before the null check, so the main UI is unlocked even when the
        // task is missing.
        Logic_Main.Ui_main.SetUiCanClick(true);
        if (taskInfo == null)
        {
            Logger.LogError("【UI_Task_Manager】 TaskInfo Is Null");
            return;
        }
       
        
        // JumpUI[0] is the target UI id and the later elements become UI parameters. JumpUI [5, 7,
        // 9] gives {7, 9}, and a list of one or zero elements leaves the array null.
        object[] jumpUiParama = null;
        if (taskInfo.JumpUI.Count > 1)
        {
            jumpUiParama = new object[taskInfo.JumpUI.Count - 1];
            for (int i = 0; i < taskInfo.JumpUI.Count-1; i++)
            {
                jumpUiParama[i] = taskInfo.JumpUI[i+1];
            }
        }

        // Jump types other than the four handled below do nothing beyond re-enabling clicks.
        if (taskInfo.JumpUIType == Client_Define.JumpUIType_UI)
        { 
            DoTask_UI(taskInfo, jumpUiParama);
        }
        else if (taskInfo.JumpUIType == Client_Define.JumpUIType_NPC)
        {
            DoTask_Npc(taskInfo);
        }
        else if (taskInfo.JumpUIType == Client_Define.JumpUIType_NPC_DirectPupUI)
        {
            DoTask_NpcThenOpenUI(taskInfo, jumpUiParama);  //任务跳转协议 > 1 表示 先去npc 再打开UI
        }
        else if (taskInfo.JumpUIType == Client_Define.JumpUIType_GetCoin)
        {
            Int32 itemCount = taskInfo.ConditionValue[0]; //第一个参数（索引 0）填写物品数量
            Int32 itemID = taskInfo.ConditionValue[1];    //第二个参数（索引 1）填写物品ID
            // Item ids below 40 take this branch. The Coin2 condition shows a coin tip, and any
            // other condition looks the item up by type with the upgrade level from
            // ConditionValue[2], so that slot must exist. Larger ids are looked up directly.
            if (itemID < 40) {
                    if (taskInfo.TaskCondition == (Int32)TaskCondition.Coin2)
                    {
                        CoinCVO _price = SingletonGeneric<ResMan>.Instance.LoadCSV_coinInFo(itemID);
                        UI_TipsManager.ShowTips(_price);
                    }
                    else {
                        Int32 upLevel = taskInfo.ConditionValue[2];
                        C_ItemInfo itemInfo = SingletonGeneric<ResMan>.Instance.LoadCSv_ItemInfoByType(itemID, upLevel);
                        itemInfo.Count = itemCount;
                        UI_TipsManager.ShowTips(itemInfo);
                    }
            }
            else {
                C_ItemInfo itemInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(itemID);
                itemInfo.Count = itemCount;
                UI_TipsManager.ShowTips(itemInfo);
            }
        }

    }

    private void DoTask_UI(TaskInfo taskInfo, object[] jumpUiParama)
    {
        // Each condition picks a finger-guide state that is fed ConditionValue[1], and the first
        // match wins. Condition 2018 with task type 1 on the task UI therefore reaches the TaskBox
        // branch, not TaskNode.
        if ((taskInfo.TaskCondition == 2010 && taskInfo.TaskType == 3) ||
            (taskInfo.TaskType == 1 && taskInfo.JumpUI[0] == (int)UIInfo.UI_Task && taskInfo.TaskCondition != 2018))
        {
            ClientDateBase.Instance().StoryData.FingerGuideController.UpdateStoryFingerState(DataBaseSpace.StoryFingerStateEnum.TaskNode, taskInfo.ConditionValue[1]);  // 任务历程中的， 任务主页中的 进度的前往 一定是针对pve的关卡用的引导
        }
        else if (taskInfo.TaskCondition == 2021)
        {
            ClientDateBase.Instance().StoryData.FingerGuideController.UpdateStoryFingerState(DataBaseSpace.StoryFingerStateEnum.TaskStory, taskInfo.ConditionValue[1]);  // 任务历程中的， 任务主页中的 进度的前往 一定是针对pve的关卡用的引导
        }
        else if (taskInfo.TaskCondition == 2018)
        {
            ClientDateBase.Instance().StoryData.FingerGuideController.UpdateStoryFingerState(DataBaseSpace.StoryFingerStateEnum.TaskBox, taskInfo.ConditionValue[1]);  // 任务历程中的， 任务主页中的 进度的前往 一定是针对pve的关卡用的引导
        }
        else if (taskInfo.TaskCondition == 2001)
        {
            // Condition 2001 opens hero recruitment for the hero id in ConditionValue[1], and the
            // check below makes it skip the generic UI jump.
            int heroId = taskInfo.ConditionValue[1];
            UI_HeroRecruit.OpenHeroRecruit(heroId);
        }

        if (taskInfo.TaskCondition != 2001)
            UIManager.Instance.JumpUi(taskInfo.JumpUI[0], jumpUiParama);
    }

    private void DoTask_Npc(TaskInfo taskInfo)
    {
        // The main camera and the main UI state are restored only when the main UI object exists.
        if (Logic_Main.Ui_main)
        {
            ClientSystem.Instance.GetSystem<System_UIScence>().EnableScenceMainCamera();
            Logic_Main.Ui_main.SetUIMainState(true);
        }

        
        DebugDoTask(taskInfo); // debug type
        
        if (System_MapTransfer.IsPlayerNotInNpcScence(taskInfo.NpcId))
        {
            DoTask__NPC_NeedScenceTransfer(taskInfo);
        }
        else
        {
            DoTask__NPC_RightNow(taskInfo);
        }
    }

    private void DoTask_NpcThenOpenUI(TaskInfo taskInfo, object[] jumpUiParama)
    {
        
        // Walking and opening the UI wait in this callback so they run after a scene transfer when
        // one is needed. The second Goto argument is 6 plus the NPC id, so NPC 12 gives 18.
        Action findNpcCallback = () =>
        {
            Tool_Npc.Goto(taskInfo.NpcId, 6L + taskInfo.NpcId, () =>
            {
                DoTask_UI(taskInfo, jumpUiParama);
            });
        };
        if (System_MapTransfer.IsPlayerNotInNpcScence(taskInfo.NpcId))
        {
            int scencetransferId = SingletonGeneric<ResMan>.Instance.LoadCSV_NpcInfo(taskInfo.NpcId).TransferId;
            ClientSystem.Instance.GetSystem<System_MapTransfer>().TransferThenDoSomeThing(scencetransferId, findNpcCallback);
        }
        else
        {
            findNpcCallback.Invoke();
        }
    }


    private void DoTask__NPC_RightNow(TaskInfo taskInfo)
    {
        Action findNpcCallback = null;

        // Only a BOSSPK task whose jump UI is scene loading gets a completion callback, which
        // sends CS_PushQuestComplete for this task id as message 2646. Otherwise null is passed
        // on.
        if (taskInfo.JumpUI[0] == (int)UIInfo.UI_ScenceLoading && taskInfo.TaskCondition == (int)TaskCondition.BOSSPK)
        {
            findNpcCallback = ()=> {

                
                Int32 msgID = 2646;
                CS_PushQuestComplete updata = new CS_PushQuestComplete();
                updata.questId = taskInfo.ID;
                Session.Send((short)msgID, updata);
            };
        }
        
        UIManager.Instance.CloseUi<UI_Task_Guide>();
        UIManager.Instance.CloseUi<UI_Task_Main>();
        Tool_Npc.GotoAndDoTask(taskInfo.NpcId, 6L + taskInfo.NpcId, findNpcCallback);
    }

    private void DoTask__NPC_NeedScenceTransfer(TaskInfo taskInfo)
    {
        
        int scencetransferId = SingletonGeneric<ResMan>.Instance.LoadCSV_NpcInfo(taskInfo.NpcId).TransferId; //场景id 为传送门ID
        int npcid = taskInfo.NpcId;
        Action gotoNpcCallback = null;
        Action findNpcCallback = null;
       
        // Unlike the same-scene path, this sets up the completion message for every BOSSPK task,
        // whatever JumpUI holds.
        if (taskInfo.TaskCondition == (int)TaskCondition.BOSSPK)
        {
            findNpcCallback = ()=>{
                

                Int32 msgID = 2646;
                CS_PushQuestComplete updata = new CS_PushQuestComplete();
                updata.questId = taskInfo.ID;
                Session.Send((short)msgID, updata);
            };
        }

        // Runs after the transfer. This path passes the NPC id plus 3 where the other paths add 6,
        // so NPC 12 gives 15.
        gotoNpcCallback = () => {
            Tool_Npc.GotoAndDoTask(npcid, npcid + 3L, findNpcCallback);
        };
        ClientSystem.Instance.GetSystem<System_MapTransfer>().TransferThenDoSomeThing(scencetransferId, gotoNpcCallback);
    }

    

    /// <summary>
    /// The system holds no state, so there is nothing to reset.
    /// </summary>
    public void ResetSystem()
    {
        
    }
}
