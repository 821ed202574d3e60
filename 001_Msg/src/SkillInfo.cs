/*
 * Per-skill view that combines a skill row with an optional upgrade row. InitSkillCVOData loads
 * the skill row by id and must run before Preload or any skill property. SetSkillUpInfo records
 * the level and index and fetches the matching upgrade row, which SkillUpgradeCost and
 * SkillUpLimit read. Preload walks the skill's start, major and end show ids and asks each show to
 * preload its effects.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillInfo
{
    SkillUpCVO skillUpCvo;
    SkillInFoCVO skillInfoCvo;
    int skillIndex;
    /// <summary>
    /// Stays 1 until SetSkillUpInfo sets another level.
    /// </summary>
    int skillLv = 1;
    //技能表csv读出id并初始skillInfo 有些建筑有技能但是没有英雄 所以不能用英雄信息来初始技能信息
    public void InitSkillCVOData(int skillId)
    {
        // Fetches the row from SkillInfoCTable. Upgrade data is not touched here, so the level and
        // index keep their current values.
        skillInfoCvo = SingletonGeneric<LoaderManager>.Instance.GetTable<SkillInfoCTable>().Get(skillId);
    }

    /// <summary>
    /// Show ids of zero or below are skipped. A show id that ResMan cannot resolve is logged with
    /// the skill id, and the remaining shows still load.
    /// </summary>
    public void Preload()
    {
        SkillShowInfo skillShowInfo;

        //读取starShow(技能组合)
        if (this.StartShow > 0)
        {
            skillShowInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_SkillShow(this.StartShow);
            if (skillShowInfo == null)
            {
                Debug.LogError("[LoadEffect] startShow not found, skillId:" + this.SkillID + ", showId:" + this.StartShow);
            }
            else
            {
                skillShowInfo.Preload();
            }
        }

        //读取MajorShow(技能组合)
        foreach (var showId in this.MajorShow)
        {
            if (showId > 0)
            {
                skillShowInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_SkillShow(showId);
                if (skillShowInfo == null)
                {
                    Debug.LogError("[LoadEffect] mainShow not found, skillId:" + this.SkillID + ", showId:" + showId);
                }
                else
                {
                    skillShowInfo.Preload();
                }
            }
        }

        //读取endShow(技能组合)
        if (this.EndShow > 0)
        {
            skillShowInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_SkillShow(this.EndShow);
            if (skillShowInfo == null)
            {
                Debug.LogError("[LoadEffect] endShow not found, skillId:" + this.SkillID + ", showId:" + this.EndShow);
            }
            else
            {
                skillShowInfo.Preload();
            }
        }
    }

    /// <summary>
    /// Must be called again whenever the level changes, because the upgrade row is fetched only
    /// here.
    /// </summary>
    public void SetSkillUpInfo(int skillLv, int skillIndex)
    {
        this.skillLv = skillLv;
        this.skillIndex = skillIndex;
        // GetData returns null when no row has this index and level; the upgrade properties then
        // dereference null.
        skillUpCvo = SingletonGeneric<LoaderManager>.Instance.GetTable<SkillUpCTable>().GetData(skillIndex, skillLv);
    }
    #region 技能CSV读取

    /// <summary>
    /// 技能ID
    /// </summary>
    public int SkillID
    {
        get { return skillInfoCvo.ID;}
    }
    /// <summary>
    /// 技能等级
    /// </summary>
    public int SkillLv
    {
        get { return skillLv; }
    }
    /// <summary>
    /// 技能等级上限
    /// </summary>
    public int SkillMaxLv
    {
        get { return skillInfoCvo.MaxLevel; }
    }
    /// <summary>
    /// 技能升上下级所需物品
    /// </summary>
    public List<int> SkillUpgradeCost
    {
        // Integers parsed from the upgrade row's ':'-separated item text.
        get { return skillUpCvo.skillUpgradeCost; }
    }
    /// <summary>
    /// 技能升级需要英雄最低经验
    /// </summary>
    public int SkillUpLimit
    {
        get { return skillUpCvo.SkillLimit; }
    }
    /// <summary>
    /// 技能冷却时间
    /// </summary>
    public int SkillCD
    {
        get { return skillInfoCvo.skillCD; }
    }
    /// <summary>
    /// 释放技能需要魔法值
    /// </summary>
    public int CostMana
    {
        get { return skillInfoCvo.costMana; }
    }
    /// <summary>
    /// 客户端目标选择方式,1、敌方单体，2、设置好就显示，3、采集怪物
    /// </summary>
    public int GoalTypeClient
    {
        get { return skillInfoCvo.GoalTypeClient; }
    }
    /// <summary>
    /// 技能名称
    /// </summary>
    public string SkillName
    {
        get { return skillInfoCvo.skillName; }
    }
    /// <summary>
    /// 技能ICON
    /// </summary>
    public string SkillIcon
    {
        get { return skillInfoCvo.skillIcon; }
    }
    /// <summary>
    /// 技能描述
    /// </summary>
    public string SkillDes
    {
        get { return skillInfoCvo.skillDes; }
    }
    /// <summary>
    /// 起手表现
    /// </summary>
    public int StartShow
    {
        get { return skillInfoCvo.startShow; }
    }
    /// <summary>
    /// 技能主表现 1：范围
    /// </summary>
    public int MajorShowType
    {
        get { return skillInfoCvo.majorShowType; }
    }

    public List<int> MajorShow
    {
        // Ids of the major shows as parsed by the row's FliterData; Preload walks this list.
        get { return skillInfoCvo.MajorShow; }
    }
    /// <summary>
    /// 收手表现
    /// </summary>
    public int EndShow
    {
        get { return skillInfoCvo.endShow; }
    }

    public int SkillType
    {
        get { return skillInfoCvo.skillType; }
    }

    /// <summary>
    /// 技能索引
    /// </summary>
    public int SkillIndex
    {
        get { return skillIndex; }
    }

    public int Move
    {
        get { return skillInfoCvo.move; }
    }

    public string Camera
    {
        get { return skillInfoCvo.camera; }
    }

    /// <summary>
    /// Null when the row's value text is "-1"; otherwise it holds one float list per '|'-separated
    /// segment.
    /// </summary>
    public List<List<float>> SkillValueList
    {
        get { return skillInfoCvo.skillValueList; }
    }

    #endregion
}
