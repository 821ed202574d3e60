/*
 * Finds the seven-day gift row for a given camp and day.
 */
using Msg;
using UnityEngine;

public class Welfare_SevenDayGiftCTable : BaseTable<Welfare_SevenDayGiftCVO>
{
    /// <summary>
    /// Returns the first row matching both values in table order; with no match it logs an error
    /// and returns null.
    /// </summary>
    public Welfare_SevenDayGiftCVO GetInfoByIdAndCamp(int camp, int day)
    {
        for(int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i].camp == camp && dataList[i].Day == day)
            {
                return  dataList[i];
            }
        }
        Logger.LogError(string.Format("Camp {0}....Id {1} Can't Find Data", camp, day));
        return null;
    }
}
