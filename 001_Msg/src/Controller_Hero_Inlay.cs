/// <summary>
/// Decides whether a hero should show an equipment inlay hint, and only when the EquipInlay
/// function is open. JudgeCanPromote walks the hero's equipment. It skips entries whose IsOpen is
/// false and stops at the first one JudgeHaveGemCanPromote accepts. That check starts a counter at
/// -1 and raises it for each of three gem positions that FunctionOpenUtil reports usable. It passes
/// when at least one position is usable and the bag's gem list is not empty.
/// </summary>
public class Controller_Hero_Inlay : IbaseHeroController
{

    public bool JudgeCanPromote(C_HeroInFo heroinfo)
    {
        if (!JudgeFunctionCanEnable())
            return false;
        for (int i = 0; i < heroinfo.EquipInfoList.Count; i++)
        {
            if (!heroinfo.EquipInfoList[i].IsOpen)
                continue;
            if (JudgeHaveGemCanPromote(heroinfo.EquipInfoList[i]))
                return true;
        }
        return false;
    }

    public bool JudgeFunctionCanEnable()
    {
        return FunctionOpenUtil.CheckFunctionCanOpen("EquipInlay", false);
    }

    /// <summary>
    /// 判断宝石升级
    /// </summary>
    /// <param name="_equipInfo"></param>
    /// <returns></returns>
    public bool JudgeHaveGemCanPromote(EquipInFo _equipInfo)
    {
        if (!JudgeFunctionCanEnable())
            return false;
        int _mainLight = -1, _miniLight = -1;//计算可镶嵌数量

        if (FunctionOpenUtil.JudeUI_HeroFuctionPanelCanUse(UI_Enum.Hero_EquipCanActivityEnum.GemPosition1, _equipInfo))
            _mainLight++;

        if (FunctionOpenUtil.JudeUI_HeroFuctionPanelCanUse(UI_Enum.Hero_EquipCanActivityEnum.GemPosition2, _equipInfo))
            _mainLight++;

        if (FunctionOpenUtil.JudeUI_HeroFuctionPanelCanUse(UI_Enum.Hero_EquipCanActivityEnum.GemPosition3, _equipInfo))
            _mainLight++;

        return _mainLight > _miniLight && ClientDateBase.Instance().BagData.EqpGemInfoList.Count > 0 ? true : false;
    }
}
