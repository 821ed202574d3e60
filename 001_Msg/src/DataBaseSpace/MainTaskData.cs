/*
 * Keeps the client copy of each quest category: main and branch quests, achievements split into
 * hero, equip and fight tabs, guide quests held by GuideTaskData, and daily liveness points with
 * their claimed boxes. InitMainTaskINfo rebuilds the lists from the login message. Later server
 * messages add triggered quests, mark quests done, apply rewards and set progress. Each quest
 * entry is loaded from the task table by ID and then takes server state. After a completion or a
 * reward, the tab number goes out through taskevent and the promote system re-evaluates this
 * object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UI_Interface;
using UnityEngine.UI;
using DG.Tweening;
using UI_Enum;
using System.Linq;
using Table;
namespace DataBaseSpace
{
    public class MainTaskData : IUiSystemPromoteObserver
    {
        #region 引导任务
        /// <summary>
        /// Guide quests live inside this object. Every method here that adds, clears or updates
        /// guide quests goes through its GuideDateList.
        /// </summary>
        GuideTaskData guideTaskData;
        UiPromoteTypeEnum IUiSystemPromoteObserver.GetType()
        {
            return UiPromoteTypeEnum.UI_Task;
        }
        /// <summary>
        /// Short-circuits in the listed order. Guide quests are not part of this check because
        /// GuideTaskData answers its own promote query.
        /// </summary>
        bool IUiSystemPromoteObserver.JudgeCanPromote()
        {
            return JudgeAchievemenTaskCanPromote() || JudgeDailyTaskCanPromote() || JudgeMainTaskCanPromote();         
        }
        #endregion
        /// <summary>
        /// Null until the first UpdateActivenessInfo call loads the daily table.
        /// </summary>
        List<DailyTaskInfo> perDayDateList;//每日任務
        /// <summary>
        /// IDs of liveness reward boxes already claimed, searched by HavelivenessBoxRecieved.
        /// </summary>
        List<int> activenessAward = new List<int>();
        /// <summary>
        /// Each key is a daily task ID and each value its progress, as received in the last
        /// liveness message.
        /// </summary>
        List<Msg.IntMap> activenessList = new List<Msg.IntMap>();
        int activeness;
        /// <summary>
        /// The single current main quest, or null when none is held or after its reward is taken.
        /// </summary>
        TaskInfo mainDateTaskInfo;
        List<TaskInfo> branchDataList = new List<TaskInfo>();
        /// <summary>
        /// Every achievement quest. The three tab lists below are rebuilt from it by
        /// FliterAchieveMentDate.
        /// </summary>
        List<TaskInfo> achievementDateList = new List<TaskInfo>();
        List<TaskInfo> achievement__Hero__DateList = new List<TaskInfo>();
        List<TaskInfo> achievement__Equip__DateList = new List<TaskInfo>();
        List<TaskInfo> achievement__Fight__DateList = new List<TaskInfo>();
        /// <summary>
        /// Invoked with a UI_Enum_Task_Tab value cast to int, so listeners can refresh the matching
        /// tab.
        /// </summary>
        public NewTaskEvent taskevent = new NewTaskEvent();
        /// <summary>
        /// Award item lists waiting to be taken one at a time through TryGetMainTaskAward.
        /// </summary>
        private Queue<List<C_ItemInfo>> MainTaskAwardQueue = new Queue<List<C_ItemInfo>>();
        public MainTaskData()
        {
            guideTaskData = new GuideTaskData();
        }
        /// <summary>
        /// Set true at the end of InitMainTaskINfo.
        /// </summary>
        private bool IsInIt
        {
            get;
            set;
        }
        
        public GuideTaskData GuideTaskData
        {
            get
            {
                return guideTaskData;
            }
        }
        /// <summary>
        ///  过滤可领取任务排序
        /// </summary>
        List<TaskInfo> FliterTaskInfo(List<TaskInfo> taskinfo)
        {
            // Sorts without removing anything: by schedule state in enum order, then by TaskNum.
            // It returns a new list, so callers must store the result.
            List<TaskInfo> filterTask = taskinfo.OrderBy(info => info.Taskschedule_Enum).ThenBy(info => info.TaskNum).ToList();
            return filterTask;
        }
        #region 每日任务
        public List<DailyTaskInfo> PerDayDateList
        {
            get
            {
                return perDayDateList;
            }
        }
        public int Activeness
        {
            get
            {
                return activeness;
            }
        }
        /// <summary>
        /// Login setup reads only the points and claimed boxes. Per-task progress arrives later
        /// through UpdateActivenessInfo.
        /// </summary>
        public void InitActivenessInfo(Msg.SC_SystemState data)
        {
            this.activeness = data.liveness;
            this.activenessAward = data.livenessAward;
        }
        public void UpdateActivenessInfo(Msg.SC_LivenessInfo data)
        {
            this.activeness = data.liveness;
            this.activenessAward = data.livenessAward;
            this.activenessList = data.livenessList;
            // The daily table is loaded once and reused, so progress set on its entries carries
            // over between calls.
            if (perDayDateList == null || (perDayDateList!=null&&perDayDateList.Count <= 0))
            {
                perDayDateList = SingletonGeneric<ResMan>.Instance.LoadCSV_TaskGetAllPerDayData();
            }
            for (int i = 0; i < activenessList.Count; i++)
            {
                // When the table holds duplicate IDs, only the last matching entry is updated.
                // Keys with no matching entry are skipped.
                DailyTaskInfo info =perDayDateList.LastOrDefault(data1 => data1.Id == activenessList[i].key);
                if (info != null)
                {
                    info.UpateProgress(activenessList[i].value);
                }
            }
        }
        /// <summary>
        /// Records the claimed box locally and asks listeners to refresh the daily tab, without
        /// waiting for a fresh liveness message.
        /// </summary>
        public void UpdateActiveNessAfterAward(Msg.SC_QuestLivenessAward data)
        {
            this.activenessAward.Add(data.awardId);
            TaskUpdateEventInVoke((int)UI_Enum_Task_Tab.DailyTask);
        }

        /// <summary>
        /// Linear scan of the claimed box IDs. For example, with claimed [1, 3], id 3 gives true
        /// and id 2 gives false.
        /// </summary>
        public bool HavelivenessBoxRecieved(int id)
        {
            for (int i = 0; i < activenessAward.Count; i++)
            {
                if (activenessAward[i] == id)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Clears points, claimed boxes and progress pairs, but leaves the loaded daily entries and
        /// their progress as they are.
        /// </summary>
        public void ResetLiveness()
        {
            activeness = 0;
            activenessAward.Clear();
            activenessList.Clear();
        }
        #endregion
        #region 普通任务
        public TaskInfo MainDateTaskInfo
        {
            get
            {
                return mainDateTaskInfo;
            }
        }
        public TaskInfo GetGuildTaskInfo()
        {
            return mainDateTaskInfo;
        }
        public List<TaskInfo> BranchDataList
        {
            get
            {
                // Each read re-sorts and stores the sorted copy, so the order reflects the latest
                // schedule states.
                branchDataList = FliterTaskInfo(branchDataList);
                return branchDataList;
            }
        }
        #endregion
        #region 成就任务
        /// <summary>
        /// Returns the live tab list, or null for any tab value other than hero, equip or fight. A
        /// later rebuild replaces these lists, so a returned reference does not follow newer data.
        /// </summary>
        public List<TaskInfo> GetAchievementTaskInfo(UI_Enum_Task_Achievement_task_Enum _enum)
        {
            switch (_enum)
            {
                case UI_Enum_Task_Achievement_task_Enum.Hero:
                    return achievement__Hero__DateList;
                case UI_Enum_Task_Achievement_task_Enum.Equip:
                    return achievement__Equip__DateList;
                case UI_Enum_Task_Achievement_task_Enum.Fight:
                    return achievement__Fight__DateList;
            }
            return null;
        }
        void FliterAchieveMentDate()
        {
            // Clears and refills the tab lists in place before sorting. An achievement whose
            // AchieveTab matches no tab appears in none of them.
            achievement__Equip__DateList.Clear();
            achievement__Hero__DateList.Clear();
            achievement__Fight__DateList.Clear();
            for (int i = 0; i < achievementDateList.Count; i++)
            {
                if (achievementDateList[i].AchieveTab == (int)UI_Enum_Task_Achievement_task_Enum.Hero)
                {
                    achievement__Hero__DateList.Add(achievementDateList[i]);
                }
                else if (achievementDateList[i].AchieveTab == (int)UI_Enum_Task_Achievement_task_Enum.Equip)
                {
                    achievement__Equip__DateList.Add(achievementDateList[i]);
                }
                else if (achievementDateList[i].AchieveTab == (int)UI_Enum_Task_Achievement_task_Enum.Fight)
                {
                    achievement__Fight__DateList.Add(achievementDateList[i]);
                }
            }
            // Sorting yields new lists, so the fields now point at objects other than the ones
            // just filled.
            achievement__Hero__DateList = FliterTaskInfo(achievement__Hero__DateList);
            achievement__Equip__DateList = FliterTaskInfo(achievement__Equip__DateList);
            achievement__Fight__DateList = FliterTaskInfo(achievement__Fight__DateList);
        }
        #endregion
        /// <summary>
        /// 添加新的任务
        /// </summary>
        void AddNewTaskInfo(List<Msg.QuestInfo> severDataList)
        {
            // Turns true once an achievement is added, so the tab lists are rebuilt only when
            // needed.
            bool _bol = false;
            for (int i = 0; i < severDataList.Count; i++)
            {
                // IDs missing from the task table are skipped without notice.
                TaskInfo info = SingletonGeneric<ResMan>.Instance.LoadCSV_TaskInfoByID(severDataList[i].questId);
                if (info == null)
                {
                    continue;
                }
                // Copies the quest's server state onto the table entry before it is placed in a
                // list.
                info.UpdateInfo(severDataList[i]);               
                // Quests whose TaskType matches none of the three cases are not stored anywhere.
                switch (info.TaskType)
                {
                    case (int)UI_Enum_Task_Tab.MainTask://主线任务
                         // A main-tab quest replaces the current main quest or joins the branch
                         // list. Any other GuildTask value is dropped.
                         if(info.GuildTask == (int)UI_Enum_TaskGuildTask_Enum.MainTask)
                         {
                             mainDateTaskInfo = info;
                         }
                        else if (info.GuildTask == (int)UI_Enum_TaskGuildTask_Enum.BranchTask)
                        {
                            branchDataList.Add(info);
                        }
                        break;
                  case (int)UI_Enum_Task_Tab.Achievement:
                        achievementDateList.Add(info);
                        _bol = true;
                        break;
                  case(int)UI_Enum_Task_Tab.GuideTask:
                        // Adding through the property sorts first, so the new quest sits at the
                        // end of the freshly sorted list until the next read.
                        guideTaskData.GuideDateList.Add(info);
                        break;


                }
            }

            #region 成就任务
            if (_bol)
            {
                FliterAchieveMentDate();
            }
            #endregion
        }
        /// <summary>
        /// Claimed quests are known only by ID, so each one is loaded from the table and marked
        /// HaveRecieved. IDs not in the table are skipped.
        /// </summary>
        void AddHaveCompletedTask(List<int> haveCompletedList,List<TaskInfo> taskList)
        {
            for (int i = 0; i < haveCompletedList.Count; i++)
            {
                TaskInfo info = SingletonGeneric<ResMan>.Instance.LoadCSV_TaskInfoByID(haveCompletedList[i]);
                if (info != null)
                {
                    info.Taskschedule_Enum = TaskInfo.TaskscheduleEnum.HaveRecieved;
                    taskList.Add(info);
                }
            }
        }
        /// <summary>
        /// Runs the callback on the first entry whose ID matches, then stops. No match or a null
        /// callback does nothing.
        /// </summary>
        void OperateTaskAfterCompare(List<TaskInfo> taskinfoList,int haveCompletedId,System.Action<TaskInfo> callback)
        {
            if (callback == null)
            {
                return;
            }
            for (int i = 0; i < taskinfoList.Count; i++)
            {
                if (taskinfoList[i].ID == haveCompletedId)
                {
                    callback(taskinfoList[i]);
                    break;
                }
            }
        }
        /// <summary>
        /// 调用任务刷新方法
        /// </summary>
        /// <param name="taskType"></param>
        void TaskUpdateEventInVoke(int taskType)
        {
            taskevent.Invoke(taskType);
        }
        /// <summary>
        /// 登录时刷新任务数据
        /// </summary>
        public void InitMainTaskINfo(Msg.SC_Login data)
        {
            #region 清除之前的任务
            // Clearing first makes a repeated login rebuild the lists instead of appending
            // duplicates.
            mainDateTaskInfo = null;
            branchDataList.Clear();
            achievementDateList.Clear();
            guideTaskData.GuideDateList.Clear();
            #endregion
            // Claimed quests go in first, then the open ones. The achievement tab lists are
            // rebuilt after all quests are added.
            AddHaveCompletedTask(data.selfInfo.completeAchievementQuest, achievementDateList);
            AddHaveCompletedTask(data.selfInfo.completeGuildeQuest, guideTaskData.GuideDateList);
            AddNewTaskInfo(data.selfInfo.mainQuest);
            AddNewTaskInfo(data.selfInfo.achievementQuest);
            AddNewTaskInfo(data.selfInfo.guildeQuest);
            FliterAchieveMentDate();
            IsInIt = true;  
        }
        /// <summary>
        /// 完成任务
        /// </summary>
        /// <param name="data"></param>
        public void UpdateAfter__MissionComplete(Msg.S_QuestComplete data)
        {
            // The table entry is used only to learn the quest's type. The instance held in the
            // lists is the one marked done.
            TaskInfo doneTask = SingletonGeneric<ResMan>.Instance.LoadCSV_TaskInfoByID(data.questId);
            if (doneTask == null)
            {
                return;
            }
            switch (doneTask.TaskType)
            {
                case (int)UI_Enum_Task_Tab.MainTask:
                    if (doneTask.GuildTask == (int)UI_Enum_TaskGuildTask_Enum.MainTask)
                    {
                        // The ID check keeps a completion for some other main quest from marking
                        // the current one.
                        if (mainDateTaskInfo != null && mainDateTaskInfo.ID == data.questId)
                        {
                            mainDateTaskInfo.HaveDone();
                        }
                    }
                    else if (doneTask.GuildTask == (int)UI_Enum_TaskGuildTask_Enum.BranchTask)
                    {
                        OperateTaskAfterCompare(branchDataList, data.questId, info => info.HaveDone());
                    }
                    break;
                case (int)UI_Enum_Task_Tab.Achievement:
                    OperateTaskAfterCompare(achievementDateList, data.questId, info => info.HaveDone());//成就
                    // Rebuilding the tab lists re-sorts them, so the completed achievement moves
                    // according to its new state.
                    FliterAchieveMentDate();
                    break;
                case (int)UI_Enum_Task_Tab.GuideTask:
                    OperateTaskAfterCompare(guideTaskData.GuideDateList, data.questId, info => info.HaveDone());//引导
                    break;
            }
            // Listeners refresh before the promote system re-evaluates this object. Both happen
            // even when no held quest matched.
            TaskUpdateEventInVoke(doneTask.TaskType);
            ClientSystem.Instance.GetSystem<System_Promote>().Update(this);
        }
        /// <summary>
        /// 触发新任务
        /// </summary>
        /// <param name="data"></param>
        public void TriggerNewTask(Msg.S_TriggerQuest data)
        {
            // Only adds the quests. No tab refresh or promote update is sent here.
            AddNewTaskInfo(data.newQuest);
        }

        public void GetTaskReward(Msg.SC_QuestAward data)
        {
            // An ID missing from the table still lets the follow-up quests in data.newQuest be
            // added before returning, but then no event is sent.
            TaskInfo doneTask = SingletonGeneric<ResMan>.Instance.LoadCSV_TaskInfoByID(data.questId);
            if (doneTask == null)
            {
                AddNewTaskInfo(data.newQuest);
                return;
            }
            switch (doneTask.TaskType)
            {
                case (int)UI_Enum_Task_Tab.MainTask:
                    if (doneTask.GuildTask == (int)UI_Enum_TaskGuildTask_Enum.MainTask)
                    {
                        if (mainDateTaskInfo != null)
                        {
                            if (mainDateTaskInfo.ID == data.questId)
                            {
                                // Clearing happens before AddNewTaskInfo below, so a follow-up
                                // main quest in data.newQuest becomes the new current one instead
                                // of being wiped.
                                mainDateTaskInfo = null;
                            }
                        }
                    }
                    else if (doneTask.GuildTask == (int)UI_Enum_TaskGuildTask_Enum.BranchTask)
                    {
                        // Removes branch entries whose ID equals the rewarded quest.
                        for (int i = 0; i < branchDataList.Count; i++)
                        {
                            if (branchDataList[i].ID == data.questId)
                            {
                                branchDataList.RemoveAt(i);
                            }
                        }
                    }
                    break;
                case (int)UI_Enum_Task_Tab.Achievement:
                    // Achievements and guide quests either leave their list or stay as claimed, as
                    // decided by OperateAfterGetReward.
                    OperateTaskAfterCompare(achievementDateList, data.questId, info => OperateAfterGetReward(info, achievementDateList));
                    FliterAchieveMentDate();
                    break;
                case (int)UI_Enum_Task_Tab.GuideTask:
                    OperateTaskAfterCompare(guideTaskData.GuideDateList, data.questId, info => OperateAfterGetReward(info, guideTaskData.GuideDateList));
                    break;
            }
            AddNewTaskInfo(data.newQuest);
            TaskUpdateEventInVoke(doneTask.TaskType);
            ClientSystem.Instance.GetSystem<System_Promote>().Update(this);
        }
        void OperateAfterGetReward(TaskInfo info, List<TaskInfo> dataList)
        {
            // When the first NextID entry is anything other than -1, the entry is removed.
            // Otherwise it stays and is marked received. NextID must hold at least one element.
            if (info.NextID[0] != -1)
            {
                dataList.Remove(info);
            }
            else
            {
                info.HaveRecieved();
            }
        }
        /// <summary>
        /// 更新任务进度
        /// </summary>
        /// <param name="data"></param>
        public void UpdateTaskProgress(Msg.CS_QuestClientProgress data)
        {
            // Checks main, branch, achievement and guide quests in that order and updates only the
            // first ID match. An unknown ID changes nothing, and no event or promote update is
            // raised.
            if (mainDateTaskInfo != null && mainDateTaskInfo.ID == data.questId)
            {
                mainDateTaskInfo.CurrentValue = data.progress;
                return;
            }
            for (int i = 0; i < branchDataList.Count; i++)
            {
                if (branchDataList[i].ID == data.questId)
                {
                    branchDataList[i].CurrentValue = data.progress;
                    return;
                }
            }
            for (int i = 0; i < achievementDateList.Count; i++)
            {
                if (achievementDateList[i].ID == data.questId)
                {
                    achievementDateList[i].CurrentValue = data.progress;
                    return;
                }
            }
            // Each GuideDateList access inside this loop re-sorts the guide list before indexing.
            for (int i = 0; i < guideTaskData.GuideDateList.Count; i++)
            {
                if (guideTaskData.GuideDateList[i].ID == data.questId)
                {
                    guideTaskData.GuideDateList[i].CurrentValue = data.progress;
                    return;
                }
            }
        }

        /// <summary>
        /// FOR 圣战任务领取奖励
        /// 统一缓存，GameFrameWork中unblockmanager每帧尝试获取执行
        /// </summary>
        public void EnqueueMainTaskAward(List<C_ItemInfo> data)
        {
            // Null or empty lists are never queued, so a null from TryGetMainTaskAward means only
            // that the queue is empty.
            if (data != null && data.Count > 0)
            {
                MainTaskAwardQueue.Enqueue(data);
            }
        }

        public List<C_ItemInfo> TryGetMainTaskAward()
        {
            if (MainTaskAwardQueue.Count > 0)
            {
                return MainTaskAwardQueue.Dequeue();
            }

            return null;
        }



        /// <summary>
        /// 圣战任务膜拜推送检测
        /// </summary>
        /// <returns></returns>
        public bool JudgeMainTaskCanPromote()
        {
            // True as soon as the main quest or any branch quest is in HaveDone state.
            if(mainDateTaskInfo!=null&& mainDateTaskInfo.Taskschedule_Enum == TaskInfo.TaskscheduleEnum.HaveDone)
            {
                return true;
            }
            for (int i=0;i< branchDataList.Count; i++)
            {
                if (branchDataList[i].Taskschedule_Enum == TaskInfo.TaskscheduleEnum.HaveDone)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 每日任务膜拜
        /// </summary>
        /// <returns></returns>
        public bool JudgeDailyTaskCanPromote()
        {
            // Checks box IDs 1 to 5 against the table value. For example, if box 2 has 40, the
            // player has 50 points and box 2 is unclaimed, the result is true.
            for (int i = 1; i <= 5; i++)
            {
                int boxinfo= SingletonGeneric<ResMan>.Instance.LoadCSV_TaskActivenessReward(i);
                if (boxinfo <= activeness&& !HavelivenessBoxRecieved(i))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 成就任务膜拜
        /// </summary>
        /// <returns></returns>
        public bool JudgeAchievemenTaskCanPromote()
        {
            // Scans the full achievement list rather than the tab lists, so achievements whose tab
            // matches none still count.
            for (int i = 0; i < achievementDateList.Count; i++)
            {
                if (achievementDateList[i].Taskschedule_Enum == TaskInfo.TaskscheduleEnum.HaveDone)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// The same HaveDone scan, limited to the hero tab list. The equip and fight variants below
        /// differ only in the list they read.
        /// </summary>
        public bool JudgeAchievemenTask__HeroPanel__CanPromote()
        {
            for (int i = 0; i < achievement__Hero__DateList.Count; i++)
            {
                if (achievement__Hero__DateList[i].Taskschedule_Enum == TaskInfo.TaskscheduleEnum.HaveDone)
                {
                    return true;
                }
            }
            return false;
        }
        public bool JudgeAchievemenTask__EquipPanel__CanPromote()
        {
            for (int i = 0; i < achievement__Equip__DateList.Count; i++)
            {
                if (achievement__Equip__DateList[i].Taskschedule_Enum == TaskInfo.TaskscheduleEnum.HaveDone)
                {
                    return true;
                }
            }
            return false;
        }
        public bool JudgeAchievemenTask__FightPanel__CanPromote()
        {
            for (int i = 0; i < achievement__Fight__DateList.Count; i++)
            {
                if (achievement__Fight__DateList[i].Taskschedule_Enum == TaskInfo.TaskscheduleEnum.HaveDone)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
