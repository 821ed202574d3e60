/*
 * Decides whether any of a hero's equipment can be refined, gated by the EquipSuccinct function.
 * JudgeEquipCanSunccinct first runs calculateTotalCost, which fills the totalOpen, totalCost and
 * totalNumber fields. It then compares them with bag and currency values and rejects equipment
 * whose usable slots are all at max. The max check refreshes four per-slot flags from the wash
 * list and gathers them in isMaxList. These fields are instance state written by each call, so
 * TotalCost, TotalNumber and TotalOpen reflect the last equipment checked.
 */
using System;
using System.Collections.Generic;
public class Controller_Hero_Sunccinct : IbaseHeroController
{
    /// <summary>
    /// Scratch list for JudgeIsMaxPropertyValue, cleared at the end of each call.
    /// </summary>
    List<bool> isMaxList = new List<bool>();

    /// <summary>
    /// Per-slot max flags keyed by Washid 0 to 3. A slot missing from the wash list keeps the value
    /// from an earlier call.
    /// </summary>
    bool isMax1 = false;
    bool isMax2 = false;
    bool isMax3 = false;
    bool isMax4 = false;

    int totalCost;
    public int TotalCost { get { return totalCost; } }
    int totalNumber;
    public int TotalNumber { get { return totalNumber; } }
    int totalOpen;
    public int TotalOpen { get { return totalOpen; } }

    public bool JudgeCanPromote(C_HeroInFo heroinfo)
    {
        if (!JudgeFunctionCanEnable())
            return false;
        for (int i = 0; i < heroinfo.EquipInfoList.Count; i++)
        {
            if (JudgeEquipCanSunccinct(heroinfo.EquipInfoList[i]))
                return true;
        }
        return false;
    }

    public bool JudgeFunctionCanEnable()
    {
        return FunctionOpenUtil.CheckFunctionCanOpen("EquipSuccinct", false);
    }

    public bool JudgeEquipCanSunccinct(EquipInFo _info)
    {
        if (!JudgeFunctionCanEnable())
            return false;
        calculateTotalCost(_info);
        // Three conditions must all hold. First, the bag count covers totalCost. Second, totalOpen
        // times the literal's second field (3 slots times 1000 = 3000) is within the value of the
        // currency type in its first field. Third, not every usable slot is at max.
        return totalNumber >= totalCost && (totalOpen * int.Parse("3:1000".Split(':')[1])) <= ClientDateBase.Instance().CurrencyData.GetCurrencyTypeValue(int.Parse("3:1000".Split(':')[0])) && !JudgeIsMaxPropertyValue(_info);
    }
    /// <summary>
    /// 本地刷新装备属性值
    /// </summary>
    /// <param name="_equipInFo"></param>
    void UpdateAllIsMaxData(EquipInFo _equipInFo)
    {
        if (_equipInFo.EqpWashList.Count > 0)
        {
            for (int i = 0; i < _equipInFo.EqpWashList.Count; i++)
            {
                UpdateIsMaxData(_equipInFo.EqpWashList[i].Washid, _equipInFo.EqpWashList[i], _equipInFo);
            }
        }
    }
    /// <summary>
    /// 刷新属性值
    /// </summary>
    /// <param name="positionId">位置</param>
    /// <param name="wash">属性</param>
    void UpdateIsMaxData(int positionId, EquipWash wash, EquipInFo _info)
    {
        // Washid values outside 0 to 3 update no flag.
        switch (positionId)
        {
            case 0:
                isMax1 = wash.PropertyValue >= _info.LibraryPercentMax;
                break;
            case 1:
                isMax2 = wash.PropertyValue >= _info.LibraryPercentMax;
                break;
            case 2:
                isMax3 = wash.PropertyValue >= _info.LibraryPercentMax;
                break;
            case 3:
                isMax4 = wash.PropertyValue >= _info.LibraryPercentMax;
                break;
        }
    }

    private bool JudgeIsMaxPropertyValue(EquipInFo _info)
    {
        UpdateAllIsMaxData(_info);
        // EqpWashList indexes 0 to 3 are read for each usable slot, so the list must hold an entry
        // for every usable slot.
        if (FunctionOpenUtil.JudeUI_HeroFuctionPanelCanUse(UI_Enum.Hero_EquipCanActivityEnum.SussinctNum1, _info))
        {
            isMaxList.Add(isMax1);
            // Stores "open" as a flag, so a closed slot counts as not max and keeps the
            // refinement hint possible.
            isMaxList.Add(_info.EqpWashList[0].IsOpen);
        }
        if (FunctionOpenUtil.JudeUI_HeroFuctionPanelCanUse(UI_Enum.Hero_EquipCanActivityEnum.SussinctNum2, _info))
        {
            isMaxList.Add(isMax2);
            isMaxList.Add(_info.EqpWashList[1].IsOpen);
        }
        if (FunctionOpenUtil.JudeUI_HeroFuctionPanelCanUse(UI_Enum.Hero_EquipCanActivityEnum.SussinctNum3, _info))
        {
            isMaxList.Add(isMax3);
            isMaxList.Add(_info.EqpWashList[2].IsOpen);
        }
        if (FunctionOpenUtil.JudeUI_HeroFuctionPanelCanUse(UI_Enum.Hero_EquipCanActivityEnum.SussinctNum4, _info))
        {
            isMaxList.Add(isMax4);
            isMaxList.Add(_info.EqpWashList[3].IsOpen);
        }
        // The result is true only when every gathered entry is true. With no usable slot the list
        // is empty and the result is true, which blocks refinement.
        bool tempBool = true;
        for (int i = 0; i < isMaxList.Count; i++)
        {
            if (!isMaxList[i])
            {
                tempBool = false;
                break;
            }
        }
        isMaxList.Clear();
        return tempBool;
    }

    public void calculateTotalCost(EquipInFo _info)
    {
        int tempOpen = 0;
        int tempClose = 0;
        if (FunctionOpenUtil.JudeUI_HeroFuctionPanelCanUse(UI_Enum.Hero_EquipCanActivityEnum.SussinctNum1, _info))
        {
            tempOpen++;
            if (!_info.EqpWashList[0].IsOpen)
            {
                tempClose++;
            }
        }
        if (FunctionOpenUtil.JudeUI_HeroFuctionPanelCanUse(UI_Enum.Hero_EquipCanActivityEnum.SussinctNum2, _info))
        {
            tempOpen++;
            if (!_info.EqpWashList[1].IsOpen)
            {
                tempClose++;
            }
        }
        if (FunctionOpenUtil.JudeUI_HeroFuctionPanelCanUse(UI_Enum.Hero_EquipCanActivityEnum.SussinctNum3, _info))
        {
            tempOpen++;
            if (!_info.EqpWashList[2].IsOpen)
            {
                tempClose++;
            }
        }
        if (FunctionOpenUtil.JudeUI_HeroFuctionPanelCanUse(UI_Enum.Hero_EquipCanActivityEnum.SussinctNum4, _info))
        {
            tempOpen++;
            if (!_info.EqpWashList[3].IsOpen)
            {
                tempClose++;
            }
        }
        totalOpen = tempOpen;
        // Each usable slot costs the literal's second field, and each usable but not-open slot
        // costs it again. For example, 3 usable slots with 1 closed give 2*3 + 2*1 = 8.
        totalCost = int.Parse("21100001:2".Split(':')[1]) * tempOpen + int.Parse("21100001:2".Split(':')[1]) * tempClose;
        // totalNumber counts the item id in the literal's first field within the General bag.
        totalNumber = ClientDateBase.Instance().BagData.CompareItemIDGetItemCount(UI_Enum.UIBagTypeEnum.General, int.Parse("21100001:2".Split(':')[0]));
    }
}
