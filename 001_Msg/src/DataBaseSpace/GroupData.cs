/*
 * Keeps the client's copy of team state: the player's own team, lists of other teams grouped by a
 * list type, pending join applications and cached team-target descriptions built from config
 * tables. Server messages come in through the Update methods. These rebuild or patch the state and
 * then raise one of the three CustomEvent codes through DispatchEvent so listeners can refresh.
 * The own team is a single Team_GroupInfo whose member list doubles as the membership flag: an
 * empty list means not in a team. GetTargetInitMenuData turns the team-fight table into a
 * two-level menu tree whose leaves are TeamTargetInfo objects from the same cache that
 * GetTeamTargetInfo fills.
 */
using Msg;
using System;
using System.Collections.Generic;
using UnityEngine;
using SetData;
using DataBaseSpace;
using Attr = UI_struct.Attr;
using Map = UI_struct.Map;
using String = UI_struct.String;

namespace DataBaseSpace
{
	public class  GroupData:SVO
    {
        /// <summary>
        /// The own team object is emptied, never replaced, when the player leaves, so references
        /// obtained through GetMyTeam stay valid.
        /// </summary>
        private Team_GroupInfo myTeam = new Team_GroupInfo();
        /// <summary>
        /// Other teams are keyed by the type field of the list message. Bucket 0 also serves as a
        /// fallback source in GetTeamList.
        /// </summary>
        private Dictionary<int,  List<Team_GroupInfo>> teamList = new Dictionary<int, List<Team_GroupInfo>>();
        /// <summary>
        /// Applicants are keyed by role id, so a repeat application overwrites the earlier entry.
        /// </summary>
        private Dictionary<int, Personal_GroupInfo> mApplyListDict = new Dictionary<int, Personal_GroupInfo>();
		/// <summary>
		/// Built target infos are cached by instance id; each entry is created once and reused.
		/// </summary>
		private Dictionary<int, TeamTargetInfo> teamTargetDict = new Dictionary<int, TeamTargetInfo>();
		/// <summary>
		/// Indexed by a table difficulty value minus one, so only difficulties 1 to 4 have a name.
		/// </summary>
		private string[] difficultyNames = new string[] { "Difficulty1", "Difficulty2", "Difficulty3", "Difficulty4" };

        public const int CustomEvent_SceneTeamListChange = 101;
        public const int CustomEvent_MyTeamListChange = 102;

        public const int CustomEvent_ApplyListChange = 103;

         public GroupData()
        {
		}

        public bool IsInTeam
        {
            get
            {
                // Membership is inferred only from the member list having entries; team id and
                // leader id are not consulted.
                return myTeam.TeamGroupInfoList.Count == 0 ? false : true;
            }
        }

        public bool IsTeamLeader
        {
            get
            {
                if (IsInTeam)
                {
					// Reads the team through the ClientDateBase singleton and treats the member at
					// index 0 as the leader, comparing its role id with the local player's id.
					// leaderPlayerId is not used here.
					if (ClientDateBase.Instance()._GroupData.GetMyTeam().TeamGroupInfoList[0].RoleId
						== SceneSTable.Instance.SelfVO.playerId)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 返回-1表示不在队伍中
        /// </summary>
        public int myTeamPos
        {
            get
            {
                // Returns the local player's index in member order, e.g. 2 when they are the third
                // entry, or -1 for an empty list or no match.
                var infoList = myTeam.TeamGroupInfoList;
                
                for (int i = 0; i < infoList.Count; i++)
                {
                    if (infoList[i].RoleId == SceneSTable.Instance.SelfVO.playerId)
                        return i;
                }
                
                return -1;
            }
        }

        public void UpdateMyTeamData(S_TeamInfo data)
        {
            // Type 0 is a full refresh that empties the member list first; any other type appends
            // members to the existing list.
            if (data.type == 0)
            {
                myTeam.TeamGroupInfoList.Clear();
            }
            else if (data.type == 1)
            {
                
            }

            for (int i = 0; i < data.info.Count; i++)
            {
                Msg.TeamInfo teamInfo = data.info[i];
                // Each TeamInfo holds parallel per-member lists. The icon list sets how many
                // members are read from it, one Personal_GroupInfo per index.
                for (int k = 0; k < teamInfo.icon.Count; k++)
                {
                    Personal_GroupInfo person = new Personal_GroupInfo();
                    person.SetInfo(teamInfo, k);
                    myTeam.AddInfo(person);
                }
                // Team id, captain and type are only overwritten by positive values, so a message
                // carrying 0 keeps the values already stored.
                if (teamInfo.teamId > 0)
                {
                    myTeam.teamId = teamInfo.teamId;
                }
                if (teamInfo.captainRoleId > 0)
                {
                    myTeam.leaderPlayerId = teamInfo.captainRoleId;
                }
                if (teamInfo.type > 0)
                {
                    myTeam.teamType = teamInfo.type;
                }
            }
            DispatchEvent(CustomEvent_MyTeamListChange);
        }

        public void UpdateTeamList(SC_TeamList data)
        {
            // Clearing the old bucket before replacing it also empties any list a caller got
            // earlier from GetTeamList for this type.
            if (teamList.ContainsKey(data.type))
                teamList[data.type].Clear();

            List<Team_GroupInfo> teamInfos = new List<Team_GroupInfo>();
            for (int i = 0; i < data.info.Count; i++)
            {
                Msg.TeamInfo teamInfo = data.info[i];
                Team_GroupInfo groupInfo = new Team_GroupInfo();

                if (teamInfo.teamId > 0)
                {
                    groupInfo.teamId = teamInfo.teamId;
                }
                if (teamInfo.captainRoleId > 0)
                {
                    groupInfo.leaderPlayerId = teamInfo.captainRoleId;
                }
                if (teamInfo.type > 0)
                {
                    groupInfo.teamType = teamInfo.type;
                }

                for (int k = 0; k < teamInfo.icon.Count; k++)
                {
                    Personal_GroupInfo person = new Personal_GroupInfo();
                    person.SetInfo(teamInfo, k);
                    groupInfo.AddInfo(person);
                }
                teamInfos.Add(groupInfo);
            }
            // The bucket is replaced wholesale, so teams from an earlier message of the same type
            // do not survive.
            teamList[data.type] = teamInfos;
            DispatchEvent(CustomEvent_SceneTeamListChange);
        }

        public void UpdateMyTeamListChange(S_TeamInfoNotify data)
        {
            PlayerVO p = null;
            // The event at the end is raised for every notify type, including unhandled ones.
            switch (data.type)
            {
                // Types 0 and 3 both remove the member; removing the local player empties the
                // whole team.
                case 0:
                    RemoveInfo(data.roleId);
                    break;
                case 1:
                    // Type 1 marks the member as leaving instead of removing them.
                    ChangePersonState(data.roleId);
                    break;
                case 2:
                    ChangedTeamLader(data.roleId);
                    break;
				case 3:	// 开始战斗
					RemoveInfo(data.roleId);
                    break;
				case 4:
					// Types 4 and 5 only show a tip with the member's name put in place of %1,
					// leaving team data unchanged. An unknown role id is logged instead.
					p = SceneSTable.Instance.Get(data.roleId);
					if (p == null)
						Logger.LogError("cannot find team player data:" + data.roleId);
					else
						ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("SecretFieldUI1016", false).Replace("%1", p.playerName));
                    break;
				case 5:
					p = SceneSTable.Instance.Get(data.roleId);
					if (p == null)
						Logger.LogError("cannot find team player data:" + data.roleId);
					else
						ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("SecretFieldUI1015", false).Replace("%1", p.playerName));
                    break;
                default:
                    break;
            }
            DispatchEvent(CustomEvent_MyTeamListChange);
        }

        /// <summary>
        /// 申请别人的队伍
        /// </summary>
        /// <param name="msg"></param>
        public void UpdateApplyList(S_TeamREQ msg)
        {
            Msg.TeamInfo applyInfo = msg.info;
            // One applicant is read per icon entry. Entries are added or overwritten by role id
            // and stay until RemoveApplyItem drops them.
            for (int k = 0; k < applyInfo.icon.Count; k++)
            {
                Personal_GroupInfo person = new Personal_GroupInfo();
                person.SetInfo(applyInfo, k);
                if (mApplyListDict.ContainsKey(person.RoleId))
                    mApplyListDict[person.RoleId] = person;
                else
                    mApplyListDict.Add(person.RoleId, person);
            }

            // 通知处理, 申请列表缓存下所有数据
            DispatchEvent(CustomEvent_ApplyListChange);
        }

        public void UpdateTeamType(S_ChangeTeamType msg)
        {
            myTeam.teamType = msg.type;
            DispatchEvent(CustomEvent_MyTeamListChange);
        }

        public void UpdateLeaveTeam()
        {
            // Emptying the list is what makes IsInTeam false; team id, leader and type keep their
            // old values.
            myTeam.TeamGroupInfoList.Clear(); 
            DispatchEvent(CustomEvent_MyTeamListChange);
        }


        private void RemoveInfo(int roleId)
        {
            //自己已经离开队伍
            if (roleId == SceneSTable.Instance.SelfVO.playerId)
            {
                myTeam.TeamGroupInfoList.Clear();
            }
            else
            {
                for (int i = 0; i < myTeam.TeamGroupInfoList.Count; i++)
                {
                    if (myTeam.TeamGroupInfoList[i].RoleId == roleId)
                    {
                        myTeam.TeamGroupInfoList.RemoveAt(i);
                        break;
                    }
                }
            }
        }
        private void ChangePersonState(int roleId)
        {
            for (int i = 0; i < myTeam.TeamGroupInfoList.Count; i++)
            {
                if (myTeam.TeamGroupInfoList[i].RoleId == roleId)
                {
                    myTeam.TeamGroupInfoList[i].SetPersonState(GroupPersonState.Leaving);
                    break;
                }
            }
        }
        private void ChangedTeamLader(int roleId)
        {
            // Only the stored leader id changes; member order, which IsTeamLeader relies on, stays
            // as it was.
            myTeam.leaderPlayerId = roleId;
        }

        public Team_GroupInfo GetMyTeam()
        {
            return myTeam;
        }
        public bool IsInMyTeam(int roleId)
        {
            // Returns false for an empty team without scanning.
            if (!IsInTeam)
                return false;
            for (int i = 0; i < myTeam.TeamGroupInfoList.Count; i++)
            {
                if (myTeam.TeamGroupInfoList[i].RoleId == roleId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 获取该玩家在队伍中的位置(返回-1表示不在队伍中)
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public int GetInMyTeamPos(int roleId)
        {
            // Same scan as myTeamPos but for any role id, giving -1 when the id is absent or the
            // player is not in a team.
            int pos = -1;
            if (!IsInTeam)
                return -1;
            for (int i = 0; i < myTeam.TeamGroupInfoList.Count; i++)
            {
                if (myTeam.TeamGroupInfoList[i].RoleId == roleId)
                {
                    pos = i;
                    break;
                }
            }
            return pos;
        }

        public List<Team_GroupInfo> GetTeamList(int type)
        { 
            // An exact bucket is returned as the stored list itself. Without one, bucket 0 is
            // filtered by team type into a new list: asking for type 2 when bucket 0 holds teams
            // of types 1, 2 and 2 returns a new list of the two type-2 teams. With neither bucket,
            // the result is null.
            if (teamList.ContainsKey(type))
            {
                return teamList[type];
            }
            else if (teamList.ContainsKey(0))
            {
                List<Team_GroupInfo> list = new List<Team_GroupInfo>();
                List<Team_GroupInfo> reqList = teamList[0];
                for (int i = 0; i < reqList.Count; i++)
                {
                    if (reqList[i].teamType == type)
                        list.Add(reqList[i]);
                }
                return list;
            }
            else
            {
                return null;
            }
        }

        public Dictionary<int, Personal_GroupInfo> GetApplyList()
        {
            // Returns the live dictionary, so callers see later updates and removals.
            return mApplyListDict;
        }

        /// <summary>
        /// 删除申请列表里的玩家
        /// </summary>
        /// <param name="people"></param>
        public void RemoveApplyItem(Personal_GroupInfo people)
        {
            // Removing an absent role id leaves the dictionary unchanged but still raises the
            // event.
            mApplyListDict.Remove(people.RoleId);
            DispatchEvent(CustomEvent_ApplyListChange);
        }

		/// <summary>
		/// 获取队伍新建个人编队的数据
		/// </summary>
		public TeamTargetInfo GetTeamTargetInfo(int instanceId)
		{
			TeamTargetInfo res;
			// The first request for an instance id builds the entry from TeamFightCTable and
			// SecretFieldCTable, both looked up by that id, and caches it. Later requests return
			// the same object.
			if (teamTargetDict.ContainsKey(instanceId))
			{
				res = teamTargetDict[instanceId];
			}
			else
			{
				var teamFightTable = SingletonGeneric<LoaderManager>.Instance.GetTable<TeamFightCTable>();
				var teamFightVo = teamFightTable.GetByInstanceId(instanceId);
				var srcTable = SingletonGeneric<LoaderManager>.Instance.GetTable<SecretFieldCTable>();
				var srcVo = srcTable.Get(instanceId);
				res = new TeamTargetInfo();
				res.id = teamFightVo.id;
				res.idType = teamFightVo.teamType;
				res.idName = teamFightVo.teamName;
				res.instanceId = instanceId;
				res.instanceName = srcVo.areaName;
				// A difficulty of 1 picks the first name; 0 or anything above 4 falls outside the
				// array and throws.
				res.difficultyName = difficultyNames[srcVo.difficulty - 1];
				res.instatnceAwardList = srcVo._dropExhibit;
				res.instatnceRestrictLv = srcVo.levelLimit;
				// Player count and fight count are fixed values, not read from either table.
				res.instanceRestrictPlayerNum = 3;
				res.instanceRestrictFightCount = 5;

				teamTargetDict.Add(instanceId, res);
			}

			return res;
		}

		public TreeNodeProvider GetTargetInitMenuData()
		{
			// The root has one child per TeamFightCTable row, labelled with the localized team
			// name. Each child has one leaf per listed instance id, labelled with the localized
			// difficulty name and carrying the target info.
			TreeNodeProvider res = new TreeNodeProvider();

			var teamFightTable = SingletonGeneric<LoaderManager>.Instance.GetTable<TeamFightCTable>();
			var typeVoAry = teamFightTable.GetAll();
			for (int k = 0; k < typeVoAry.Count; k++)
			{
				var typeVo = typeVoAry[k];
				TreeNodeProvider typeNode = new TreeNodeProvider(new NodeData(SingletonGeneric<ResMan>.Instance.LoadCSV_Language(typeVo.teamName, false)));
				for (int j = 0; j < typeVo.instanceList.Count; j++)
				{
					int instanceId = typeVo.instanceList[j];
					var targetInfo = ClientDateBase.Instance()._GroupData.GetTeamTargetInfo(instanceId);
					// Writes the title onto the cached object, so the value is shared with every
					// other holder of that TeamTargetInfo.
					targetInfo.bigTitleName = typeVo.teamName;
					TreeNodeProvider smallTitleNode = new TreeNodeProvider(new NodeData(SingletonGeneric<ResMan>.Instance.LoadCSV_Language(targetInfo.difficultyName, false), targetInfo));
					typeNode.Add(smallTitleNode);
				}
				res.Add(typeNode);
			}
			return res;
		}
    }
}
