/*
 * One hero config row: stats and asset names as read from the sheet, plus lists that FliterData
 * parses from its '|'-separated string fields. BaseTable.SetData calls FliterData once per row,
 * after indexing the row by Id.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroCVO : IRow
{
    public int Id;
    public int IniQuality;
    public int HeroJob;
    public float Hp;
    public float Atk;
    public float Def;
    public float Matk;
    public float Mdef;
    public float Speed;
    public float Dodge;
    public float Hit;
    public float Crit;
    public float Tough;
    public float CritAdd;
    public float CritRed;
    public float AtkDamageAdd;
    public float AtkDamageRed;
    public float MatkDamageAdd;
    public float MatkDamageRed;
    public float FinalDamageAdd;
    public float FinalDamageRed;
    public float DamageAbsorb;
    public float DamageBounce;
    public string HeroSkill;
    public string HeroPanelPrefab;
    public string HeroFightPrefab;
    public int DummyType;
    public string HeroIcon;
    public string HeroPanel;
    public string HeroPainting;
    public int Camp;
    public string PropertyTrend;
    public string HeroBgPrefab;
    public string HeroType;
    public string HeroNirvana;
    public int SurvivalValue;
    public int KillValue;
    public int SkillEffectValue;
    public string HeroDes;
    public string NameId;
    public string HeroWeaponEffect;
    public string HeroEquip;

    public List<int> _heroSkill;
    public List<int> _propertyTrend;
    public List<int> _heroEquipList;
    public Dictionary<string, string> _HeroWeaponEffect = new Dictionary<string, string>();
    /// <summary>
    /// HeroSkill, PropertyTrend and HeroEquip become int lists. InitHeroCVOData needs at least four
    /// skill ids, and GetInitialEquip indexes the equip list.
    /// </summary>
    public override void FliterData()
    {
        _heroSkill = ConvertHelper.ConverStringToIntegerList(HeroSkill, '|');
        _propertyTrend = ConvertHelper.ConverStringToIntegerList(PropertyTrend, '|');
        _heroEquipList = ConvertHelper.ConverStringToIntegerList(HeroEquip, '|');
        // "-1" means no weapon effects; otherwise entries look like "a:b|c:d", which gives a→b and
        // c→d.
        if (HeroWeaponEffect != "-1")
        {
            string[] timeArray = HeroWeaponEffect.Split('|');
            foreach (string ss in timeArray)
            {
                string[] keyAndValue = ss.Split(':');
                // An entry without exactly one colon is logged and skipped while the rest still
                // load, and a repeated key makes Dictionary.Add throw.
                if (keyAndValue.Length != 2)
                {
                    Logger.LogError("武器特效字段配置错误" + Id);
                    continue;
                }
                string key = keyAndValue[0];
                string value = keyAndValue[1];
                _HeroWeaponEffect.Add(key, value);

            }
        }
    }
    public override int getKey()
    {
        return Id;
    }
}
