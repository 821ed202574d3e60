namespace UI_Enum
{
    /// <summary>
    /// Ids of the rankings as the server sends them (CS_RankInfo.rankId): 1 is the arena score
    /// ranking, 2 the ladder.
    /// </summary>
    public static class RankType
    {
        public const int ArenaScore = 1;
        public const int Ladder = 2;
    }
}
