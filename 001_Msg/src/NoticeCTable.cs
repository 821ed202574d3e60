/*
 * Notice table with a lookup by type and sort.
 */
using UnityEngine;

public class NoticeCTable : BaseTable<NoticeCVO>
{
    public NoticeCTable()
    {
    }

    public C_Csv_NoticeInfo GetDataByType_Sort(int type,int sort)
    {
        C_Csv_NoticeInfo result = new C_Csv_NoticeInfo();
        for (int i = 0; i < dataList.Count; i++)
        {
            // The loop has no break, so the last matching row wins. With no match, the returned
            // info has no row, and reading its properties throws.
            if(dataList[i].type == type && dataList[i].sort == sort)
            {
                result.SetInfo(dataList[i].id);
            }
        }
        return result;
    }
}
