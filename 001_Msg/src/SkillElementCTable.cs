/// <summary>
/// Table of skill element rows; adds nothing to BaseTable.
/// </summary>
public class SkillElementCTable : BaseTable<SkillElementCVO>
{
}
