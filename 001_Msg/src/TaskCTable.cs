/*
 * Defines the task table and its row type. TaskCVO.FliterData turns the pipe-separated NextID,
 * ConditionValue and JumpUI strings into integer lists. It also parses the two reward strings into
 * id/value pairs, so TaskInfo can read all of them without further parsing.
 */
using System;
using System.Collections.Generic;
using Msg;
using UnityEngine;

public class TaskCTable : BaseTable<TaskCVO>
{
    
}

public class TaskCVO : IRow
{
    public int Id;
    public string NextID;
    public int TaskCondition;
    public string ConditionValue;
    public int JumpUItype;
    public string JumpUI;
    public int NPC;
    public int DialogID;
    public string TastRewardItem;
    public string TastRewardCoin;
    public string TaskDes;
    public string TaskIcon;
    public int GuideID;
    public int TaskNum;
    public int GuildTask;
    public int TaskType;
    public int ActivePoint;
    public int AchieveTab;
    public string TaskName;
    public string TaskSlogan;
    public int UiID;

    //下一个任务Id
    public List<int> _nextID = new List<int>();
    public List<int> _conditionValue;
    public List<int> _jumpUI;
    public List<IntMap> taskRewardItem = new List<IntMap>();
    public List<IntMap> taskRewardCoin = new List<IntMap>();

    public override int getKey()
    {
        return Id;
    }

    public override void FliterData()
    {
        _nextID = ConvertHelper.ConverStringToIntegerList(NextID,'|');
        _conditionValue = ConvertHelper.ConverStringToIntegerList(ConditionValue, '|');
        _jumpUI = ConvertHelper.ConverStringToIntegerList(JumpUI, '|');

        //taskRewardItem

        taskRewardItem.Clear();
        // Each '|' entry must be "id:value" with two integers; "1001:5|1002:3" gives the pairs
        // (1001, 5) and (1002, 3). A missing value or a non-number makes the indexing or int.Parse
        // throw.
        string[] _listStrings = TastRewardItem.Split('|');
        for (int i = 0; i < _listStrings.Length; i++)
        {
            IntMap _itemMap = new IntMap();//Map
            string[] _intStrings = _listStrings[i].Split(':');
            _itemMap.key = int.Parse(_intStrings[0]);//Id
            _itemMap.value = int.Parse(_intStrings[1]);//value
            taskRewardItem.Add(_itemMap);
        }
        //taskRewardCoin

        taskRewardCoin.Clear();
        string[] item = TastRewardCoin.Split('|');

        // A coin string whose first entry is "-1" means no coin reward. The list then becomes null
        // rather than empty, so readers must check for null.
        if (item[0] == "-1")
        {
            taskRewardCoin = null;
        }
        else
        {
            for (int i = 0; i < item.Length; i++)
            {
                IntMap itemMap = new IntMap();//Map
                string[] intStrings = item[i].Split(':');
                itemMap.key = int.Parse(intStrings[0]);//Id
                itemMap.value = int.Parse(intStrings[1]);//value
                taskRewardCoin.Add(itemMap);
            }
        }
    }
}
