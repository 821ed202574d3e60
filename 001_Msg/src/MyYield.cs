/*
 * An enumerator that never ends: MoveNext always returns true and Current is always null.
 */
using System.Collections;

public class MyYield : IEnumerator
{
	public object Current
	{
		get { return null; }
	}

	public bool MoveNext()
	{
		return true;
	}

	public void Reset()
	{
	}
}
