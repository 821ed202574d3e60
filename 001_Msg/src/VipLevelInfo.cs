/*
 * Wraps one VIP level row, fetched by id from VipLevelCTable, and exposes its costs, limits and
 * gift lists read-only. SetInfo must run first, because every getter reads through the fetched row
 * and throws while it is null.
 */
using System.Collections.Generic;
using Msg;
using UnityEngine;

public class VipLevelInfo
{
    private VipLevelCVO vipLevelCvo;
    public void SetInfo(int id)
    {
        vipLevelCvo = LoaderManager.Instance.GetTable<VipLevelCTable>().Get(id);
    }
    public int Id
    {
        get { return vipLevelCvo.id; }
    }
    public int VipCost
    {
        get { return vipLevelCvo.vipCost; }
    }
    public int FreeMoneyTree
    {
        get { return vipLevelCvo.freeMoneyTree; }
    }
    public int PayMoneyTree {
        get { return vipLevelCvo.payMoneyTree; }
    }
    public int VipDiamond
    {
        get { return vipLevelCvo.vipDiamond; }
    }
    /// <summary>
    /// Returns the row's own list, parsed from its pipe-separated daily gift string.
    /// </summary>
    public List<UI_struct.Map> VipDailyGift {
        get 
        {
            return vipLevelCvo.vipDailyGift;
        }
    }
    /// <summary>
    /// This is null for a level whose VipGift was "-1", so callers must check before iterating.
    /// </summary>
    public List<UI_struct.Map> VipGiftList {
        get
        {
            return vipLevelCvo._vipGiftList;
        }
    }
    public int Arena
    {
        get { return vipLevelCvo.arena; }
    }
    public int Ladder
    {
        get { return vipLevelCvo.ladder; }
    }
    public int Chapter
    {
        get { return vipLevelCvo.chapter; }
    }
    public int SilverDonate {
        get { return vipLevelCvo.SilverDonate; }
    }
    public int DiamondDonate {
        get { return vipLevelCvo.DiamondDonate; }
    }
    public int Purchasespirit {
        get { return vipLevelCvo.purchasespirit; }
    }
    public int SecretArea {
        get { return vipLevelCvo.SecretArea; }
    }
    public int CampMonsterNum {
        get { return vipLevelCvo.CampMonsterNum; }
    }
    public int HelpTimes {
        get { return vipLevelCvo.HelpTimes; }
    }
}
