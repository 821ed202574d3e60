/// <summary>
/// Resource paths of icons, in the form ResMan.LoadSpreiteAsync takes. Heroes and monsters share
/// the HeroIcon folder and are named by their table's HeroIcon column.
/// </summary>
public class GamePathUtil
{
    public static string GetHeroIconPath(int heroId)
    {
        return GetHeroIconPath(SingletonGeneric<ResMan>.Instance.LoadCSV_HeroInfo(heroId).HeroIcon);
    }

    /// <summary>
    /// The path of a HeroIcon-folder icon given by name.
    /// </summary>
    public static string GetHeroIconPath(string iconName)
    {
        return "Sprites/Icon/HeroIcon/" + iconName;
    }

    public static string GetMonsterIconPath(int monsterId)
    {
        return GetHeroIconPath(SingletonGeneric<ResMan>.Instance.LoadCSV_MonsterInfo(monsterId).HeroIcon);
    }

    public static string GetItemInfoIconPath(C_ItemInfo itemInfo)
    {
        return "Sprites/Icon/ItemIcon/" + itemInfo.ItemIcon;
    }
}
