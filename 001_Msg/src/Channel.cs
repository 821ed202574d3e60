using System.Collections.Generic;

/// <summary>
/// First-in first-out queue of packets, messages or callbacks: Write appends, Read takes the oldest
/// one as T. Reading an empty channel gives default(T).
/// </summary>
public class Channel
{
    private Queue<object> queue = new Queue<object>();

    public int Count
    {
        get { return queue.Count; }
    }

    public bool IsEmpry
    {
        get { return queue.Count == 0; }
    }

    public void Write(object data)
    {
        queue.Enqueue(data);
    }

    public T Read<T>()
    {
        if (queue.Count == 0)
        {
            return default(T);
        }
        return (T)queue.Dequeue();
    }

    public void Clear()
    {
        queue.Clear();
    }
}
