/*
 * Wraps one section row and derives its battle events from it. SetInfo fetches the row from
 * SectioInfoCTable by id. It then loads each event id in the row's event list through ResMan and
 * keeps those whose IncidentType is 1. Every other property reads straight from the fetched row,
 * so SetInfo must run before any of them.
 */
using System.Collections.Generic;
using UnityEngine;

public class C_SectioInfo
{
    SectioInfoCVO _sectioInfoCvo;
    /// <summary>
    /// 剧情总点数
    /// </summary>
    int _totalBattlePoint=0;

    /// <summary>
    /// 战斗点Id列表
    /// </summary>
    List<int> _battleEventList = new List<int>();

    public void SetInfo(int id)
    {
        _sectioInfoCvo = SingletonGeneric<LoaderManager>.Instance.GetTable<SectioInfoCTable>().Get(id);

        // Both are reset here so that calling SetInfo again for another id does not add to the
        // previous section's results. After the loop the count always equals the battle list's
        // length.
        _battleEventList.Clear();
        _totalBattlePoint = 0;
        for (int i = 0; i < _sectioInfoCvo._eventList.Count; i ++)
        {
            C_StoryEventInfo csvStoryEvent = SingletonGeneric<ResMan>.Instance.LoadCsv_StoryEventInfo(_sectioInfoCvo._eventList[i]);
    
            // Example: events 101, 102 and 103, where only 101 and 103 have type 1, give the list
            // 101, 103 and a total of 2.
            if (csvStoryEvent.IncidentType == 1)
            {
                _battleEventList.Add(csvStoryEvent.Id);
                _totalBattlePoint++;
            }
        }
    }
    
  
    public int TotalBattlePoint
    {
        get { return _totalBattlePoint; }
    }

    public List<int> BattleEventList
    {
        get { return _battleEventList; }
    }

    /// <summary>
    /// 所属源氏id
    /// </summary>
    public int Storyid
    {
        get { return _sectioInfoCvo.StoryId; }
    }

    /// <summary>
    /// 事件列表
    /// </summary>
    public List<int> EventList
    {
        get { return _sectioInfoCvo._eventList; }
    }

    public string Resource
    {
        get { return _sectioInfoCvo.resource; }
    }

    public string Name
    {
        get { return _sectioInfoCvo.name; }
    }

    public List<UI_struct.Map> Vector2List
    {
        get { return _sectioInfoCvo._vector2List; }
    }

    public UI_struct.Map ModelPosition
    {
        get { return _sectioInfoCvo._modelPosition; }
    }

    // (需要等级,需要关卡id,获得宝箱星数量)
    public UI_struct.Map Condition
    {
        get { return _sectioInfoCvo._condition; }
    }


    public UI_struct.Map StarOpen
    {
        get { return _sectioInfoCvo._starOpen; }
    }

}
