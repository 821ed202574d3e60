/*
 * Read-only view of one monster table row. SetInfo fetches the row by id, and every property
 * returns one field of it unchanged, so SetInfo has to be called before any property is read. The
 * values are raw table data: NameId is the name key, not translated text, and MonsterSkillList is
 * the list MonsterCVO builds from its skill string.
 */
using System.Collections.Generic;
using UI_struct;

public class C_MonsterInfo
{
    private MonsterCVO monsterCvo;

    public C_MonsterInfo()
    {
    }
    public void SetInfo(int id)
    {
        // Replaces the whole row; calling it again points every property at the new id.
        monsterCvo = LoaderManager.Instance.GetTable<MonsterCTable>().Get(id);
    }

    //id
    public int Id
    {
        get { return monsterCvo.Id; }
    }

    //职业
    public int MonsterJob
    {
        get { return monsterCvo.MonsterJob; }
    }

    //血量
    public int Hp
    {
        get { return monsterCvo.Hp; }
    }

    //物攻
    public int Atk
    {
        get { return monsterCvo.Atk; }
    }

    //防御
    public int Def
    {
        get { return monsterCvo.Def; }
    }

    //法攻
    public int Matk
    {
        get { return monsterCvo.Matk; }
    }

    //法防
    public int Mdef
    {
        get { return monsterCvo.Mdef; }
    }

    //闪避
    public int Dodge
    {
        get { return monsterCvo.Dodge; }
    }

    //命中
    public int Hit
    {
        get { return monsterCvo.Hit; }
    }

    //暴击
    public int Crit
    {
        get { return monsterCvo.Crit; }
    }

    //坚韧
    public int Tough
    {
        get { return monsterCvo.Tough; }
    }

    //会心加成
    public int CritAdd
    {
        get { return monsterCvo.CritAdd; }
    }

    //会心减免
    public int CritRed
    {
        get { return monsterCvo.CritRed; }
    }

    //技能伤害加成
    public int AtkDamageAdd
    {
        get { return monsterCvo.AtkDamageAdd; }
    }

    //技能伤害减免
    public int AtkDamageRed
    {
        get { return monsterCvo.AtkDamageRed; }
    }

    //魔法伤害加成
    public int MatkDamageAdd
    {
        get { return monsterCvo.MatkDamageAdd; }
    }

    //魔法伤害减免
    public int MatkDamageRed
    {
        get { return monsterCvo.MatkDamageRed; }
    }

    //伤害吸收
    public int DamageAbsorb
    {
        get { return monsterCvo.DamageAbsorb; }
    }

    //伤害反射
    public int DamageBounce
    {
        get { return monsterCvo.DamageBounce; }
    }

    //特殊技能脚本
    public string SkillScript
    {
        get { return monsterCvo.SkillScript; }
    }

    //名字字段key
    public string NameId
    {
        // Returned as stored; no language lookup is done here.
        get { return monsterCvo.NameID; }
    }

    //角色信息面板预设
    public string HeroPanelPrefab
    {
        get { return monsterCvo.HeroPanelPrefab; }
    }

    //角色战斗面板预设
    public string HeroFightPrefab
    {
        get { return monsterCvo.HeroFightPrefab; }
    }

    //人偶类型
    public int DummyType
    {
        get { return monsterCvo.DummyType; }
    }

    //英雄Icon
    public string HeroIcon
    {
        get { return monsterCvo.HeroIcon; }
    }

    //怪物品质
    public int MonsterColor
    {
        get { return monsterCvo.MonsterColor; }
    }

    //怪物星级
    public int MonsterStar
    {
        get { return monsterCvo.MonsterStar; }
    }

    public List<Msg.IntMap> MonsterSkillList
    {
        // Returns the row's own list, not a copy. Each entry is one key:value pair parsed from
        // MonsterSkill; for example "3:2|5:1" gives {3,2} and {5,1}.
        get{ return monsterCvo._monsterSkillList;}
    }
}
