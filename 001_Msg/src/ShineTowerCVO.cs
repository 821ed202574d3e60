/*
 * Holds one shine tower row. FliterData parses the pipe-separated Reward and CoinReward strings
 * into rewardMaps and coinrewardMaps, replacing the empty lists created at construction.
 */
using System.Collections.Generic;
using Msg;
using UnityEngine;

public class ShineTowerCVO : IRow
{
    public int id;
    public string name;
    public string Reward;
    public string CoinReward;
    public string heroPanelPrefab;
    public List<UI_struct.Map> rewardMaps = new List<UI_struct.Map>();
    public List<UI_struct.Map> coinrewardMaps = new List<UI_struct.Map>();
    public int HeroLevel;
    public override int getKey()
    {
        return id;
    }

    public override void FliterData()
    {
        rewardMaps = ConvertHelper.ConverStringToUIStructList(Reward, '|');
        coinrewardMaps = ConvertHelper.ConverStringToUIStructList(CoinReward, '|');
    }
}
