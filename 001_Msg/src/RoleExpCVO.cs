/*
 * One level row keyed by id. FliterData runs the base step first, then parses the reward strings
 * into Map lists and UiID into an int list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UI_struct;


public class RoleExpCVO : IRow
{
    public int id;

    //玩家等级
    public int roleLevel;

    //角色升级经验
    public int UpgradeExp;

    //卡牌经验值
    public int HeroExpValue;

    //玩家经验值
    public int RoleExpValue;

    //玩家铜钱值
    public int RoleCoinValue;

    //升级奖励
    public string UpReward;

    //兰花升级奖励
    public string OrchidUpReward;

    //卡牌等级上限
    public int HeroLevelMax;

    //UIid
    public  string UiID;

    #region
    public List<Map> _humanReward;

    public List<Map> _orcReward;

    public List<int> _uIid;
    #endregion

    public override void FliterData()
    {
        base.FliterData();
        _humanReward = ConvertHelper.ConverStringToUIStructList(UpReward,'|');
        _orcReward = ConvertHelper.ConverStringToUIStructList(OrchidUpReward, '|');
        // A UiID of "-1" means no UI entries and leaves _uIid null rather than an empty list. UiID
        // itself must not be null, or Equals throws.
        _uIid = !UiID.Equals("-1") ? ConvertHelper.ConverStringToIntegerList(UiID, '|') : null;
    }

    public override int getKey()
    {
        return id;
    }

}
