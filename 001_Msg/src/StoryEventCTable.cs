/// <summary>
/// Story event row table; adds nothing to BaseTable&lt;StoryEventCVO&gt;.
/// </summary>
public class StoryEventCTable : BaseTable<StoryEventCVO>
{
}
