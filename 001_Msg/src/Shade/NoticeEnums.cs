namespace Shade
{
    /// <summary>
    /// Notice type (NoticeInfo.type, the type column of the Notice table). Named like the engine's
    /// UnityEngine.EventType, so files that import both name it Shade.EventType. Nothing in the
    /// files gives the numbers: they follow the order of first use.
    /// </summary>
    public enum EventType
    {
        Equip,
        ServerNotice,
    }

    /// <summary>
    /// Sub type of an Equip notice (NoticeInfo.subType, the sort column of the Notice table);
    /// numbered in the order of first use.
    /// </summary>
    public enum EquipEventID
    {
        Craft,
        Soul,
        Eudemon,
        Upgrade,
        MasterEquip,
    }
}
