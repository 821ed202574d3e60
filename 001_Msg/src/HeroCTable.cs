/*
 * Hero config table keyed by Id. GetAllHeroData builds a fresh, unowned C_HeroInFo for each row,
 * in sheet order, on every call.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 英雄配置表
/// </summary>
public class HeroCTable : BaseTable<HeroCVO>
{
    public List<C_HeroInFo> GetAllHeroData()
    {
        List<C_HeroInFo> heroList = new List<C_HeroInFo>();
        for (int i = 0; i < dataList.Count; i++)
        {
            C_HeroInFo hero = new C_HeroInFo();
            hero.InitHeroCVOData(dataList[i].Id);
            heroList.Add(hero);
        }
        return heroList;
    }
}
