/*
 * Read-only view of one level row. The constructor loads the row straight away, so every property
 * is usable on creation; the reward and UI lists are the ones RoleExpCVO parsed.
 */
using UnityEngine;
using UI_struct;
using System.Collections.Generic;

public class C_RoleExpInfo
{
    private RoleExpCVO roleExpCvo;

    public C_RoleExpInfo( int lv)
    {
        // The level is passed as the lookup id.
        roleExpCvo = LoaderManager.Instance.GetTable<RoleExpCTable>().Get(lv);
    }

    public int Id
    {
        get { return roleExpCvo.id; }
    }

    //玩家等级
    public int RoleLeve
    {
        get { return roleExpCvo.roleLevel; }
    }

    //角色升级经验
    public int UpgradeExp
    {
        get { return roleExpCvo.UpgradeExp; }
    }

    //卡牌经验值
    public int HeroExpValue
    {
        get { return roleExpCvo.HeroExpValue; }
    }

    //玩家经验值
    public int RoleExpValue
    {
        get { return roleExpCvo.RoleExpValue; }
    }

    //玩家铜钱值
    public int RoleCoinValue
    {
        get { return roleExpCvo.RoleCoinValue; }
    }

    //卡牌等级上限
    public int HeroLevelMax
    {
        get { return roleExpCvo.HeroLevelMax; }
    }

    public List<Map> HumanReward
    {
        get { return roleExpCvo._humanReward; }
    }
    public List<Map> OrcReward
    {
        get { return roleExpCvo._orcReward; }
    }
    public List<int> UIid
    {
        // Null when the row's UiID is "-1", so callers must check it before iterating.
        get { return roleExpCvo._uIid; }
    }
}
