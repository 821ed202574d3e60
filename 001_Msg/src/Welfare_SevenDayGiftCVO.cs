/*
 * Holds one seven-day gift row per camp and day; FliterData parses the pipe-separated Reward
 * string into _reward, which is null before that.
 */
using System.Collections.Generic;
using Msg;
using UnityEngine;

public class Welfare_SevenDayGiftCVO : IRow
{
    public int id;
    public string Reward;
    public int Day;
    public int camp;

    public List<UI_struct.Map> _reward;

    public override int getKey()
    {
        return id;
    }

    public override void FliterData()
    {
        _reward = ConvertHelper.ConverStringToUIStructList(Reward, '|');
    }
}
