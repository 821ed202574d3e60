/*
 * Rune slot opening table; adds nothing to the base table.
 */
using UnityEngine;

public class RuneOpenCTable : BaseTable<RuneOpenCVO> {

    public RuneOpenCTable()
    {
    }
}
