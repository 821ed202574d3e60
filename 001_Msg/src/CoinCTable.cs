/*
 * Defines the coin table and its rows, plus the reward tables used by arena and ladder screens and
 * a shared wrapper for their rows. Coin and reward rows turn delimited text columns into lists in
 * FliterData. DanRewardCTable and LadderRewardCTable both hold DanRewardCVO rows, so
 * C_Common__Reward can wrap a row from either one. Which table it reads depends on the set method
 * that was called.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CoinCTable : BaseTable<CoinCVO>
{
    public CoinCTable()
        : base()
    {
    }

    #region internal method

    #endregion
}

#region VO

[Serializable]
public class CoinCVO : IRow
{
    //property
    public int Id;
    public string CoinIcon;
    public int IniNum;
    public int MaxNum;
    public string FunctionDes;
    public string ItemDes;
    public string ItemName;
    public int JumpUItype;
    public string JumpValue;
    public int Npc;

    /// <summary>
    /// Raw texts that FliterData parses into the _jump lists below, with '|' between entries and
    /// ':' inside each entry.
    /// </summary>
    public string JumpUI;
    public string JumpDes;
    public UI_struct.MapList<int> _jumpUI;
    public UI_struct.MapList<string> _jumpDes;
    public UI_struct.MapList<int> _jumpvalue;

    //custom
    public int Count;

    public override int getKey()
    {
        return Id;
    }

    public override void FliterData()
    {
        base.FliterData();
        // JumpUI and JumpValue parse to int map lists and JumpDes to a string map list, all with
        // the same separators.
        _jumpUI = ConvertHelper.ConverStringToUIMapListStruct(JumpUI, '|', ':');

        _jumpDes = ConvertHelper.ConverStringToUIMapListStruct_String(JumpDes, '|', ':');

        _jumpvalue = ConvertHelper.ConverStringToUIMapListStruct(JumpValue, '|', ':');
    }
}

#endregion


#region UI Data

/// <summary>
/// Wraps one DanRewardCVO. SetArenainfo reads it from DanRewardCTable and SetladderInfo reads it
/// from LadderRewardCTable, and a later call replaces the row set by an earlier one. The getters
/// read the stored row, so one of the set methods must run first.
/// </summary>
public class C_Common__Reward
{
    private DanRewardCVO danRewardCvo;
    public C_Common__Reward()
    {
    }

    public void SetArenainfo(int id)
    {
        danRewardCvo = SingletonGeneric<LoaderManager>.Instance.GetTable<DanRewardCTable>().Get(id);
    }

    public void SetladderInfo(int id)
    {
        danRewardCvo = SingletonGeneric<LoaderManager>.Instance.GetTable<LadderRewardCTable>().Get(id);
    }

    public int Id {
        get { return danRewardCvo.Id; }
    }
    public string Dan {
        get { return danRewardCvo.dan; }
    }

    public string DanNum {
        get { return danRewardCvo.danNum; }
    }

    public int MinScrore {
        get { return danRewardCvo.MinScore; }
    }

    public int MaxScore {
        get { return danRewardCvo.maxScore; }
    }

    /// <summary>
    /// Success and Fail return the int lists parsed in FliterData, not the raw strings.
    /// </summary>
    public List<int> Success {
        get { return danRewardCvo._success; }
    }

    public int SuccessScore {
        get { return danRewardCvo.successScore; }
    }

    public List<int> Fail
    {
        get { return danRewardCvo._fail; }
    }

    public int FailScore {
        get { return danRewardCvo.failScore; }
    }

    public List<UI_struct.Map> ItemReward
    {
        get { return danRewardCvo._itemReward; }
    }

    public string DanName {
        get { return danRewardCvo.danName; }
    }

    public List<UI_struct.Map> SuccessReward
    {
        get { return danRewardCvo._successReward; }
    }

    public List<UI_struct.Map> FailReward
    {
        get { return danRewardCvo._failReward; }
    }
}
#endregion

#region Table
public class DanRewardCTable : BaseTable<DanRewardCVO>
{
    public DanRewardCTable() : base()
    {}

    /// <summary>
    /// Builds one wrapper per row in table order; SetArenainfo makes each wrapper look its row up
    /// again by Id in this table.
    /// </summary>
    public List<C_Common__Reward> GetAllData()
    {
        List<C_Common__Reward> info = new List<C_Common__Reward>();

        for (int i = 0; i < dataList.Count; i++ )
        {
            C_Common__Reward data = new C_Common__Reward();
            data.SetArenainfo(dataList[i].Id);
            info.Add(data);
        }
        return info;
    }
}

/// <summary>
/// _success and _fail stay null until FliterData runs, while the three reward lists start out
/// empty.
/// </summary>
public class DanRewardCVO : IRow
{
    public int Id;
    public string danName;
    public string dan;
    public string danNum;
    public int MinScore;
    public int maxScore;
    public string Success;
    public string SuccessReward;
    public int successScore;
    public string fail;
    public string FailReward;
    public int failScore;
    public string ItemReward;
    
    public List<int> _success;
 
    public List<int> _fail;

    public List<UI_struct.Map> _itemReward = new List<UI_struct.Map>();
    public List<UI_struct.Map> _successReward = new List<UI_struct.Map>();
    public List<UI_struct.Map> _failReward = new List<UI_struct.Map>();

    public override int getKey()
    {
        return Id;
    }

    public override void FliterData()
    {
        base.FliterData();


        // The win and loss columns split on ':', while the reward columns below split on '|' into
        // maps.
        _success = ConvertHelper.ConverStringToIntegerList(Success,':');
      
        _fail = ConvertHelper.ConverStringToIntegerList(fail, ':');

        _itemReward = ConvertHelper.ConverStringToUIStructList(ItemReward,'|');
        _successReward = ConvertHelper.ConverStringToUIStructList(SuccessReward,'|');
        _failReward = ConvertHelper.ConverStringToUIStructList(FailReward,'|');

    }
}

public class LadderRewardCTable : BaseTable<DanRewardCVO>
{
    public LadderRewardCTable() : base()
    { }

    /// <summary>
    /// Runs FliterData on each row after the base load, so the parsed lists are filled before
    /// GetAllData or the wrappers read them.
    /// </summary>
    public override void SetData(UnityEngine.CSVSheet sheet)
    {
        base.SetData(sheet);
        for(int i=0; i<dataList.Count; i++)
        {
            dataList[i].FliterData();
        }
    }

    /// <summary>
    /// Works like DanRewardCTable.GetAllData, but uses SetladderInfo, so each wrapper reads from
    /// this table.
    /// </summary>
    public List<C_Common__Reward> GetAllData()
    {
        List<C_Common__Reward> info = new List<C_Common__Reward>();

        for (int i = 0; i < dataList.Count; i++)
        {
            C_Common__Reward data = new C_Common__Reward();
            data.SetladderInfo(dataList[i].Id);
            info.Add(data);
        }
        return info;
    }
}



#endregion
