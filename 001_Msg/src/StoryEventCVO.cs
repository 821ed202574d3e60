using System;
using System.Collections.Generic;

public class StoryEventCVO : IRow
{
    /// <summary>
    /// ID
    /// </summary>
    public int ID;
    /// <summary>
    /// 事件类型，1战斗事件，2NPC事件，3剧情对话事件
    /// </summary>
    public int IncidentType;
    /// <summary>
    /// 事件ID
    /// </summary>
    public int IncidentID;
    /// <summary>
    /// NPCID，如果没有NPC事件则填-1，如果有NPC事件则填npc表中的对应ID
    /// </summary>
    public int NPCID;
    /// <summary>
    /// 解锁条件，服务器用
    /// </summary>
    public string Condition;
    /// <summary>
    /// 消耗精力值
    /// </summary>
    public int spiritNeed;
    /// <summary>
    /// 挑战次数
    /// </summary>
    public int Time;
    /// <summary>
    /// 所属剧情ID
    /// </summary>
    public int StoryID;
    /// <summary>
    /// 在剧情中的排所位置
    /// </summary>
    public int StorySort;
    /// <summary>
    /// 事件点
    /// </summary>
    public int point;
    public string prefab;
    /// <summary>
    /// 背景等级
    /// </summary>
    public int level;
    /// <summary>
    /// 掉落预览，填装备ID，武将ID，道具ID，掉落全部以英雄骨架遵照客户端设计添加到掉落包内
    /// </summary>
    public string DropShow;
    /// <summary>
    /// 开启自动战斗条件
    /// </summary>
    public string Clear;
    /// <summary>
    /// 星星奖励条件
    /// </summary>
    public string StarReward;
    /// <summary>
    /// 建议战力，-1表示无建议值，如果是正数则以250W为1等级的形式递增
    /// </summary>
    public int Force;

    /// <summary>
    /// 掉落预览，填装备ID，武将ID，道具ID，掉落全部以英雄骨架遵照客户端设计添加到掉落包内
    /// </summary>
    public List<int> dropShow;
    /// <summary>
    /// 开启自动战斗条件
    /// </summary>
    public string[] clearList;

    public List<int> starReward;
    
    public override int getKey()
    {
        return ID;
    }

    /// <summary>
    /// starReward is created fresh on each call. "-1" becomes [-1], and any other value is split on
    /// ':'. DropShow and Clear are split on '|'.
    /// </summary>
    public override void FliterData()
    {
        starReward = new List<int>();
        dropShow = ConvertHelper.ConverStringToIntegerList(DropShow, '|');
        clearList = ConvertHelper.ConverStringToArrary(Clear, '|');
        if (StarReward.Equals("-1"))
        {
            starReward.Add(-1);
        }
        else
        {
            starReward = ConvertHelper.ConverStringToIntegerList(StarReward, ':');
        }
    }
}
