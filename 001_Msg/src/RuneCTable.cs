/*
 * Rune table; adds nothing to the base table.
 */
using UnityEngine;

public class RuneCTable : BaseTable<RuneCVO> {

    public RuneCTable()
    {
    }
}
