/*
 * A Unity event that passes one int to its listeners.
 */
using Helper;
using IG;
using Msg;
using UnityEngine.Events;

namespace DataBaseSpace
{
	public class NewTaskEvent : UnityEvent<int>
	{
	}
}
