/*
 * Checks whether a hero's equipment can be forged, for the hero's promote (red dot) state.
 * JudgeCanPromote walks the hero's opened equipment and stops at the first piece that
 * JudgeEquipCanForge accepts; both first require the EquipForge function to be open.
 */
using UI_Enum;
public class Controller_Hero_Forge : IbaseHeroController
{

    /// <summary>
    /// True as soon as one opened equipment can be forged; closed equipment is skipped.
    /// </summary>
    public bool JudgeCanPromote(C_HeroInFo heroinfo)
    {
        if (!JudgeFunctionCanEnable())
            return false;
        for (int i = 0; i < heroinfo.EquipInfoList.Count; i++)
        {
            if (!heroinfo.EquipInfoList[i].IsOpen)
                continue;
            if (JudgeEquipCanForge(heroinfo.EquipInfoList[i]))
                return true;
        }
        return false;
    }

    public bool JudgeFunctionCanEnable()
    {
        return FunctionOpenUtil.CheckFunctionCanOpen("EquipForge", false);
    }

    /// <summary>
    /// 满足锻造的条件：
    /// 1.装备不是满阶(NextID不为-1)，并且有锻造消耗
    /// 2.强化等级达到锻造上限
    /// 3.每种锻造材料和货币都足够
    /// </summary>
    public bool JudgeEquipCanForge(EquipInFo equipInfo)
    {
        if (!JudgeFunctionCanEnable() || equipInfo == null)
            return false;
        // A NextID or money key of -1 marks equipment with no further forge step.
        if (equipInfo.NextID == -1 || equipInfo.ForgeNeedMoney.Key == -1 || equipInfo.EquipForgeNeedIDList.Count == 0)
            return false;
        if (equipInfo.StrengthenLv < equipInfo.StrengthtenLimit)
            return false;
        for (int i = 0; i < equipInfo.EquipForgeNeedIDList.Count; i++)
        {
            // Amounts pair with ids by index, so EquipForgeNeedValueList must be at least as long
            // as the id list.
            int have = ClientDateBase.Instance().BagData.CompareItemIDGetItemCount(UIBagTypeEnum.EqpMaterial, equipInfo.EquipForgeNeedIDList[i]);
            if (have < equipInfo.EquipForgeNeedValueList[i])
                return false;
        }
        // With all materials held, 499 of a currency against a cost of 500 still gives false.
        return ClientDateBase.Instance().CurrencyData.GetCurrencyTypeValue(equipInfo.ForgeNeedMoney.Key) >= equipInfo.ForgeNeedMoney.Value;
    }
}
