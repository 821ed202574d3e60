using System.Collections.Generic;
using UnityEngine;

public class SectioInfoCVO : IRow
{
    /// <summary>
    /// ID
    /// </summary>
    public int ID;
    /// <summary>
    /// ID
    /// </summary>
    public int StoryId;
    /// <summary>
    /// 阵营
    /// </summary>
    public int Camp;
    /// <summary>
    /// 包含事件id列表
    /// </summary>
    public string Event;
    /// <summary>
    /// 开启条件，json结构 {"条件类型1"："条件内容1"，"条件类型2"："条件内容2"}
    /// </summary>
    public string Condition;
    /// <summary>
    /// 一条源氏内打到第几章节开启下一章节
    /// </summary>
    public string Staropen;
    /// <summary>
    /// 底图文件名
    /// </summary>
    public string resource;

    public string name;

    /// <summary>
    /// 点的坐标 按顺序
    /// </summary>
    public string PointPosition;

    /// <summary>
    /// 模型动画位置
    /// </summary>
    public string ModelPosition;

    public List<int> _eventList;
//按顺序点坐标
    public List<UI_struct.Map> _vector2List;

    public UI_struct.Map _modelPosition;

    public UI_struct.Map _condition;

    public UI_struct.Map _starOpen;

    public override int getKey()
    {
        return ID;
    }

    /// <summary>
    /// Events and point positions split on '|'. The model position, condition and star-open cells
    /// split on ':' into one map each.
    /// </summary>
    public override void FliterData()
    {
        _eventList = new List<int>();
        _eventList = ConvertHelper.ConverStringToIntegerList(Event,'|');
//按顺序点坐标
        _vector2List = ConvertHelper.ConverStringToUIStructList(PointPosition, '|');

        _modelPosition = ConvertHelper.ConverStringToUIStruct(ModelPosition, ':');

        // (需要等级,需要关卡id,获得宝箱星数量)
        _condition = ConvertHelper.ConverStringToUIStruct(Condition, ':');

        _starOpen = ConvertHelper.ConverStringToUIStruct(Staropen, ':');
    }
}
