/*
 * Pairs one carnival row, fetched by id from CarnivalCTable, with a progress value that lives only
 * in this instance. SetInfo fills the config side. SyncCurrentValue overwrites the progress, which
 * stays 0 until it is first synced.
 */
using System.Collections.Generic;
using Msg;
using UnityEngine;

public class C_Welfare_CarnivalInfo
{
    private int currentValue;
    private CarnivalCVO carnivalCvo;

    public void SetInfo(int id)
    {
        carnivalCvo = LoaderManager.Instance.GetTable<CarnivalCTable>().Get(id);
    }

    public void SyncCurrentValue(int newValue)
    {
        currentValue = newValue;
    }
    public int Id {
        get { return carnivalCvo.Id; }
    }
    public int Day {
        get { return carnivalCvo.day;}
    }
    public int Condition { get { return carnivalCvo.condition; } }
    public int ConditionValue { get { return carnivalCvo.conditionValue; } }

    /// <summary>
    /// This is the list parsed from the row's Reward string when the row was filtered.
    /// </summary>
    public List<UI_struct.Map> Reward {
        get
        {
            return carnivalCvo._reward;
        }
    }
    public int CurrentValue {
        get { return currentValue; }
    }
}
