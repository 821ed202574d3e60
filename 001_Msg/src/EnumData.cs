/// <summary>
/// Values the server uses for the player's camp and for the guild's buildings.
/// </summary>
public class EnumData
{
    /// <summary>
    /// The human camp is 0 and the orc camp 1, as the npc camps and recruit scenes use them.
    /// </summary>
    public enum Camp
    {
        Persion = 0,
        Orc = 1,
    }

    /// <summary>
    /// Building ids, in the order of their names in the Language table (ArmyUI1062 to 1066).
    /// </summary>
    public enum LegionBuildingType
    {
        gemstone = 1,
        rune = 2,
        material = 3,
        signia = 4,
        coin = 5,
    }
}
