namespace SetData
{
    /// <summary>
    /// Server-data store (a player record, the mailbox) that raises events like any SVO.
    /// </summary>
    public class STable : SVO
    {
    }
}
