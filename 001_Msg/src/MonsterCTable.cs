using UnityEngine;
using System;
using System.Collections.Generic;
using UI_struct;

public class MonsterCTable : BaseTable<MonsterCVO>
{
	public MonsterCTable()
	{
	}
}

public class MonsterCVO :  IRow
{

	public int Id;

	//职业
	public int MonsterJob;

	//血量
	public int Hp;

	//物攻
	public int Atk;

	//防御
	public int Def;

	//法攻
	public int Matk;

	//法防
	public int Mdef;

	//闪避
	public int Dodge;

	//命中
	public int Hit;

	//暴击
	public int Crit;

	//坚韧
	public int Tough;

	//会心加成
	public int CritAdd;

	//会心减免
	public int CritRed;

	//技能伤害加成
	public int AtkDamageAdd;

	//技能伤害减免
	public int AtkDamageRed;

	//魔法伤害加成
	public int MatkDamageAdd;

	//魔法伤害减免
	public int MatkDamageRed;

	//伤害吸收
	public int DamageAbsorb;

	//伤害反射
	public int DamageBounce;

	//词条列表
	public string MonsterSkill;

	//特殊技能脚本
	public string SkillScript;

	//名字字段key
	public string NameID;

	//角色信息面板预设
	public string HeroPanelPrefab;

	//角色战斗面板预设
	public string HeroFightPrefab;

	//人偶类型
	public int DummyType;

	//英雄Icon
	public string HeroIcon;

	//怪物品质
	public int MonsterColor;

	//怪物星级
	public int MonsterStar;

	public string MonsterType;

	public string MonsterNirvana;

    public List<Msg.IntMap> _monsterSkillList = new List<Msg.IntMap>();

	public MonsterCVO ()
	{

	}

	/// <summary>
	/// MonsterSkill holds "key:value" pairs separated by '|'. For example, "101:2|205:1" gives
	/// (101,2) and (205,1).
	/// </summary>
	public override void FliterData ()
	{
		// Clearing first keeps a repeated call from appending the pairs twice.
		_monsterSkillList.Clear ();
		string[] skills = this.MonsterSkill.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < skills.Length; i++) 
        {
            Msg.IntMap skillItem = new Msg.IntMap();
            // A pair without ':' throws IndexOutOfRangeException, and a non-numeric part throws
            // FormatException. An empty MonsterSkill gives no items and adds no pairs.
            skillItem.key = int.Parse(skills[i].Split(':')[0]);
            skillItem.value = int.Parse(skills[i].Split(':')[1]);
            _monsterSkillList.Add(skillItem);
		}
		
	}

	public override int getKey ()
	{
		return Id;
	}
}
