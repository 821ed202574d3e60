/*
 * Table of red rows keyed by id, holding type, cost, count, diamond and condition values, with no
 * lookups beyond the base table.
 */
using UnityEngine;

public class Army_RedCTable : BaseTable<Army_RedCVO>
{
    public Army_RedCTable() : base()
    {

    }
}

public class Army_RedCVO : IRow
{
    public int id;
    public int redType;
    public int redCost;
    public int redNum;
    public int diamondNum;
    public int condition;

    public override int getKey()
    {
        return this.id;
    }
}
