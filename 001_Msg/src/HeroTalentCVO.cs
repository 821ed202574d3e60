/*
 * Talent row for one hero at one quality: growth values scaled once at load, plus item and coin
 * lists parsed from '|'-separated strings.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroTalentCVO : IRow
{
    public int Id;
    public int HeroId;
    public int HeroQuality;
    public int heroColor;
    public int heroStar;
    public float hPTalent;
    public float atkTalent;
    public float defTalent;
    public float matkTalent;
    public float mdefTalent;
    public float speedTalent;
    public string RisingStarItem;
    public string ResolveGet;
    public string coinCost;
    public List<UI_struct.Map> _coinCost;
    public List<UI_struct.Map> risingStarItemList = new List<UI_struct.Map>();
    public List<UI_struct.Map> resolveGetList = new List<UI_struct.Map>();
    public override void FliterData()
    {
        // Each growth value is multiplied by its factor over 100000: HP by 15, attack and magic
        // attack by 2, speed by 1.5, and both defences by 1. Example: hPTalent 2 becomes 30.
        // Running this again would scale the values again.
        hPTalent = hPTalent / 100000f * 1500000f;
        atkTalent = atkTalent / 100000f * 200000f;
        defTalent = defTalent / 100000f * 100000f;
        matkTalent = matkTalent / 100000f * 200000f;
        mdefTalent = mdefTalent / 100000f * 100000f;
        speedTalent = speedTalent / 100000f * 150000f;

        resolveGetList.Clear();
        risingStarItemList.Clear();
        // "-1" gives a null list, which RisingStarItemList passes on; ResolveGet and coinCost are
        // always parsed.
        if (RisingStarItem != "-1")
        {        
            risingStarItemList = ConvertHelper.ConverStringToUIStructList(RisingStarItem, '|');
        }
        else
        {
            risingStarItemList = null;
        }
        
        resolveGetList = ConvertHelper.ConverStringToUIStructList(ResolveGet, '|');
        _coinCost = ConvertHelper.ConverStringToUIStructList(coinCost, '|');
    }
    public override int getKey()
    {
        return Id;
    }
}
