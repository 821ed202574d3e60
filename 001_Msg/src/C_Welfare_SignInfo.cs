/*
 * Wraps one sign-in row fetched by id from SignCTable; Reward is the integer list parsed from the
 * row's colon-separated string.
 */
using System.Collections.Generic;
using Msg;
using UnityEngine;

public class C_Welfare_SignInfo
{
    private SignCVO signCvo;
    public void SetInfo(int id)
    {
        signCvo = LoaderManager.Instance.GetTable<SignCTable>().Get(id);
    }
    public int Id {
        get { return signCvo.Id; }
    }
    public List<int> Reward {
        get { return signCvo._reward; }
    }
    public int DoubleCondition {
        get { return signCvo.DoubleCondition; }
    }
}
