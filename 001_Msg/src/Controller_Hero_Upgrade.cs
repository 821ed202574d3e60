/*
 * Decides whether an owned hero can be levelled, gated by the HeroUpgrade function, using a fixed
 * list of three material item ids built in the constructor. The same list backs the index-based
 * lookups below.
 */
using System.Collections.Generic;
public class Controller_Hero_Upgrade : IbaseHeroController
{
    private List<int> csvUpgradeMaterialList;
    public Controller_Hero_Upgrade()
    {
        csvUpgradeMaterialList = new List<int>()
        {
            21100014,
            21100015,
            21100016
        };
    }
    public bool JudgeCanPromote(C_HeroInFo heroinfo)
    {
        if (!JudgeFunctionCanEnable() || !heroinfo.IsOwned)
            return false;
        // Holding any one of the materials is enough. The hero level must then stay below the
        // player level, so hero 30 with player 30 fails.
        if (JudgeHaveUpgradeHeroMaterial())
            return heroinfo.HeroLv < ClientDateBase.Instance().PlayerInfoData.Lv;
        return false;
    }

    public bool JudgeFunctionCanEnable()
    {
        return FunctionOpenUtil.CheckFunctionCanOpen("HeroUpgrade", false);
    }
    private bool JudgeHaveUpgradeHeroMaterial()
    {
        for (int i = 0; i < csvUpgradeMaterialList.Count; i++)
        {
            if (ClientDateBase.Instance().BagData.CompareItemIDGetItemCount(csvUpgradeMaterialList[i]) > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 返回道具总数
    /// </summary>
    /// <param name="index"></param>
    /// <param name="totalCount"></param>
    /// <returns></returns>
    public bool JudgeHaveUpgradeHeroMaterialByIndex(int index, out int totalCount)
    {
        // index must be 0 to 2, the list's range. totalCount is set even when the result is false.
        totalCount = ClientDateBase.Instance().BagData.CompareItemIDGetItemCount(csvUpgradeMaterialList[index]);
        return totalCount > 0;
    }

    /// <summary>
    /// 获得道具ID
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public int GetItemIdByIndex(int index)
    {
        return csvUpgradeMaterialList[index];
    }
}
