/*
 * Read-only view of one story event row. SetInfo fetches the row from StoryEventCTable by id and
 * every property reads from it, so reading a property before SetInfo dereferences a null row. The
 * list and array properties return the row's own collections, which were built when the row was
 * filtered.
 */
using System.Collections.Generic;
using UnityEngine;

public class C_StoryEventInfo
{
    StoryEventCVO storyEventCvo;

    public void SetInfo(int id)
    {
        storyEventCvo = SingletonGeneric<LoaderManager>.Instance.GetTable<StoryEventCTable>().Get(id);
    }

    /// <summary>
    /// 事件ID
    /// </summary>
    public int Id
    {
        get { return storyEventCvo.ID; }
    }

    /// <summary>
    /// 事件类型，1战斗事件，2NPC事件，3剧情对话事件
    /// </summary>
    public int IncidentType
    {
        get { return storyEventCvo.IncidentType; }
    }

    /// <summary>
    /// NPCID，如果没有NPC事件则填-1，如果有NPC事件则填npc表中的对应ID
    /// </summary>
    public int NPCID
    {
        get { return storyEventCvo.NPCID; }
    }

    /// <summary>
    /// 事件ID
    /// </summary>
    public int IncidentId
    {
        get { return storyEventCvo.IncidentID; }
    }

    /// <summary>
    /// 消耗精力值
    /// </summary>
    public int SpiritNeed
    {
        get { return storyEventCvo.spiritNeed; }
    }

    /// <summary>
    /// 挑战次数
    /// </summary>
    public int Challegetime
    {
        get { return storyEventCvo.Time; }
    }

    /// <summary>
    /// 建议战力，-1表示无建议值，如果是正数则以250W为1等级的形式递增
    /// </summary>
    public int Force
    {
        get { return storyEventCvo.Force; }
    }

    /// <summary>
    /// 所属剧情ID
    /// </summary>
    public int StoryId
    {
        get { return storyEventCvo.StoryID; }
    }

    
    /// <summary>
    /// 事件点
    /// </summary>
    public int Point
    {
        get { return storyEventCvo.point; }
    }

    public string Prefab
    {
        get { return storyEventCvo.prefab; }
    }
    
    /// <summary>
    /// 背景等级
    /// </summary>
    public int Level
    {
        get { return storyEventCvo.level; }
    }

    /// <summary>
    /// Integer ids parsed from the row's '|'-separated drop text.
    /// </summary>
    public List<int> DropShow
    {
        get { return storyEventCvo.dropShow; }
    }

    /// <summary>
    /// The row's '|'-separated clear text, split into strings.
    /// </summary>
    public string[] ClearList
    {
        get { return storyEventCvo.clearList; }
    }

    /// <summary>
    /// Holds a single -1 when the source text is "-1"; otherwise it holds the ':'-separated
    /// integers from that text.
    /// </summary>
    public List<int> StarReward
    {
        get { return storyEventCvo.starReward; }
    }

    public int StorySort
    {
        get { return storyEventCvo.StorySort; }
    }
}
