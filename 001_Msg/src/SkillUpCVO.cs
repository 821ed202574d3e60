using System.Collections.Generic;

public class SkillUpCVO : IRow
{
    /// <summary>
    /// Going by the comment below, hero 12 in slot 3 gives index 1203.
    /// </summary>
    public int Id;
    /// <summary>
    /// 技能索引 =英雄ID*100 + 技能栏位（额外技能不属于某个语句ID）
    /// </summary>
    public int SkillIndex;
    /// <summary>
    /// 新技能等级
    /// </summary>
    public int SkillLv;
    /// <summary>
    /// 技能升上下级所需物品
    /// </summary>
    public string SkillUpNeedItem;
    public List<int> skillUpgradeCost;
    /// <summary>
    /// 技能升上级需要英雄最低经验
    /// </summary>
    public int SkillLimit;

    public override int getKey()
    {
        return Id;
    }

    /// <summary>
    /// The cost cell is split on ':' into a flat list of integers.
    /// </summary>
    public override void FliterData()
    {
        //技能升级所需英雄碎片
        skillUpgradeCost = ConvertHelper.ConverStringToIntegerList(SkillUpNeedItem, ':');
    }
}
