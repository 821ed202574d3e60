/*
 * Client-side model of one hero, combining a hero config row, the talent row for its current
 * quality, server-sent level, experience and quality, a list of equipment entries and rune slots.
 * InitHeroCVOData must run first, because the Id, config and stat getters read heroCvo; it loads
 * the config row, rebuilds four skills and picks the talent row. Server messages then update
 * level, experience, quality and equipment in place. Stat getters recompute on every read by
 * summing config base, open equipment, talent growth times level and rune bonuses, and HeroPower
 * folds those stats into one weighted score.
 */
using Msg;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class C_HeroInFo
{
    /// <summary>
    /// Null until InitHeroCVOData runs.
    /// </summary>
    HeroCVO heroCvo = null;
    /// <summary>
    /// Replaced whenever the quality changes; it stays null if no talent row matches this hero id
    /// and quality.
    /// </summary>
    HeroTalentCVO heroTalentCvo = null;
    /// <summary>
    /// Zero means not yet set, and InitTalentCVOData then replaces it with the config IniQuality.
    /// </summary>
    int heroQulity = 0;
    int heroLv = 1;
    int heroEXP = 0;
    int heroPower = 0;
    int _isInTeamPositionArrary = 0;
    bool isdead = false;
    bool isOwned = false;//是否已经拥有
    bool canPromote = false;
    /// <summary>
    /// Holds the heroPower value from before the latest HeroPower read, not from before the latest
    /// stat change.
    /// </summary>
    int lastPower = 0;

    /// <summary>
    /// Values are passed to LoadCSV_HeroRuneInfo to fetch rune config, and the keys are not read in
    /// this class. Reset clears it.
    /// </summary>
    Dictionary<int, int> _runeDic = new Dictionary<int, int>();//英雄精灵位置字典

    List<SkillInfo> skillInfoList = new List<SkillInfo>();
    List<EquipInFo> equipInfoList = new List<EquipInFo>();

    /// <summary>
    /// One shared instance, rebuilt from _runeDic on each HeroRuneDate read.
    /// </summary>
    HeroRuneDate _heroRuneDate = new HeroRuneDate();
    public int HeroQulity
    {
        get
        {
            return heroQulity;
        }
    }
    public int HeroLv
    {
        get
        {
            return heroLv;
        }
    }
    public int HeroEXP
    {
        get
        {
            return heroEXP;
        }
    }
    /// <summary>
    /// Reading this has side effects: the old score moves to LastPower and a fresh score is
    /// computed, so after two reads in a row LastPower equals HeroPower. Example: the first read
    /// computes 2600 with LastPower 0, and a read after a level-up gives 2750 with LastPower 2600.
    /// </summary>
    public int HeroPower
    {
        get
        {
            lastPower = heroPower;
            CalucatePower();
            return heroPower;
        }
    }
    public int IsInTeamPositionArrary
    {
        get
        {
            return _isInTeamPositionArrary;
        }
        set
        {
            _isInTeamPositionArrary = value;
        }
    }
    public bool IsOnFormation
    {
        get
        {
            // Asks the team data on every read; it does not use IsInTeamPositionArrary.
            return ClientDateBase.Instance().TeamData.isHeroOnFormation(Id);
        }
    }
    public bool IsDead
    {
        get
        {
            return isdead;
        }

        set
        {
            isdead = value;
        }
    }
    public bool CanPromote
    {
        get
        {
            return canPromote;
        }
    }
    /// <summary>
    /// Quality is stored before InitHeroCVOData so that the talent row chosen there matches the
    /// server quality. A server quality of 0 or less falls back to IniQuality.
    /// </summary>
    public void UpdateInfoFromSever(HeroInfo severInfo)
    {
        heroQulity = severInfo.quality;
        heroLv = severInfo.lv;
        heroEXP = severInfo.exp;
        isOwned = true;
        InitHeroCVOData(severInfo.heroId);

    }

    /// <summary>
    /// Expects HeroSkill to hold at least four ids. The skill list is rebuilt, so calling this again on
    /// the same instance replaces the previous entries.
    /// </summary>
    public void InitHeroCVOData(int heroId)
    {
        // For an unknown heroId, Get logs an error and returns null, and the HeroSkill read below
        // then throws NullReferenceException.
        heroCvo = LoaderManager.Instance.GetTable<HeroCTable>().Get(heroId);
        SkillInfoList.Clear();
        for (int i = 0; i < 4; i++)
        {
            SkillInfo skill = new SkillInfo();
            skill.InitSkillCVOData(HeroSkill[i]);
            SkillInfoList.Add(skill);
        }
        // Must follow the heroCvo assignment, because it reads Id and IniQuality from heroCvo.
        InitTalentCVOData();
    }

    /// <summary>
    /// Info for any other hero is ignored, so the same message can be offered to every hero.
    /// </summary>
    public void UpdateHeroExp_Level(HeroBaseInfo baseInfo)
    {
        if (baseInfo.heroId == Id)
        {
            heroEXP = baseInfo.exp;
            heroLv = baseInfo.lv;
        }
    }
    /// <summary>
    /// Passing 0 or less stores IniQuality instead.
    /// </summary>
    public void UpdateHeroQulity(int newValue)
    {
        heroQulity = newValue;
        // Re-selects the talent row, so the talent growth values, HeroColor, HeroStar and the cost
        // lists follow the new quality at once.
        InitTalentCVOData();
    }
    /// <summary>
    /// Unlike UpdateHeroExp_Level, this checks no hero id, so the caller must pick the right hero.
    /// </summary>
    public void UpdateHeroExp_UseItem(SC_HeroExp data)
    {
        heroLv = data.lv;
        heroEXP = data.exp;
    }

    /// <summary>
    /// Entries are matched by position. isNull is taken once, before the loop: an empty list gets
    /// one new EquipInFo per server entry, and otherwise stored entry i is updated in place from
    /// server entry i. Example: a first call with 6 entries builds 6 objects, and a later call with
    /// 6 entries updates those 6. The stored list must be at least as long as equipInfo, and stored
    /// entries past its end are left unchanged.
    /// </summary>
    public void UpdateHeroEquip(List<EquipInfo> equipInfo)
    {
        bool isNull = equipInfoList.Count <= 0;
        for (int i = 0; i < equipInfo.Count; i++)
        {
            if (isNull)
            {
                EquipInFo eqp = new EquipInFo();
                eqp.UpdateHeroId_SeverId(Id, equipInfo[i].equipId);
                eqp.UpdateInfoFromSever(equipInfo[i]);
                equipInfoList.Add(eqp);
            }
            else
            {
                equipInfoList[i].UpdateHeroId_SeverId(Id, equipInfo[i].equipId);
                equipInfoList[i].UpdateInfoFromSever(equipInfo[i]);
            }

        }
    }

    /// <summary>
    /// Linear scan that returns the first entry with that server id. A miss logs the hero's
    /// localized name and returns null, so callers must check for null.
    /// </summary>
    public EquipInFo GetEquipInfoBySeverId(int equipSeverId)
    {
        for (int i = 0; i < equipInfoList.Count; i++)
        {
            if (equipInfoList[i].EqpSeverID == equipSeverId)
            {
                return equipInfoList[i];
            }
        }
        Logger.LogError(string.Format("{0} 中服务器装备ID {1} 未找到", Name, equipSeverId));
        return null;
    }

    /// <summary>
    /// Same scan as GetEquipInfoBySeverId, but it matches the config equipment Id.
    /// </summary>
    public EquipInFo GetEquipInfoByEquipId(int equipId)
    {
        for (int i = 0; i < equipInfoList.Count; i++)
        {
            if (equipInfoList[i].Id == equipId)
            {
                return equipInfoList[i];
            }
        }
        Logger.LogError(string.Format("{0} 中装备ID {1} 未找到", Name, equipId));
        return null;
    }

    /// <summary>
    /// Indexes the HeroEquip list that HeroCVO.FliterData parsed; an index outside that list
    /// throws.
    /// </summary>
    public int GetInitialEquip(int index)
    {
        return heroCvo._heroEquipList[index];
    }
    /// <summary>
    /// Restores the unowned defaults: initial quality, level 1, zero experience and no runes. It
    /// then reinitialises from config, which rebuilds the skills.
    /// </summary>
    public void Reset()
    {
        isOwned = false;
        // Quality is reset before InitHeroCVOData, so the talent row reloaded there is the one for
        // the initial quality.
        heroQulity = heroCvo.IniQuality;
        for (int i = 0; i < equipInfoList.Count; i++)
        {
            // Entries are reset in place, not removed, so a later UpdateHeroEquip updates them by
            // position.
            equipInfoList[i].Reset();
        }
        heroLv = 1;
        heroEXP = 0;

        _heroRuneDate.ResetData();
        _runeDic.Clear();
        // heroCvo must still be set here, because Id reads it. The skill objects are rebuilt, so
        // references to the old ones do not see the level reset below.
        InitHeroCVOData(Id);
        // An unowned hero's skills are at level 1, as HeroData.InitTheData sets them.
        for (int i = 0; i < skillInfoList.Count; i++)
        {
            skillInfoList[i].SetSkillUpInfo(1, i);
        }
    }


    public Dictionary<int, int> RunePostionDic
    {
        get
        {
            return _runeDic;
        }
    }
    /// <summary>
    /// Heroes built by HeroCTable.GetAllHeroData start at quality 0, so they get the talent row for
    /// IniQuality. When no row matches, heroTalentCvo becomes null and the talent getters then
    /// throw.
    /// </summary>
    void InitTalentCVOData()
    {
        if (heroQulity <= 0)
            heroQulity = heroCvo.IniQuality;
        heroTalentCvo = LoaderManager.Instance.GetTable<HeroTalentCTable>().GetData(Id, heroQulity);
    }



    public HeroRuneDate HeroRuneDate
    {
        get
        {
            // Rebuilt on every read so that rune bonuses match RunePostionDic. Each stat getter
            // reads this, so one HeroPower calculation rebuilds it once per stat it reads.
            UpdateRuneInfo(_heroRuneDate);
            return _heroRuneDate;
        }
    }

    /// <summary>
    /// The parameter shadows the field, and the only caller passes the field itself, so this
    /// rebuilds the shared instance: ResetData first, then each property key and value of every
    /// rune goes to UpdataPeroperty.
    /// </summary>
    void UpdateRuneInfo(HeroRuneDate _heroRuneDate)
    {
        _heroRuneDate.ResetData();
        foreach (KeyValuePair<int, int> item in RunePostionDic)
        {
            RuneCVO _runeCVO = ResMan.Instance.LoadCSV_HeroRuneInfo(item.Value);
            _runeCVO._runeProperty.ForEach(map =>
            {
                _heroRuneDate.UpdataPeroperty(map.key, map.value);
            });
        }
    }
    #region 属性和基础属性信息
    /// <summary>
    /// Weighted sum floored to an int. Main stats count in full, with weights Hp 1, Atk and Matk
    /// 7.5, Def and Mdef 15, and Speed 10. The other stats count only their excess over the config
    /// base, with weights from 0.08 to 0.6. Example: Hp 1000, Atk 100, Def 50, Speed 10, Matk and
    /// Mdef 0 and the rest at base give 1000 + 750 + 750 + 100 = 2600.
    /// </summary>
    void CalucatePower()
    {
        heroPower = Mathf.FloorToInt((Hp * 100000 / 100000 + Atk * 750000 / 100000 + Def * 1500000 / 100000 + Matk * 750000 / 100000 + Mdef * 1500000 / 100000 + Speed * 1000000 / 100000 + (Dodge - heroCvo.Dodge) * 12000 / 100000 + (Hit - heroCvo.Hit) * 8000 / 100000 + (Crit - heroCvo.Crit) * 12000 / 100000 + (Tough - heroCvo.Tough) * 8000 / 100000 + (CritAdd - heroCvo.CritAdd) * 9000 / 100000 + (CritRed - heroCvo.CritRed) * 9000 / 100000 + (AtkDamageAdd - heroCvo.AtkDamageAdd) * 36000 / 100000 + (AtkDamageRed - heroCvo.AtkDamageRed) * 36000 / 100000 + (MatkDamageAdd - heroCvo.MatkDamageAdd) * 36000 / 100000 + (MatkDamageRed - heroCvo.MatkDamageRed) * 36000 / 100000 + (FinalDamageAdd - heroCvo.FinalDamageAdd) * 60000 / 100000 + (FinalDamageRed - heroCvo.FinalDamageRed) * 60000 / 100000 + (DamageAbsorb - heroCvo.DamageAbsorb) * 18000 / 100000 + (DamageBounce - heroCvo.DamageBounce) * 18000 / 100000));
    }
    #endregion
    /// <summary>
    /// Only owned heroes are evaluated; for an unowned hero the stored flag is left as it was. The
    /// result is cached in canPromote and read through CanPromote.
    /// </summary>
    public void JudgeCanPromote()
    {
        if (!IsOwned)
            return;
        canPromote = ClientControllerCenter.Instance().ClientControllerHero.JudgeCanPromote_Hero(this);
    }
    #region 配置表信息
    public int LastPower
    {
        get
        {
            return lastPower;
        }
    }

    public bool IsOwned
    {
        get
        {
            return isOwned;
        }
    }

    /// <summary>
    /// Throws before InitHeroCVOData has run, since heroCvo is still null.
    /// </summary>
    public int Id
    {
        get
        {
            return heroCvo.Id;
        }

    }

    public int IniQuality
    {
        get
        {
            return heroCvo.IniQuality;
        }
    }

    public int HeroJob
    {
        get
        {
            return heroCvo.HeroJob;
        }
    }

    /// <summary>
    /// Adds the config base, the succinct and equip values of each open equipment entry, HPTalent
    /// times level, and the rune bonus; closed entries add nothing. Example: base 1000, one open
    /// entry with 20 and 80, HPTalent 15 at level 10 and runes 50 give 1000 + 100 + 150 + 50 =
    /// 1300. Atk, Def, Matk, Mdef and Speed follow the same pattern, each with its own talent.
    /// </summary>
    public float Hp
    {
        get
        {
            float equipHp = 0;
            if (equipInfoList.Count > 0)
            {
                for (int i = 0; i < EquipInfoList.Count; i++)
                {
                    if (EquipInfoList[i].IsOpen)
                        equipHp += EquipInfoList[i].SuccinctData.Hp + EquipInfoList[i].EquipData.Hp;
                }
            }
            return heroCvo.Hp + equipHp + HPTalent * heroLv + HeroRuneDate.Hp;
        }
    }

    public float Atk
    {
        get
        {
            float equipAtk = 0;
            if (equipInfoList.Count > 0)
            {
                for (int i = 0; i < EquipInfoList.Count; i++)
                {
                    if (EquipInfoList[i].IsOpen)
                        equipAtk += EquipInfoList[i].SuccinctData.Atk + EquipInfoList[i].EquipData.Atk;
                }
            }
            return heroCvo.Atk + equipAtk + AtkTalent * heroLv + HeroRuneDate.Atk;
        }
    }

    public float Def
    {
        get
        {
            float equipDef = 0;
            if (equipInfoList.Count > 0)
            {
                for (int i = 0; i < EquipInfoList.Count; i++)
                {
                    if (EquipInfoList[i].IsOpen)
                        equipDef += EquipInfoList[i].SuccinctData.Def + EquipInfoList[i].EquipData.Def;
                }
            }
            return heroCvo.Def + equipDef + DefTalent * heroLv + HeroRuneDate.Def;
        }
    }

    public float Matk
    {
        get
        {
            float equipMatk = 0;
            if (equipInfoList.Count > 0)
            {
                for (int i = 0; i < EquipInfoList.Count; i++)
                {
                    if (EquipInfoList[i].IsOpen)
                        equipMatk += EquipInfoList[i].SuccinctData.Matk + EquipInfoList[i].EquipData.Matk;
                }
            }
            return heroCvo.Matk + equipMatk + MatkTalent * heroLv + HeroRuneDate.Matk;
        }
    }

    public float Mdef
    {
        get
        {
            float equipMdef = 0;
            if (equipInfoList.Count > 0)
            {
                for (int i = 0; i < EquipInfoList.Count; i++)
                {
                    if (EquipInfoList[i].IsOpen)
                        equipMdef += EquipInfoList[i].SuccinctData.Mdef + EquipInfoList[i].EquipData.Mdef;
                }
            }
            return heroCvo.Mdef + equipMdef + MdefTalent * heroLv + HeroRuneDate.Mdef;
        }
    }

    public float Speed
    {
        get
        {
            float equipSpeed = 0;
            if (equipInfoList.Count > 0)
            {
                for (int i = 0; i < EquipInfoList.Count; i++)
                {
                    if (EquipInfoList[i].IsOpen)
                        equipSpeed += EquipInfoList[i].SuccinctData.Speed + EquipInfoList[i].EquipData.Speed;
                }
            }
            return heroCvo.Speed + equipSpeed + SpeedTalent * heroLv + HeroRuneDate.Speed;
        }
    }

    /// <summary>
    /// From here on, stats have no talent-times-level term: only config base, open equipment and
    /// runes.
    /// </summary>
    public float Dodge
    {
        get
        {
            float equipDodge = 0;
            if (equipInfoList.Count > 0)
            {
                for (int i = 0; i < EquipInfoList.Count; i++)
                {
                    if (EquipInfoList[i].IsOpen)
                        equipDodge += EquipInfoList[i].SuccinctData.Dodge + EquipInfoList[i].EquipData.Dodge;
                }
            }
            return heroCvo.Dodge + equipDodge + HeroRuneDate.Dodge;
        }
    }

    public float Hit
    {
        get
        {
            float equipHit = 0;
            if (equipInfoList.Count > 0)
            {
                for (int i = 0; i < EquipInfoList.Count; i++)
                {
                    if (EquipInfoList[i].IsOpen)
                        equipHit += EquipInfoList[i].SuccinctData.Hit + EquipInfoList[i].EquipData.Hit;
                }
            }
            return heroCvo.Hit + equipHit + HeroRuneDate.Hit;
        }
    }

    public float Crit
    {
        get
        {
            float equipCrit = 0;
            if (equipInfoList.Count > 0)
            {
                for (int i = 0; i < EquipInfoList.Count; i++)
                {
                    if (EquipInfoList[i].IsOpen)
                        equipCrit += EquipInfoList[i].SuccinctData.Crit + EquipInfoList[i].EquipData.Crit;
                }
            }
            return heroCvo.Crit + equipCrit + HeroRuneDate.Crit;
        }
    }

    public float Tough
    {
        get
        {
            float equipTough = 0;
            if (equipInfoList.Count > 0)
            {
                for (int i = 0; i < EquipInfoList.Count; i++)
                {
                    if (EquipInfoList[i].IsOpen)
                        equipTough += EquipInfoList[i].SuccinctData.Tough + EquipInfoList[i].EquipData.Tough;
                }
            }
            return equipTough + heroCvo.Tough + HeroRuneDate.Tough;
        }
    }

    public float CritAdd
    {
        get
        {
            float equipCritAdd = 0;
            if (equipInfoList.Count > 0)
            {
                for (int i = 0; i < EquipInfoList.Count; i++)
                {
                    if (EquipInfoList[i].IsOpen)
                        equipCritAdd += EquipInfoList[i].SuccinctData.CritAdd + EquipInfoList[i].EquipData.CritAdd;
                }
            }
            return equipCritAdd + heroCvo.CritAdd + HeroRuneDate.CritAdd;
        }
    }

    public float CritRed
    {
        get
        {
            float equipCritRed = 0;
            if (equipInfoList.Count > 0)
            {
                for (int i = 0; i < EquipInfoList.Count; i++)
                {
                    if (EquipInfoList[i].IsOpen)
                        equipCritRed += EquipInfoList[i].SuccinctData.CritRed + EquipInfoList[i].EquipData.CritRed;
                }
            }
            return equipCritRed + heroCvo.CritRed + HeroRuneDate.CritRed;
        }
    }

    public float AtkDamageAdd
    {
        get
        {
            float equipAtkDamageAdd = 0;
            if (equipInfoList.Count > 0)
            {
                for (int i = 0; i < EquipInfoList.Count; i++)
                {
                    if (EquipInfoList[i].IsOpen)
                        equipAtkDamageAdd += EquipInfoList[i].SuccinctData.AtkDamageAdd + EquipInfoList[i].EquipData.AtkDamageAdd;
                }
            }
            return equipAtkDamageAdd + heroCvo.AtkDamageAdd + HeroRuneDate.AtkDamageAdd;
        }
    }

    public float AtkDamageRed
    {
        get
        {
            float equipAtkDamageRed = 0;
            if (equipInfoList.Count > 0)
            {
                for (int i = 0; i < EquipInfoList.Count; i++)
                {
                    if (EquipInfoList[i].IsOpen)
                        equipAtkDamageRed += EquipInfoList[i].SuccinctData.AtkDamageRed + EquipInfoList[i].EquipData.AtkDamageRed;
                }
            }
            return heroCvo.AtkDamageRed + equipAtkDamageRed + HeroRuneDate.AtkDamageRed;
        }
    }

    public float MatkDamageAdd
    {
        get
        {
            float equipMatkDamageAdd = 0;
            if (equipInfoList.Count > 0)
            {
                for (int i = 0; i < EquipInfoList.Count; i++)
                {
                    if (EquipInfoList[i].IsOpen)
                        equipMatkDamageAdd += EquipInfoList[i].SuccinctData.MatkDamageAdd + EquipInfoList[i].EquipData.MatkDamageAdd;
                }
            }
            return equipMatkDamageAdd + heroCvo.MatkDamageAdd + HeroRuneDate.MatkDamageAdd;
        }
    }

    public float MatkDamageRed
    {
        get
        {
            float equipMatkDamageRed = 0;
            if (equipInfoList.Count > 0)
            {
                for (int i = 0; i < EquipInfoList.Count; i++)
                {
                    if (EquipInfoList[i].IsOpen)
                        equipMatkDamageRed += EquipInfoList[i].SuccinctData.MatkDamageRed + EquipInfoList[i].EquipData.MatkDamageRed;
                }
            }
            return equipMatkDamageRed + heroCvo.MatkDamageRed + HeroRuneDate.MatkDamageRed;
        }
    }

    /// <summary>
    /// Equipment and rune values come from their FinalDamageRdd fields.
    /// </summary>
    public float FinalDamageRed
    {
        get
        {
            float equipFinalDamageRed = 0;
            if (equipInfoList.Count > 0)
            {
                for (int i = 0; i < EquipInfoList.Count; i++)
                {
                    if (EquipInfoList[i].IsOpen)
                        equipFinalDamageRed += EquipInfoList[i].SuccinctData.FinalDamageRdd + EquipInfoList[i].EquipData.FinalDamageRdd;
                }
            }
            return equipFinalDamageRed + heroCvo.FinalDamageRed + HeroRuneDate.FinalDamageRdd;
        }
    }

    public float DamageAbsorb
    {
        get
        {
            float equipDamageAbsorb = 0;
            if (equipInfoList.Count > 0)
            {
                for (int i = 0; i < EquipInfoList.Count; i++)
                {
                    if (EquipInfoList[i].IsOpen)
                        equipDamageAbsorb += EquipInfoList[i].SuccinctData.DamageAbsorb + EquipInfoList[i].EquipData.DamageAbsorb;
                }
            }
            return equipDamageAbsorb + heroCvo.DamageAbsorb + HeroRuneDate.DamageAbsorb;
        }
    }

    public float DamageBounce
    {
        get
        {
            float equipDamageBounce = 0;
            if (equipInfoList.Count > 0)
            {
                for (int i = 0; i < EquipInfoList.Count; i++)
                {
                    if (EquipInfoList[i].IsOpen)
                        equipDamageBounce += EquipInfoList[i].SuccinctData.DamageBounce + EquipInfoList[i].EquipData.DamageBounce;
                }
            }
            return equipDamageBounce + heroCvo.DamageBounce + HeroRuneDate.DamageBounce;
        }
    }

    public float FinalDamageAdd
    {
        get
        {
            float equipFinalDamageAdd = 0;
            if (equipInfoList.Count > 0)
            {
                for (int i = 0; i < EquipInfoList.Count; i++)
                {
                    if (EquipInfoList[i].IsOpen)
                        equipFinalDamageAdd += EquipInfoList[i].SuccinctData.FinalDamageAdd + EquipInfoList[i].EquipData.FinalDamageAdd;
                }
            }
            return equipFinalDamageAdd + heroCvo.FinalDamageAdd + HeroRuneDate.FinalDamageAdd;
        }
    }

    /// <summary>
    /// Skill ids parsed from config; InitHeroCVOData reads the first four.
    /// </summary>
    public List<int> HeroSkill
    {
        get
        {
            return heroCvo._heroSkill;
        }
    }

    public string HeroPanelPrefab
    {
        get
        {
            return heroCvo.HeroPanelPrefab;
        }
    }

    public string HeroFightPrefab
    {
        get
        {
            return heroCvo.HeroFightPrefab;
        }
    }

    public int DummyType
    {
        get
        {
            return heroCvo.DummyType;
        }
    }

    public string HeroIcon
    {
        get
        {
            return heroCvo.HeroIcon;
        }
    }

    public string HeroPanel
    {
        get
        {
            return heroCvo.HeroPanel;
        }
    }

    public string HeroPainting
    {
        get
        {
            return heroCvo.HeroPainting;
        }
    }

    public int Camp
    {
        get
        {
            return heroCvo.Camp;
        }
    }

    public string HeroBgPrefab
    {
        get
        {
            return heroCvo.HeroBgPrefab;
        }
    }

    #region talent config
    /// <summary>
    /// Read from the talent row for the current quality, so these values change after
    /// UpdateHeroQulity.
    /// </summary>
    public int HeroColor
    {
        get
        {
            return heroTalentCvo.heroColor;
        }
    }
    public int HeroStar
    {
        get
        {
            return heroTalentCvo.heroStar;
        }
    }
    /// <summary>
    /// Values arrive already scaled by HeroTalentCVO.FliterData, and the stat getters multiply them
    /// by heroLv.
    /// </summary>
    public float HPTalent
    {
        get { return heroTalentCvo.hPTalent; }
    }
    public float AtkTalent
    {
        get { return heroTalentCvo.atkTalent; }
    }

    public float DefTalent
    {
        get { return heroTalentCvo.defTalent; }
    }

    public float MatkTalent
    {
        get { return heroTalentCvo.matkTalent; }
    }

    public float MdefTalent
    {
        get { return heroTalentCvo.mdefTalent; }
    }
    public float SpeedTalent
    {
        get { return heroTalentCvo.speedTalent; }
    }
    #endregion

    #endregion

    public List<SkillInfo> SkillInfoList
    {
        get
        {
            return skillInfoList;
        }
    }

    /// <summary>
    /// Looks the name key up in language data on every read; NameId gives the raw key.
    /// </summary>
    public string Name
    {
        get
        {
            return ResMan.Instance.LoadCSV_Language(heroCvo.NameId, false, false);
        }
    }

    public string NameId
    {
        get
        {
            return heroCvo.NameId;
        }
    }

    public string Des
    {
        get
        {
            return ResMan.Instance.LoadCSV_Language(heroCvo.HeroDes, false, false);
        }
    }

    public List<EquipInFo> EquipInfoList
    {
        get
        {
            return equipInfoList;
        }
    }

    public List<int> PropertyTrend
    {
        get
        {
            return heroCvo._propertyTrend;
        }
    }

    public string HeroType
    {
        get
        {
            return ResMan.Instance.LoadCSV_Language(heroCvo.HeroType, false, false);
        }
    }

    public string HeroNirvana
    {
        get
        {
            return ResMan.Instance.LoadCSV_Language(heroCvo.HeroNirvana, false, false);
        }
    }

    /// <summary>
    /// Null when the talent row's RisingStarItem is "-1".
    /// </summary>
    public List<UI_struct.Map> RisingStarItemList
    {
        get
        {
            return heroTalentCvo.risingStarItemList;
        }
    }

    public List<UI_struct.Map> ResolveGetList
    {
        get
        {
            return heroTalentCvo.resolveGetList;
        }
    }

    public int SurvivalValue
    {
        get
        {
            return heroCvo.SurvivalValue;
        }
    }

    public int KillValue
    {
        get
        {
            return heroCvo.KillValue;
        }
    }

    public int SkillEffectValue
    {
        get
        {
            return heroCvo.SkillEffectValue;
        }
    }

    public List<UI_struct.Map> CoinCost
    {
        get
        {
            return heroTalentCvo._coinCost;
        }
    }
}
