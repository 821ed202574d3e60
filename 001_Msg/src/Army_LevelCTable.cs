/*
 * Table of army level rows keyed by id, each with a levelUp value and a membersMax limit.
 */
using UnityEngine;

public class Army_LevelCTable : BaseTable<Army_LevelCVO>
{
    public Army_LevelCTable()
        : base()
    {
    }
}

public class Army_LevelCVO : IRow
{
    public int id;
    public int levelUp;
    public int membersMax;

    public override int getKey()
    {
        return this.id;
    }
}
