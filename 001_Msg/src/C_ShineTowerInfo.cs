/*
 * Wraps one shine tower row, fetched by id from ShineTowerCTable, and exposes its level, name,
 * prefab and reward lists, which are parsed when the row is filtered. SetInfo must run first,
 * because every getter reads the fetched row.
 */
using System.Collections.Generic;
using Msg;
using UnityEngine;

public class C_ShineTowerInfo
{
    private ShineTowerCVO shineTowerCvo;

    public void SetInfo(int id)
    {
        shineTowerCvo = LoaderManager.Instance.GetTable<ShineTowerCTable>().Get(id);
    }

    public int MonsterLv { get { return shineTowerCvo.HeroLevel; } }
    public int Id { get { return shineTowerCvo.id; } }
    public string Name { get { return shineTowerCvo.name; } }
    /// <summary>
    /// Returns the row's own list object, not a copy.
    /// </summary>
    public List<UI_struct.Map> RewardMaps
    {
        get { return shineTowerCvo.rewardMaps; }
    }
    public List<UI_struct.Map> CoinRewardMaps
    {
        get { return shineTowerCvo.coinrewardMaps; }
    }
    public string HeroPanelPrefab
    {
        get{ return shineTowerCvo.heroPanelPrefab;}
    }
}
