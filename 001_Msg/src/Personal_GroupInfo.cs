/*
 * Plain data holders for team play. Personal_GroupInfo is one member, read out of a TeamInfo
 * message by index. Team_GroupInfo is a team with an id, leader, type and an ordered member list.
 * TeamTargetInfo describes one selectable team target for the target menu.
 */
using Msg;
using System;
using System.Collections.Generic;
using UnityEngine;
using SetData;
using System.Linq;
using Attr = UI_struct.Attr;
using Map = UI_struct.Map;
using String = UI_struct.String;


//多人组队部分 个人
public class Personal_GroupInfo
{
    private string name;
    private int roleId;
    private int icon;
    private List<Map> teamInfo;
    private int level;

    private int mFightValue;
    private string mLegionName;

    public Personal_GroupInfo()
    {
    }

    public void SetInfo(Msg.TeamInfo teamInfo, int index)
    {
        SetIcon(teamInfo.icon[index]);

        // The name list may be shorter than the others, and a missing or empty name falls back to
        // a localized default name. The other lists are indexed directly, so each must have an
        // entry at this index.
        string nameStr = teamInfo.name.Count <= index ? string.Empty : teamInfo.name[index];
        if (!string.IsNullOrEmpty(nameStr))
        {
            SetName(nameStr);
        }
        else
        {
            SetName(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("PlayerName1", false));
        }

        SetRoleId(teamInfo.roleId[index]);
        SetTeamInfo(teamInfo.formation[index]);
        SetLv(teamInfo.lv[index]);
        mFightValue = teamInfo.capacity[index];
        mLegionName = teamInfo.legionName[index];
    }

    public void SetName(string name)
    {
        this.name = name;
    }
    public void SetRoleId(int id)
    {
        roleId = id;
    }
    public void SetIcon(int icon)
    {
        this.icon = icon;
    }
    public void SetLv(int level)
    {
        this.level = level;
    }
    public void SetTeamInfo(TeamFormation teamFormation)
    {
        // A new list is made on every call, so a null formation leaves an empty list, not null.
        teamInfo = new List<Map>();
        if (teamFormation == null)
        {
            return;
        }
        for (int i = 0; i < teamFormation.heroId.Count; i++)
        {
            // Pairs each hero id with the quality at the same index, so the quality list must be
            // at least as long as the hero list.
            teamInfo.Add(new Map(teamFormation.heroId[i], teamFormation.quality[i]));
        }
    }
    public void SetPersonState(GroupPersonState state)
    {
    }
    public string Name
    {
        get
        {
            return name;
        }
    }
    public int RoleId
    {
        get
        {
            return roleId;
        }
    }
    public int Icon
    {
        get
        {
            return icon;
        }
    }
    public List<Map> TeamInfo
    {
        get
        {
            return teamInfo;
        }
    }
    public int Level
    {
        get
        {
            return level;
        }
    }

    public int fightValue
    {
        get { return mFightValue; }
    }

    public string legionName
    {
        get { return mLegionName; }
    }

}

/// <summary>
/// 小标题数据 队伍目标
/// </summary>
public class TeamTargetInfo
{
	/// <summary>
	/// Filled by GroupData.GetTeamTargetInfo, except bigTitleName, which
	/// GroupData.GetTargetInitMenuData sets.
	/// </summary>
	public int id;
	public int idType;
	public string idName;
	public int instanceId;
	public string difficultyName;
	public string instanceName;
	public string bigTitleName;
	public int instatnceRestrictLv;
	public int instanceRestrictFightCount;
	public int instanceRestrictPlayerNum;
	public List<int> instatnceAwardList;
}


//队伍级
public class Team_GroupInfo
{
    private int mTeamId;
    private int mLeaderPlayerId;
    private int mTeamType;

    /// <summary>
    /// Order matters: GroupData.IsTeamLeader takes index 0 as the leader, and indexes are reported
    /// as team positions.
    /// </summary>
    private List<Personal_GroupInfo> teamGroupInfoList = new List<Personal_GroupInfo>();

    public List<Personal_GroupInfo> TeamGroupInfoList
    {
        get
        {
            // Returns the live list, which GroupData adds to, removes from and clears directly.
            return teamGroupInfoList;
        }
    }


    public void AddInfo(Personal_GroupInfo personalGroupInfo)
    {
        teamGroupInfoList.Add(personalGroupInfo);
    }

    public int teamId
    {
        get
        {
            return mTeamId;
        }
        set
        {
            mTeamId = value;
        }
    }
    public int leaderPlayerId//队长id
    {
        get
        {
            return mLeaderPlayerId;
        }
        set
        {
            mLeaderPlayerId = value;
        }
    }
    public int teamType
    {
        get
        {
            return mTeamType;
        }
        set
        {
            mTeamType = value;
        }
    }

    public Personal_GroupInfo getPersonByRoleId(int roleId)
    {
        Personal_GroupInfo info = null;
        // Scans the whole list, so on duplicate role ids the last match is returned; null when
        // none matches.
        for (int i = 0; i < teamGroupInfoList.Count; i++)
        {
            if (teamGroupInfoList[i].RoleId == roleId)
            {
                info = teamGroupInfoList[i];
            }
        }
        return info;
    }
}
