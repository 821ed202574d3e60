/*
 * Tavern table with a lookup by camp.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroTavernCTable : BaseTable<HeroTavernCVO>
{
    /// <summary>
    /// 根据阵营获得英雄id的集合
    /// </summary>
    /// <param name="camp"></param>
    /// <returns></returns>
    public List<int> GetHeroIdListByCamp(int camp) {
        // Returns the hero id list of the first row whose camp matches, read through a
        // C_HeroTavernInfo built from that row's id. With no match, it logs and returns null.
        for (int i = 0; i < dataList.Count; i++) {
            if (dataList[i].camp == camp) {
                C_HeroTavernInfo heroTavern = new C_HeroTavernInfo();
                heroTavern.SetInfo( dataList[i].id );
                return heroTavern.HeroIdList;
            }
        }
        Logger.LogError(string.Format("Camp {0}is Not Exsit",camp));
        return null;
    }
}
