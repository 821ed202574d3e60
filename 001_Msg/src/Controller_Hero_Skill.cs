/// <summary>
/// Reports a skill hint for an owned hero when the HeroSkill function is open and any skill passes
/// JudgeSkillCanPromote.
/// </summary>
public class Controller_Hero_Skill : IbaseHeroController
{

    public bool JudgeCanPromote(C_HeroInFo heroinfo)
    {
        if (!JudgeFunctionCanEnable() || !heroinfo.IsOwned)
            return false;
        for (int i = 0; i < heroinfo.SkillInfoList.Count; i++)
        {
            if (JudgeSkillCanPromote(heroinfo.SkillInfoList[i], heroinfo.HeroLv))
                return true;
        }
        return false;
    }

    public bool JudgeFunctionCanEnable()
    {
        return FunctionOpenUtil.CheckFunctionCanOpen("HeroSkill", false);
    }

    public bool JudgeIsMax(SkillInfo info)
    {
        return info.SkillLv >= info.SkillMaxLv;
    }

    public bool JudgeSkillCanPromote(SkillInfo info, int heroLv)
    {
        // Passes only when the skill is below its max level, the hero level reaches SkillUpLimit,
        // and the bag holds at least SkillUpgradeCost[1] of item SkillUpgradeCost[0]. For example,
        // a cost of 5 with 4 held fails.
        return JudgeFunctionCanEnable() 
            && !JudgeIsMax(info) 
            && (heroLv >= info.SkillUpLimit)
            && info.SkillUpgradeCost[1] <= ClientDateBase.Instance().BagData.CompareItemIDGetItemCount(info.SkillUpgradeCost[0]);
    }
}
