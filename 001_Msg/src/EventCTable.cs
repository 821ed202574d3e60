/// <summary>
/// Table of event rows; adds nothing to the base table.
/// </summary>
public class EventCTable : BaseTable<EventCVO> {
	public EventCTable () {}
}
