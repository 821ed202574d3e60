/*
 * Holds one carnival row; FliterData parses the pipe-separated Reward string into _reward,
 * replacing the empty list created at construction.
 */
using System.Collections.Generic;
using Msg;
using UnityEngine;

public class CarnivalCVO : IRow
{
    public int Id;
    public int day;
    public int condition;
    public int conditionValue;
    public string Reward;
    public List<UI_struct.Map> _reward = new List<UI_struct.Map>();
    public override int getKey()
    {
        return Id;
    }

    public override void FliterData()
    {
        _reward = ConvertHelper.ConverStringToUIStructList(Reward, '|');
    }
}
