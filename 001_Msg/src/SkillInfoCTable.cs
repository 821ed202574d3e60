/// <summary>
/// Skill row table; adds nothing to BaseTable&lt;SkillInFoCVO&gt;.
/// </summary>
public class SkillInfoCTable : BaseTable<SkillInFoCVO>
{
}
