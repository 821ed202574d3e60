/// <summary>
/// A locked equipment slot of an owned hero opens once the hero reaches the slot's level in the
/// equipment open table (one level per position, position 1 first).
/// </summary>
public class Controller_Hero_EquipOpen
{
    public bool judgeEquipCanOpen(C_HeroInFo heroInfo, EquipInFo equipInfo)
    {
        if (!heroInfo.IsOwned || equipInfo.IsOpen)
            return false;
        return heroInfo.HeroLv >= GetOpenLv(equipInfo);
    }

    /// <summary>
    /// The tip for a slot that cannot be opened yet; "-1" when there is nothing to say.
    /// </summary>
    public string CanTOpenShopTips(C_HeroInFo heroInfo, EquipInFo equipInfo)
    {
        if (!heroInfo.IsOwned || equipInfo.IsOpen || judgeEquipCanOpen(heroInfo, equipInfo))
            return "-1";
        return SingletonGeneric<ResMan>.Instance.LoadCSV_Language("HeroEquip1007", false, false);
    }

    private int GetOpenLv(EquipInFo equipInfo)
    {
        int[] openLvTable = ClientDateBase.Instance().FunctionOpenData.EquipOpenLvTable;
        int index = equipInfo.Position - 1;
        return index >= 0 && index < openLvTable.Length ? openLvTable[index] : int.MaxValue;
    }
}
