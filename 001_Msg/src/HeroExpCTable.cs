/*
 * Experience table with no extra lookups; BaseTable.Get takes a hero level.
 */
using UnityEngine;

public class HeroExpCTable : BaseTable<HeroExpCVO>
{
    
}
