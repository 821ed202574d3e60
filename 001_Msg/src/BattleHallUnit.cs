/*
 * Turns loaded battle hall rows into per-row wrappers for display. BattleHallCTable walks its rows
 * and builds a C_BattleHallInfo for each id, keeping only those whose sort value isn't -1. Each
 * wrapper fetches its row again from the loaded table by id and exposes the row's fields
 * read-only.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg;
public class BattleHallCTable : BaseTable<BattleHallCVO>
{
    /// <summary>
    /// Builds a new list in table order on each call and leaves out any row with Sort -1, so rows
    /// with Sorts 3, -1, 1 give two entries: 3, then 1.
    /// </summary>
    public List<C_BattleHallInfo> GetAllData()
    {
        List<C_BattleHallInfo> ret = new List<C_BattleHallInfo>();
 
        for (int i = 0; i < dataList.Count; i++)
        {
            C_BattleHallInfo _item = new C_BattleHallInfo();
            _item.SetInfo(dataList[i].Id);
            if (_item.SortId != -1)
            {
                ret.Add(_item);
            }
        }
        return ret;
    }
}

public class BattleHallCVO : IRow
{
    public int Id;
    public int Sort;
    public string Image;
    public string BattleName;
    public int JumpUItype;
    public int JumpUI;

    public override int getKey()
    {
        return Id;
    }
}
public class C_BattleHallInfo
{
    /// <summary>
    /// This is null until SetInfo runs, and every getter below reads through it.
    /// </summary>
    private BattleHallCVO _diBattleHallCvo;
    public void SetInfo(int id)
    {
        _diBattleHallCvo = LoaderManager.Instance.GetTable<BattleHallCTable>().Get(id);
    }
    public int Id
    {
        get { return _diBattleHallCvo.Id; }
    }
    public int SortId
    {
        get { return _diBattleHallCvo.Sort; }
    }
    public string Icon
    {
        get { return _diBattleHallCvo.Image;}
    }
    public string Name
    {
        get { return _diBattleHallCvo.BattleName; }
    }

    public int JumpUiType
    {
        get { return _diBattleHallCvo.JumpUItype; }
    }
    public int JumpUi
    {
        get { return _diBattleHallCvo.JumpUI; }
    }
}
