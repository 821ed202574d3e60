/*
 * Builds and caches the section views for the player's current camp.
 */
using System.Collections.Generic;

public class SectioInfoCTable : BaseTable<SectioInfoCVO>
{
    //缓存戎人阵营的数据
    Dictionary<int, List<C_SectioInfo>> cache_data = new Dictionary<int, List<C_SectioInfo>>();
    /// <summary>
    /// Results are cached per camp value read from ClientDateBase, so a camp change builds a
    /// separate list instead of reusing the old one. The cached list is shared, and the rows are
    /// scanned only on the first call for each camp.
    /// </summary>
    public List<C_SectioInfo> GetCurrentCampData()
    {
        if (cache_data.ContainsKey(ClientDateBase.Instance().PlayerInfoData.Camp))
        {
            return cache_data[ClientDateBase.Instance().PlayerInfoData.Camp];
        }
        else
        {
            List<C_SectioInfo> tempList = new List<C_SectioInfo>();
            for (int i = 0; i < dataList.Count; i++)
            {
                if (dataList[i].Camp == ClientDateBase.Instance().PlayerInfoData.Camp)
                {
                    C_SectioInfo tempData = new C_SectioInfo();
                    // Each SetInfo also loads every story event of its section, so building a list
                    // costs one event load per event id.
                    tempData.SetInfo(dataList[i].ID);
                    tempList.Add(tempData);
                }
            }
            cache_data.Add(ClientDateBase.Instance().PlayerInfoData.Camp,tempList);
            return tempList;
        }
    }
}
