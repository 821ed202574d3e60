/*
 * One experience row, whose getKey returns HeroLevel rather than Id.
 */
using UnityEngine;

public class HeroExpCVO : IRow
{
    public int Id;
    public int HeroLevel;
    public int UpgradeExp;
    public int RolelevelLimit;

    public override int getKey()
    {
        return HeroLevel;
    }
}
