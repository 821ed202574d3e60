/*
 * Tracks story-mode progress. Section and node definitions are built from CSV tables, and server
 * state is merged into them by matching ids: stars, opened boxes, remaining attempts and drawn
 * cards. TryInitCsvData must fill the section list before InitSeverData or UpdateMaxStory can
 * match or index anything. The furthest reachable section and node are recomputed after each
 * change. Once server data is in, this is done by scanning every node for the first one without
 * stars; before that, by stepping one node past a server-reported position. A fight runs from
 * UpdateFightData to a win or lose call, and the remembered section and node ids send the result
 * and card draws to the right node.
 */
using System;
using System.Collections.Generic;
using Msg;
using UI_struct;
using UnityEngine;

namespace DataBaseSpace
{
    public class StoryData
    {
        /// <summary>
        /// Raised by UpdateSweepData with the server's batch results; this class only forwards
        /// them.
        /// </summary>
        public readonly sweepEvent SweepEvent;

        /// <summary>
        /// Built with a reference back to this object; JudgeCanOpenUiStory asks it which guide step
        /// to show.
        /// </summary>
        public readonly StoryFingerGuideController FingerGuideController;

        #region FieldName

        public bool isInStoryModel;
        /// <summary>
        /// Global star total. It is set from the server in InitSeverData and raised by the gain
        /// computed in UpdateDataAfterFightWin, and it is read by section unlock conditions with
        /// key 2.
        /// </summary>
        private int _totalStarNums;

        /// <summary>
        /// Set when FliterMaxStoryProgress finds that every node has stars.
        /// </summary>
        private bool _isMax;

        //NodeData
        private int _currentFightNodeId;

        /// <summary>
        /// Section id of the fight in progress, set by UpdateFightData; the win, card and check
        /// calls look up the node with it.
        /// </summary>
        private int _currenrtFightStoryId;
        /// <summary>
        /// Furthest reachable section id; starts at 1.
        /// </summary>
        private int _currentMaxStory = 1;

        /// <summary>
        /// Furthest reachable node. FliterMaxStoryProgress stores a position in the section's node
        /// list here, while GetCurrentMaxDataBySeverData stores a node id.
        /// </summary>
        private int _currentMaxNode = 1;
        /// <summary>
        /// While true, UpdateFightData ignores new fight targets, so a win or lose call must arrive
        /// before another fight is recorded.
        /// </summary>
        private bool _isInFightState;
        /// <summary>
        /// Limits InitSeverData to a single run and chooses how UpdateNpcNodeComplete recomputes
        /// progress.
        /// </summary>
        private bool _isInit;

        /// <summary>
        /// One entry per CSV section, in table order; the progress methods convert between list
        /// index and story id as id = index + 1.
        /// </summary>
        private readonly List<StorySectionData> _sectionDataList;

        #endregion

        public StoryData()
        {
            SweepEvent = new sweepEvent();
            FingerGuideController = new StoryFingerGuideController(this);
            _sectionDataList = new List<StorySectionData>();
        }


        public int TotalStarNums
        {
            get { return _totalStarNums; }
        }

        public int CurrentMaxStory
        {
            get { return _currentMaxStory; }
        }

        public int CurrentMaxNode
        {
            get { return _currentMaxNode; }
        }

        public bool IsMax
        {
            get { return _isMax; }
        }

        public int CurrentFightNodeId
        {
            get { return _currentFightNodeId; }
        }

        public int CurrentFightStoryId
        {
            get { return _currenrtFightStoryId; }
        }

        public bool IsInit
        {
            get { return _isInit; }
        }

        /// <summary>
        /// Loads the CSV once, because later calls return as soon as the list holds anything. Each
        /// section builds its own nodes and box list from further CSV lookups.
        /// </summary>
        public void TryInitCsvData()
        {
            //已经被加载
            if (_sectionDataList.Count > 0)
                return;

            _sectionDataList.Clear();
            List<C_SectioInfo> sectionDataList = SingletonGeneric<ResMan>.Instance.LoadCsv_StoryInfo();

            for (int i = 0; i < sectionDataList.Count; i++)
            {
                StorySectionData storyData = new StorySectionData();
                storyData.InitPerStoryData(sectionDataList[i]);
                _sectionDataList.Add(storyData);
            }
        }

        /// <summary>
        /// Applies the server snapshot only the first time; later calls are ignored even if they
        /// carry newer data. Server sections and nodes with no local counterpart are dropped.
        /// Progress is scanned after the stars are merged.
        /// </summary>
        public void InitSeverData(SC_DuplicateInfo data)
        {
            if (!_isInit)
            {
                _totalStarNums = data.starNum;
                FliterPerStoryInfo(_sectionDataList, data.info,
                    (localperStoryData, seversectionInfo) =>
                    {
                        localperStoryData.SetTotalStarInfo(seversectionInfo.starNum);
                        localperStoryData.SetBoxOpenList(seversectionInfo.box);
                        FliterNodeInfo(localperStoryData.EveryNodeData, seversectionInfo.node);
                    });
                _isInit = true;
                FliterMaxStoryProgress(out _currentMaxStory, out _currentMaxNode);
            }
        }

        /// <summary>
        /// Pairs server and local sections by id with a nested scan. Every local section with a
        /// matching id gets the update, and unmatched entries on either side are left alone.
        /// </summary>
        private void FliterPerStoryInfo(List<StorySectionData> LocalStoryList, List<SectionInfo> severSotryList,
            Action<StorySectionData, SectionInfo> updateAction)
        {
            for (int j = 0; j < severSotryList.Count; j++)
            {
                for (int i = 0; i < LocalStoryList.Count; i++)
                {
                    if (LocalStoryList[i].StoryId == severSotryList[j].sectionId)
                    {
                        updateAction(LocalStoryList[i], severSotryList[j]);
                    }
                }
            }
        }

        /// <summary>
        /// Same id matching for the nodes of one section; a matched node takes stars, box state,
        /// attempts and card draws from the server entry.
        /// </summary>
        private void FliterNodeInfo(List<StoryNodeData> LocalNodeList, List<NodeInfo> severNodeList)
        {
            for (int j = 0; j < severNodeList.Count; j++)
            {
                for (int i = 0; i < LocalNodeList.Count; i++)
                {
                    if (severNodeList[j].nodeId == LocalNodeList[i].NodeId)
                    {
                        LocalNodeList[i].SetInfo(severNodeList[j]);
                    }
                }
            }
        }


        /// <summary>
        /// Unlock rule from the section's CSV condition. Key 1 needs player level of at least
        /// value, key 2 needs the global star total, and key 3 needs the stars passed in the
        /// previous section (last). Key -1 always unlocks, and any other key keeps the section
        /// locked. Example: key 3, value 20 and a previous section with 18 stars gives false.
        /// </summary>
        private bool JudgeNextSectionCanActive(StorySectionData current, StorySectionData last)
        {
            Map data = current.SectioInfo.Condition;
            int key = data.Key;
            int value = current.SectioInfo.Condition.Value;
            if (key == 1 && ClientDateBase.Instance().PlayerInfoData.Lv >= value ||
                key == 2 && TotalStarNums >= value || key == -1 || key == 3 && last.TotalStarNumsHavePassed >= value)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Walks sections and nodes in order and stops at the first node with no stars. Only that
        /// node has its enter flag set; the stored flags of the others stay as they were.
        /// </summary>
        private void FliterMaxStoryProgress(out int storyId, out int nodeId)
        {
            for (int storyCount = 0; storyCount < _sectionDataList.Count; storyCount++)
            {
                for (int i = 0; i < _sectionDataList[storyCount].EveryNodeData.Count; i++)
                {
                    StoryNodeData data = _sectionDataList[storyCount].EveryNodeData[i];
                    // The first node of a section has no stars, so entering the section depends on
                    // its unlock condition. nextStage is storyCount + 1, which under id = index +
                    // 1 is this section's own id. lastStage is the previous section's id, clamped
                    // to 1, so section 1 is checked against itself.
                    if (data.StarNums <= 0 && i == 0)
                    {
                        int nextStage = storyCount + 1;
                        int lastStage = (nextStage - 1 <= 0) ? 1 : nextStage - 1;

                        StorySectionData nextStoryData = GetPerStoryData(nextStage);
                        StorySectionData lastStoryData = GetPerStoryData(lastStage);

                        bool JudgeEnterNode = JudgeNextSectionCanActive(nextStoryData, lastStoryData);

                        data.SetCanEnterInfo(JudgeEnterNode);

                        // Example: section 1 has all its stars and the first node of section 2 has
                        // none (storyCount 1). If section 2 unlocks, the result is story 2, node
                        // 0. Otherwise it is story 1 and the last node position of section 1,
                        // taken from its event list count.
                        storyId = !JudgeEnterNode ? storyCount : nextStage <= _sectionDataList.Count ? nextStage : storyCount;
                        nodeId = !JudgeEnterNode ? lastStoryData.SectioInfo.EventList.Count - 1 : i;
                        return;
                    }
                    else if (data.StarNums <= 0 && i > 0)
                    {
                        // A later node without stars means the earlier nodes of this section have
                        // stars, so this node is the next to play and is marked enterable without
                        // checking conditions.
                        storyId = storyCount + 1;
                        nodeId = i;
                        data.SetCanEnterInfo(true);
                        return;
                    }
                }
            }
            // Every node has stars: progress points at the last section's index and last node
            // position, and the max flag is set.
            storyId = _sectionDataList.Count - 1;
            nodeId = _sectionDataList[storyId].EveryNodeData.Count - 1;
            _isMax = true;
        }

        /// <summary>
        /// Updates the first node with this id in any section; an unknown id is only logged.
        /// </summary>
        public void UpdatePerStoryNodeRemainTimes(int nodeId, int remainTimes)
        {
            for (int i = 0; i < _sectionDataList.Count; i++)
            {
                for (int j = 0; j < _sectionDataList[i].EveryNodeData.Count; j++)
                {
                    if (_sectionDataList[i].EveryNodeData[j].NodeId == nodeId)
                    {
                        _sectionDataList[i].EveryNodeData[j].UpdateRemainTimes(remainTimes);
                        return;
                    }
                }
            }

            Logger.LogError(" 【 NodeId 】" + nodeId + " Is Not Exist");
        }


        public void UpdateSweepData(List<BatchNode> data)
        {
            SweepEvent.Invoke(data);
        }

        /// <summary>
        /// Records the target of a fight. While one is already in progress the call is ignored, so
        /// the first target recorded stands until a win or lose call clears the state.
        /// </summary>
        public void UpdateFightData(int StoryId, int NodeId)
        {
            if (_isInFightState)
                return;

            _currenrtFightStoryId = StoryId;
            _currentFightNodeId = NodeId;
            _isInFightState = true;
        }

        /// <summary>
        /// Ends the fight without touching stars, attempts or progress.
        /// </summary>
        public void UpdateDataAfterFightLose()
        {
            _isInFightState = false;
        }

        /// <summary>
        /// Only the stars above the node's previous best are added to section and global totals.
        /// For example, a node with 2 stars replayed for 3 adds 1, and replayed for 1 adds nothing
        /// while the node keeps 2.
        /// </summary>
        public void UpdateDataAfterFightWin(int star)
        {
            var currentNode = GetPerStoryNodeData(_currenrtFightStoryId, _currentFightNodeId);

            int PreNodeHaveStar = currentNode.StarNums;
            int currentNodeStars = Math.Max(star - PreNodeHaveStar, 0);

            // The node keeps its better star count and spends one attempt.
            currentNode.UpdateDataAfterFight(star);
            var currentStory = GetPerStoryData(_currenrtFightStoryId);
            currentStory.SetTotalStarInfo(currentStory.TotalStarNumsHavePassed + currentNodeStars);

            _totalStarNums += currentNodeStars;

            _isInFightState = false;

            // The fight state is cleared before this rescan, which may unlock the next node or
            // section.
            FliterMaxStoryProgress(out _currentMaxStory, out _currentMaxNode);
        }

        /// <summary>
        /// An NPC node counts as cleared by storing one star, which also spends one attempt; star
        /// totals are not changed. Once server data is in, progress is rescanned. Before that, the
        /// stored max position is treated as the last cleared node and advanced one step.
        /// </summary>
        public void UpdateNpcNodeComplete(int nodeId)
        {
            for (int i = 0; i < _sectionDataList.Count; i++)
            {
                for (int j = 0; j < _sectionDataList[i].EveryNodeData.Count; j++)
                {
                    if (_sectionDataList[i].EveryNodeData[j].NodeId == nodeId)
                    {
                        _sectionDataList[i].EveryNodeData[j].SetCanEnterInfo(true);
                        _sectionDataList[i].EveryNodeData[j].UpdateDataAfterFight(1);
                        if (IsInit)
                            FliterMaxStoryProgress(out _currentMaxStory, out _currentMaxNode);
                        else
                            GetCurrentMaxDataBySeverData(_currentMaxStory, _currentMaxNode, out _currentMaxStory,
                                out _currentMaxNode);
                        return;
                    }
                }
            }

            Logger.LogError(" 【 NodeId 】" + nodeId + " Is Not Exist");
        }

        /// <summary>
        /// Marks the node's box received; an unknown id is ignored without a log.
        /// </summary>
        public void UpdatePerStoryNodeBoxData(int nodeId)
        {
            for (int i = 0; i < _sectionDataList.Count; i++)
            {
                for (int j = 0; j < _sectionDataList[i].EveryNodeData.Count; j++)
                {
                    if (_sectionDataList[i].EveryNodeData[j].NodeId == nodeId)
                    {
                        _sectionDataList[i].EveryNodeData[j].SetBoxHaveRecieved();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The node is found under the current fight's section but by the message's node id; the
        /// drawn item and slot are added to that node.
        /// </summary>
        public void UpdateBattleCardAfterFight(SC_DuplicateExtractAward data)
        {
            StoryNodeData nodeData = GetPerStoryNodeData(_currenrtFightStoryId, data.nodeId);
            nodeData.UpdateCardDataAfterFight(data.dropItem, data.pos);
        }

        public bool IsMaxdataInit
        {
            get { return isMaxDataInit; }
        }

        /// <summary>
        /// Set by UpdateMaxStory so that the server's system state seeds progress only once.
        /// </summary>
        private bool isMaxDataInit = false;

        /// <summary>
        /// Seeds progress from the server's last cleared position before the full snapshot arrives.
        /// The CSV is loaded first because GetCurrentMaxDataBySeverData indexes the section list.
        /// The main screen's story button is refreshed afterwards.
        /// </summary>
        public void UpdateMaxStory(SC_SystemState data)
        {
            if (isMaxDataInit) return;
            TryInitCsvData();
            GetCurrentMaxDataBySeverData(data.sectionMaxId, data.nodeId, out _currentMaxStory, out _currentMaxNode);
            isMaxDataInit = true;
            Logic_Main.Ui_main.UpdateStoryButtonState();
        }

        /// <summary>
        /// 主界面Ui 数据管理层
        /// </summary>
        public List<StorySectionData> GetPerStoryDateList()
        {
            // Returns the live list, so callers see later updates and can change it.
            return _sectionDataList;
        }


        /// <summary>
        /// Linear search by id; on a miss it logs and returns null, which callers must handle.
        /// </summary>
        public StorySectionData GetPerStoryData(int storyId)
        {
            for (int i = 0; i < _sectionDataList.Count; i++)
            {
                if (_sectionDataList[i].StoryId == storyId)
                {
                    return _sectionDataList[i];
                }
            }

            Logger.LogError("【StoryId】 " + storyId + "Is Not Exist");
            return null;
        }

        /// <summary>
        /// Both ids must match, so a node id listed under another section is not found. Returns
        /// null with an error log on a miss.
        /// </summary>
        public StoryNodeData GetPerStoryNodeData(int storyId, int nodeId)
        {
            for (int i = 0; i < _sectionDataList.Count; i++)
            {
                if (_sectionDataList[i].StoryId == storyId)
                {
                    for (int j = 0; j < _sectionDataList[i].EveryNodeData.Count; j++)
                    {
                        if (_sectionDataList[i].EveryNodeData[j].NodeId == nodeId)
                        {
                            return _sectionDataList[i].EveryNodeData[j];
                        }
                    }
                }
            }

            Logger.LogError("【StoryId】 " + storyId + " 【 NodeId 】" + nodeId + " Is Not Exist");
            return null;
        }

        /// <summary>
        /// Turns a server position (last cleared section id and node id) into the next playable
        /// one; storyIndex relies on id = index + 1. Example with 3 sections of 5 nodes: story 2
        /// with the node at position 2 gives story 2 and the id at position 3. The node at position
        /// 4 gives story 3 and the first node id of section 3. The last node of section 3 gives
        /// story 3 and node -1.
        /// </summary>
        private void GetCurrentMaxDataBySeverData(int storyId, int nodeId, out int maxStoryId, out int maxNodeId)
        {
            int nodeIndex = -1;
            int storyIndex = storyId - 1;

            // Node id 0 means nothing is cleared. The first node of the first section is used,
            // while the story id is passed through unchanged.
            if (nodeId == 0)
            {
                maxStoryId = storyId;
                maxNodeId = _sectionDataList[0].EveryNodeData[0].NodeId;
                return;
            }
            else
            {
                nodeIndex = GetNodeIndex(storyIndex, nodeId);

                // An unknown node leaves nodeIndex at -1, so the check below picks the section's
                // first node (nodeIndex + 1 is 0).
                if (nodeIndex == -1)
                    Logger.LogError(string.Format("【StoryId】{0} 【 NodeId 】{1} Is Not Existed  ... TotalList Count {2} ",
                        storyId, nodeId, _sectionDataList.Count));
            }

            if (nodeIndex + 1 < _sectionDataList[storyIndex].EveryNodeData.Count)
            {
                maxStoryId = storyId;
                maxNodeId = _sectionDataList[storyIndex].EveryNodeData[nodeIndex + 1].NodeId;
            }

            else if (storyIndex + 1 < _sectionDataList.Count)
            {
                maxStoryId = storyId + 1;
                maxNodeId = _sectionDataList[maxStoryId - 1].EveryNodeData[0].NodeId;
            }

            else
            {
                maxStoryId = _sectionDataList.Count;
                maxNodeId = -1;
            }
        }

        /// <summary>
        /// Returns the node's position in the section at the given index, or -1 for an out-of-range
        /// index or an unknown id.
        /// </summary>
        private int GetNodeIndex(int storyIndex, int nodeid)
        {
            if (storyIndex < 0 || storyIndex >= _sectionDataList.Count)
            {
                return -1;
            }

            StorySectionData data = _sectionDataList[storyIndex];
            for (int i = 0; i < data.EveryNodeData.Count; i++)
            {
                if (data.EveryNodeData[i].NodeId == nodeid)
                {
                    return i;
                }
            }

            return -1;
        }

        public StoryNodeData GetCurrentFightNodeData()
        {
            return GetPerStoryNodeData(_currenrtFightStoryId, _currentFightNodeId);
        }

        /// <summary>
        /// Asks the finger guide which step to show. A Map value of -1 means there is no step, and
        /// the UI may open with npc and dialog ids of -1. Otherwise the event's NPC and incident
        /// ids are returned, and incident type 2 blocks opening.
        /// </summary>
        public bool JudgeCanOpenUiStory(out int npcId, out Map data, out int dialogId)
        {
            data = FingerGuideController.GetNeedShowData();
            if (data.Value == -1)
            {
                npcId = -1;
                dialogId = -1;
                return true;
            }

            C_StoryEventInfo nodeInfo = SingletonGeneric<ResMan>.Instance.LoadCsv_StoryEventInfo(data.Value);
            dialogId = nodeInfo.IncidentId;
            npcId = nodeInfo.NPCID;
            int type = nodeInfo.IncidentType;

            if (type == 2)
                return false;

            return true;
        }

        /// <summary>
        /// Same check for callers that only need the NPC id; the map and dialog id are dropped.
        /// </summary>
        public bool JudgeCanOpenUiStory(out int npcId)
        {
            Map data;
            int dialogId = -1;
            return JudgeCanOpenUiStory(out npcId, out data, out dialogId);
        }

        public bool CheckIsInFight()
        {
            return _isInFightState;
        }

        /// <summary>
        /// Delegates to the node of the fight in progress, so UpdateFightData must have run first.
        /// </summary>
        public int CheckNormalCardTotalTimes()
        {
            StoryNodeData data = GetPerStoryNodeData(_currenrtFightStoryId, _currentFightNodeId);
            return data.CheckNormalCardTotalTimes();
        }

        public bool CheckVipCardCanReward()
        {
            StoryNodeData data = GetPerStoryNodeData(_currenrtFightStoryId, _currentFightNodeId);
            return data.CheckVipCardCanReward();
        }
    }

    /// <summary>
    /// Immutable box state; to change it, the list element is replaced with a new value.
    /// </summary>
    public struct StoryBoxOpen
    {
        private int id;
        private bool isOpened;

        public StoryBoxOpen(int id, bool isOpened)
        {
            this.id = id;
            this.isOpened = isOpened;
        }

        public int Id
        {
            get { return id; }
        }

        public bool IsOpened
        {
            get { return isOpened; }
        }
    }

    /// <summary>
    /// One story section: its CSV definition, nodes in event order, box states and star counts.
    /// </summary>
    public class StorySectionData
    {
        private int storyID;
        private int _totalStarNumsHavePassed;
        private int _defaultStarNums;
        private C_SectioInfo _sectioInfo;
        private List<StoryNodeData> everyNodeData = new List<StoryNodeData>();
        private List<StoryBoxOpen> hasBoxOpenList = new List<StoryBoxOpen>();

        public StorySectionData()
        {
        }

        /// <summary>
        /// 带宝箱自动开启信息
        /// </summary>
        public void InitPerStoryData(C_SectioInfo info)
        {
            // Builds one node per event id and one closed box entry per CSV box. The lists are
            // appended to, not cleared, so a second call duplicates them. Default stars are 3 for
            // each event with incident type 1; for example, 4 such events and 1 other give 12.
            _sectioInfo = info;
            storyID = info.Storyid;

            for (int i = 0; i < info.EventList.Count; i++)
            {
                everyNodeData.Add(new StoryNodeData(info.EventList[i]));
            }

            List<C_StoryBoxInfo> list = SingletonGeneric<ResMan>.Instance.LoadCsv_StoryBoxInfoList(info.Storyid);
            for (int i = 0; i < list.Count; i++)
            {
                hasBoxOpenList.Add(new StoryBoxOpen(list[i].Id, false));
            }


            for (int i = 0; i < info.EventList.Count; i++)
            {
                C_StoryEventInfo nodeInfo = SingletonGeneric<ResMan>.Instance.LoadCsv_StoryEventInfo(info.EventList[i]);
                if (nodeInfo.IncidentType == 1)
                    _defaultStarNums += 3;
            }
        }


        /// <summary>
        /// Overwrites the passed star count; callers add the gain themselves, as
        /// UpdateDataAfterFightWin does.
        /// </summary>
        public void SetTotalStarInfo(int number)
        {
            _totalStarNumsHavePassed = number;
        }

        /// <summary>
        /// Opens every box whose id appears in the server list; unknown ids are ignored and no box
        /// is closed.
        /// </summary>
        public void SetBoxOpenList(List<int> hasBoxOpen)
        {
            for (int i = 0; i < hasBoxOpen.Count; i++)
            {
                for (int j = 0; j < hasBoxOpenList.Count; j++)
                {
                    StoryBoxOpen data = hasBoxOpenList[j];
                    if (data.Id == hasBoxOpen[i])
                    {
                        // A new struct must be stored because the list indexer returns a copy.
                        hasBoxOpenList[j] = new StoryBoxOpen(hasBoxOpenList[j].Id, true);
                    }
                }
            }
        }

        /// <summary>
        /// Same as SetBoxOpenList for a single received box.
        /// </summary>
        public void UpdateBoxOpenState(int recievedBoxId)
        {
            for (int i = 0; i < hasBoxOpenList.Count; i++)
            {
                if ((hasBoxOpenList[i].Id == recievedBoxId))
                {
                    hasBoxOpenList[i] = new StoryBoxOpen(recievedBoxId, true);
                }
            }
        }

        public C_SectioInfo SectioInfo
        {
            get { return _sectioInfo; }
        }

        public int StoryId
        {
            get { return storyID; }
        }

        public int TotalStarNumsHavePassed
        {
            get { return _totalStarNumsHavePassed; }
        }

        public List<StoryNodeData> EveryNodeData
        {
            get { return everyNodeData; }
        }

        public List<StoryBoxOpen> HasBoxOpenList
        {
            get { return hasBoxOpenList; }
        }

        public int DefaultStarNums
        {
            get { return _defaultStarNums; }
        }
    }

    /// <summary>
    /// One node's state: best stars, box received, attempts left, enter flag, and drawn card
    /// rewards with their slot positions.
    /// </summary>
    public class StoryNodeData
    {
        private int nodeId;
        private int starNums;
        private bool hasBoxRecieved;
        private bool _ifCardAward;
        private int leftTimes;
        private bool canEnter;

        private List<C_ItemInfo> cardItem = new List<C_ItemInfo>();
        private List<int> cardPosition = new List<int>();

        /// <summary>
        /// Attempts start at the CSV challenge count until server data or a fight changes them.
        /// </summary>
        public StoryNodeData(int nodeId)
        {
            this.nodeId = nodeId;
            C_StoryEventInfo info = SingletonGeneric<ResMan>.Instance.LoadCsv_StoryEventInfo(this.nodeId);
            leftTimes = info.Challegetime;
        }

        /// <summary>
        /// Server items arrive as "id:count" strings, and each becomes a CSV item with the count
        /// set. A string without a colon or with non-numeric parts throws. Items are added to any
        /// already held.
        /// </summary>
        public void SetInfo(NodeInfo info)
        {
            starNums = info.star;
            hasBoxRecieved = info.box;
            leftTimes = info.count;

            for (int i = 0; i < info.item.Count; i++)
            {
                string[] s = info.item[i].Split(':');
                C_ItemInfo data = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(int.Parse(s[0]));
                data.Count = int.Parse(s[1]);
                cardItem.Add(data);
            }

            cardPosition = info.pos;
            _ifCardAward = info.ifAward;
        }

        public void SetCanEnterInfo(bool enter)
        {
            canEnter = enter;
        }

        public void UpdateRemainTimes(int remainTimes)
        {
            leftTimes = remainTimes;
        }

        /// <summary>
        /// Keeps the best star result and always spends one attempt, with no lower bound; a 0-star
        /// call only spends an attempt.
        /// </summary>
        public void UpdateDataAfterFight(int star)
        {
            if (starNums < star)
            {
                starNums = star;
            }

            leftTimes--;
        }

        public void SetBoxHaveRecieved()
        {
            hasBoxRecieved = true;
        }

        /// <summary>
        /// Records a drawn card: its slot position, plus the CSV item with the server count and
        /// server item id. More draws stay possible while fewer than 4 positions are recorded; the
        /// third draw leaves the flag true and the fourth sets it false.
        /// </summary>
        public void UpdateCardDataAfterFight(ItemInfo _iteminfo, int position)
        {
            cardPosition.Add(position);
            C_ItemInfo data = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(_iteminfo.itemDataId);
            data.Count = _iteminfo.itemNum;
            data.ItemSeverID = _iteminfo.itemId;
            cardItem.Add(data);

            _ifCardAward = cardPosition.Count < 4;
        }

        /// <summary>
        /// Draws left from normal cards: one per star, minus cards already drawn. With VIP level 1
        /// or more and slot position 1 already used, one drawn card is the VIP card and is not
        /// counted. Example: 3 stars, VIP, and two cards drawn including position 1 gives 3 - 1 =
        /// 2.
        /// </summary>
        public int CheckNormalCardTotalTimes()
        {
            int vipCount = 0;
            if (IsVipCardMeetCodition())
            {
                vipCount = CheckVipCardCanReward() ? cardItem.Count : cardItem.Count - 1;
            }
            else
            {
                vipCount = cardItem.Count;
            }

            return starNums - vipCount;
        }

        private bool IsVipCardMeetCodition()
        {
            return ClientDateBase.Instance()._VipData.VipLv >= 1;
        }

        /// <summary>
        /// True when VIP level is at least 1 and slot position 1 has not been drawn.
        /// </summary>
        public bool CheckVipCardCanReward()
        {
            bool b = IsVipCardMeetCodition() && !cardPosition.Contains(1);
            return b;
        }

        public int NodeId
        {
            get { return nodeId; }
        }

        public int StarNums
        {
            get { return starNums; }
        }

        public bool HasBoxRecieved
        {
            get { return hasBoxRecieved; }
        }

        public int LeftTimes
        {
            get { return leftTimes; }
        }

        public bool CanEnter
        {
            get { return canEnter; }
        }

        public List<C_ItemInfo> CardItem
        {
            get { return cardItem; }
        }

        public List<int> CardPosition
        {
            get { return cardPosition; }
        }


        public bool IfCardAward
        {
            get { return _ifCardAward; }
        }
    }
}
