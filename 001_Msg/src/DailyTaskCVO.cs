/*
 * Loads daily task rows and wraps them for display. DailyTaskCVOCTable creates one DailyTaskInfo
 * per row, and each wrapper fetches its row again by id; the table then sorts the wrappers by
 * Sort. DailyTaskCVO turns its pipe-separated JumpUI string into jumpUiList when filtered.
 * DailyTaskInfo adds a progress value held per instance.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Msg;

public class DailyTaskCVOCTable : BaseTable<DailyTaskCVO>
{
    public List<DailyTaskInfo> GetAllData()
    {
        List<DailyTaskInfo> ret = new List<DailyTaskInfo>();
    
        for (int i = 0; i < dataList.Count; i++)
        {
            DailyTaskInfo _item = new DailyTaskInfo();
            _item.SetInfo(dataList[i].Id);
            ret.Add(_item);
        }
        // OrderBy is a stable sort, so rows with equal Sort keep their table order. For example,
        // Sorts 2, 1, 2 come out as 1, then the two 2s in their original order.
        ret = ret.OrderBy(info =>info.Sort).ToList();
        return ret;
    }

}
public class DailyTaskCVO : IRow
{
    public int Id;
    public int Sort;
    public int OnceScore;
    public int MaxScore;
    public string ActiveDes;
    public string FunctionIcon;
    public int JumpUItype;
    public string JumpUI;

    //JumpUI
    public List<int> jumpUiList;

    public override int getKey()
    {
        return Id;
    }

    public override void FliterData()
    {
        // Runs the base filtering first and only then fills jumpUiList.
        base.FliterData();
        jumpUiList = ConvertHelper.ConverStringToIntegerList(JumpUI, '|');
    }
}
public class DailyTaskInfo
{
    private DailyTaskCVO _dailyTaskCvo;

    private int currentValue;

    public void SetInfo(int id)
    {
        _dailyTaskCvo = LoaderManager.Instance.GetTable<DailyTaskCVOCTable>().Get(id);
    }
    /// <summary>
    /// Replaces the progress outright; it stays 0 until this is first called.
    /// </summary>
    public void UpateProgress(int value)
    {
        currentValue = value;
    }
    public int CurrentValue
    {
        get { return currentValue; }
    }
    public int Id
    {
        get { return _dailyTaskCvo.Id; }
    }
    public int Sort
    {
        get { return _dailyTaskCvo.Sort; }
    }
    public int OnceScore
    {
        get { return _dailyTaskCvo.OnceScore; }
    }
    public int MaxScore
    {
        get { return _dailyTaskCvo.MaxScore; }
    }
    public string ActiveDes
    {
        get { return _dailyTaskCvo.ActiveDes; }
    }
    public string FunctionIcon
    {
        get { return _dailyTaskCvo.FunctionIcon; }
    }
    public int JumpUItype
    {
        get { return _dailyTaskCvo.JumpUItype; }
    }
    public List<int> JumpUI
    {
        get { return _dailyTaskCvo.jumpUiList;  }
    }
}
