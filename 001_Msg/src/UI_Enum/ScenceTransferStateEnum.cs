/*
 * Names ten scene transfer states, numbered by position from Main as zero.
 */
namespace UI_Enum
{
    public enum ScenceTransferStateEnum
    {
        Main,
        Arena,
        Ladder,
        FORCE_PVP,
        PVP,
        BATTLE,
        ShowDeath,
        TowerBattle,
        TransferScence,
        Story
    }
}
