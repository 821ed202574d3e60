/*
 * Decides whether an open piece of a hero's equipment can be strengthened, gated by the
 * EquipStrength function. JudgeCanPromote stops at the first open equipment that
 * JudgeEquipCanStrength accepts. That method needs the level and next-step rules of
 * JudgeCanStrengthen, then asks JudgeStrengthenButton_IsCurrencyEnough with currency type 3. The
 * currency check is public and also takes a times multiplier.
 */
using System;
public class Controller_Hero_Strengthen : IbaseHeroController
{

    public bool JudgeFunctionCanEnable()
    {
        var promoteJudge = FunctionOpenUtil.CheckFunctionCanOpen("EquipStrength", false);
        return promoteJudge;
    }

    public bool JudgeCanPromote(C_HeroInFo heroinfo)
    {
        if (!JudgeFunctionCanEnable())
            return false;

        for (int i = 0; i < heroinfo.EquipInfoList.Count; i++)
        {
            EquipInFo _equipInfo = heroinfo.EquipInfoList[i];
            if (!_equipInfo.IsOpen)
                continue;
            if (JudgeEquipCanStrength(heroinfo, heroinfo.EquipInfoList[i]))
                return true;
        }
        return false;

    }

    /// <summary>
    /// 满足强化升级的条件有，玩家等级必须不小于英雄等级，装备必须开启，没装备强化升级不显示
    /// 1.强化不是满级
    /// 2.强化材料满足
    /// 3.玩家当前等级不小于英雄等级
    /// </summary>
    /// <param name="heroInFo"></param>
    /// <param name="equipInFo"></param>
    /// <returns></returns>
    public bool JudgeEquipCanStrength(C_HeroInFo heroInFo, EquipInFo equipInFo)
    {
        // Currency type 3 is fixed here, so only the Sliver branch of the currency check applies,
        // at a multiplier of 1.
        if (JudgeFunctionCanEnable()
            && JudgeCanStrengthen(heroInFo.HeroLv, equipInFo))
            return JudgeStrengthenButton_IsCurrencyEnough(3, equipInFo);
        return false;
    }

    /// <summary>
    /// 强化界面判断货币是否足够
    /// </summary>
    /// <param name="currencyType"></param>
    /// <param name="equipInFo"></param>
    /// <param name="times"></param>
    /// <returns></returns>
    public bool JudgeStrengthenButton_IsCurrencyEnough(int currencyType, EquipInFo equipInFo, int times = 1)
    {
        var condition = false;
        // With fewer than two SuccessNeed entries the answer is false for every currency type.
        if (equipInFo.SuccessNeed.Count < 2)
        {
            condition = false;
        }
        else
        {
            // Types other than 1 and 3 keep condition false. Costs scale by times, so a cost of
            // 200 at times 3 needs 600.
            switch (currencyType)
            {
                case 1:
                    condition = ClientDateBase.Instance().CurrencyData.Diamond >= equipInFo.SuccessNeed[1] * times;
                    break;
                case 3:
                    condition = ClientDateBase.Instance().CurrencyData.Sliver >= equipInFo.StrengthenCost[1] * times;
                    break;
            }
        }
        return condition;
    }

    /// <summary>
    /// 装备是否可强化
    /// </summary>
    /// <param name="herolv"></param>
    /// <param name="equipInFo"></param>
    /// <returns></returns>
    public bool JudgeCanStrengthen(int herolv, EquipInFo equipInFo)
    {
        // A NextID of -1 blocks strengthening even below MaxLv, and the hero level must reach the
        // equipment's HeroLevel.
        return equipInFo.StrengthenLv < equipInFo.MaxLv
               && herolv >= equipInFo.HeroLevel
               && equipInFo.NextID != -1;
    }
}
