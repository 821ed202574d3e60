/*
 * Talent table whose GetData scans for the first row matching both hero id and quality, returning
 * null without logging when none matches.
 */
using UnityEngine;

public class HeroTalentCTable : BaseTable<HeroTalentCVO>
{
    public HeroTalentCVO GetData(int heroId, int heroQuality)
    {
        for (int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i].HeroId == heroId && dataList[i].HeroQuality == heroQuality)
            {
                return dataList[i];
            }
        }
        return null;
    }
}
