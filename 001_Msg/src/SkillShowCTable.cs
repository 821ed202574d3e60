/*
 * Skill show row table; adds nothing to BaseTable<SkillShowCVO>.
 */
using UnityEngine;

public class SkillShowCTable : BaseTable<SkillShowCVO>
{
}
