/*
 * Holds how-to-play rows and returns them as battle hall wrappers; FliterData parses the
 * pipe-separated reward string unless it is "-1".
 */
using System.Collections.Generic;
using Msg;
using UnityEngine;

public class HowToPlayCTable : BaseTable<HowToPlayCVO>
{
    /// <summary>
    /// Each row id goes to C_BattleHallInfo.SetInfo, which looks it up in BattleHallCTable. The
    /// entry is dropped when that row's Sort is -1.
    /// </summary>
    public List<C_BattleHallInfo> GetAllData()
    {
        List<C_BattleHallInfo> ret = new List<C_BattleHallInfo>();
        
        for (int i = 0; i < dataList.Count; i++)
        {
            C_BattleHallInfo _item = new C_BattleHallInfo();
            _item.SetInfo(dataList[i].Id);
            if (_item.SortId != -1)
            {
                ret.Add(_item);
            }
        }
        return ret;
    }
}

public class HowToPlayCVO : IRow
{
    public int Id;
    public int Sort;
    public int OnceScore;
    public int MaxScore;
    public int HumNpcID;
    public int OrcNpcID;
    public string icon;
    public string activeName;
    public string activeDes;
    public string reward;
    public int jumpUIType;
    public int jumpUI;
    public List<int> _reward;
    public override int getKey()
    {
        return Id;
    }

    public override void FliterData()
    {
        // For "-1", _reward stays unset and reward itself becomes null.
        if (reward != "-1")
        {
            _reward = ConvertHelper.ConverStringToIntegerList(reward, '|');
        }
        else
        {
            reward = null;
        }

    }
}
