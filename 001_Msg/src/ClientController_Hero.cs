using System.Collections.Generic;
using UI_Enum;

/// <summary>
/// Holds one controller per hero function (upgrade, rising star, skill, equipment strengthen,
/// forge, succinct, inlay, slot opening) and combines them into the hero's and the equipment's
/// promote (red dot) state.
/// </summary>
public class ClientController_Hero
{
    private Controller_Hero_Upgrade upgradeController = new Controller_Hero_Upgrade();
    private Controller_Hero_Rising risingController = new Controller_Hero_Rising();
    private Controller_Hero_Skill skillController = new Controller_Hero_Skill();
    private Controller_Hero_Strengthen strengthenController = new Controller_Hero_Strengthen();
    private Controller_Hero_Forge forgeController = new Controller_Hero_Forge();
    private Controller_Hero_Sunccinct sunccinctController = new Controller_Hero_Sunccinct();
    private Controller_Hero_Inlay inlayController = new Controller_Hero_Inlay();
    private Controller_Hero_EquipOpen equipOpenController = new Controller_Hero_EquipOpen();

    public Controller_Hero_Upgrade GetUpgradeController() { return upgradeController; }
    public Controller_Hero_Rising GetRisingCanUpgradeController() { return risingController; }
    public Controller_Hero_Skill GetSkillCanUpgradeController() { return skillController; }
    public Controller_Hero_Strengthen GetStrengthenController() { return strengthenController; }
    public Controller_Hero_Forge GetForgeController() { return forgeController; }
    public Controller_Hero_Sunccinct GetSunccinctController() { return sunccinctController; }
    public Controller_Hero_Inlay GetInalyController() { return inlayController; }
    public Controller_Hero_EquipOpen GetEquipItemCanOpenController() { return equipOpenController; }

    /// <summary>
    /// True when any function of the hero, or any of its equipment, can be promoted.
    /// </summary>
    public bool JudgeCanPromote_Hero(C_HeroInFo heroInfo)
    {
        if (!heroInfo.IsOwned)
            return false;
        if (upgradeController.JudgeCanPromote(heroInfo)
            || risingController.JudgeCanPromote(heroInfo)
            || skillController.JudgeCanPromote(heroInfo)
            || CanRunePromote(heroInfo))
            return true;
        for (int i = 0; i < heroInfo.EquipInfoList.Count; i++)
        {
            if (JudgeCanPromote_Equip(heroInfo, heroInfo.EquipInfoList[i]))
                return true;
        }
        return false;
    }

    /// <summary>
    /// A locked slot counts when it can be opened; an opened one when it can be strengthened,
    /// forged, refined or given a gem.
    /// </summary>
    public bool JudgeCanPromote_Equip(C_HeroInFo heroInfo, EquipInFo equipInfo)
    {
        if (!equipInfo.IsOpen)
            return equipOpenController.judgeEquipCanOpen(heroInfo, equipInfo);
        return strengthenController.JudgeEquipCanStrength(heroInfo, equipInfo)
            || forgeController.JudgeEquipCanForge(equipInfo)
            || sunccinctController.JudgeEquipCanSunccinct(equipInfo)
            || inlayController.JudgeHaveGemCanPromote(equipInfo);
    }

    /// <summary>
    /// True when an opened, empty rune position has something in the bag to put in it: positions
    /// below UI_RuneController.GEMCOUNT take gems, the others runes.
    /// </summary>
    public bool CanRunePromote(C_HeroInFo heroInfo)
    {
        if (!heroInfo.IsOwned || !FunctionOpenUtil.CheckFunctionCanOpen("Rune", false))
            return false;
        List<RuneOpenCVO> positions = SingletonGeneric<LoaderManager>.Instance.GetTable<RuneOpenCTable>().GetAll();
        for (int i = 0; i < positions.Count; i++)
        {
            int pos = positions[i].id;
            if (heroInfo.RunePostionDic.ContainsKey(pos) || !FunctionOpenUtil.CanRunePosOpen(pos, heroInfo))
                continue;
            UIBagTypeEnum bagType = pos < UI_RuneController.GEMCOUNT ? UIBagTypeEnum.EqpGem : UIBagTypeEnum.Rune;
            if (ClientDateBase.Instance().BagData.GetItemListByType(bagType).Count > 0)
                return true;
        }
        return false;
    }
}
