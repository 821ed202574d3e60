/*
 * Tavern row keyed by id; FliterData parses the '|'-separated heroId string into heroIdList, the
 * list that the tavern lookups return.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroTavernCVO:IRow
{
    public int id;
    public int version;
    public int camp;
    public string heroId;
    public List<int> heroIdList;
    public override int getKey()
    {
        return id;
    }

    public override void FliterData()
    {
        base.FliterData();
        heroIdList = ConvertHelper.ConverStringToIntegerList(heroId, '|');
    }
}
