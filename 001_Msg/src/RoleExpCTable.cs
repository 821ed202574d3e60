/*
 * Level experience table; adds nothing to the base table.
 */
using UnityEngine;

public class RoleExpCTable : BaseTable<RoleExpCVO> {
    public RoleExpCTable()
    {
    }
}
