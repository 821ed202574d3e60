/*
 * Wraps every sign-in row in a C_Welfare_SignInfo, in table order, and builds a new list on each
 * GetAllData call.
 */
using System.Collections.Generic;
using Msg;
using UnityEngine;

public class SignCTable : BaseTable<SignCVO>
{
    public List<C_Welfare_SignInfo> GetAllData()
    {
        List<C_Welfare_SignInfo> list = new List<C_Welfare_SignInfo>();
        for (int i = 0; i < dataList.Count; i++)
        {
            C_Welfare_SignInfo info = new C_Welfare_SignInfo();
            info.SetInfo(dataList[i].Id);
            list.Add(info);
        }
        return list;
    }
}
