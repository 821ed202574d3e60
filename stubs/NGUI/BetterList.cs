// Stand-in for the NGUI package's BetterList<T>: a growable list whose item count is the public
// field size. Written from the game's calls (Add, Contains, RemoveAt, Clear, the indexer, size);
// it is not the package's code.
using System;
using System.Collections.Generic;

public class BetterList<T>
{
    T[] buffer;
    public int size = 0;

    public T this[int i]
    {
        get { return buffer[i]; }
    }

    public void Add(T item)
    {
        if (buffer == null || size == buffer.Length)
        {
            Array.Resize(ref buffer, buffer == null ? 32 : buffer.Length * 2);
        }
        buffer[size++] = item;
    }

    public bool Contains(T item)
    {
        for (int i = 0; i < size; ++i)
        {
            if (EqualityComparer<T>.Default.Equals(buffer[i], item)) return true;
        }
        return false;
    }

    public void RemoveAt(int index)
    {
        if (buffer == null || index < 0 || index >= size) return;
        --size;
        Array.Copy(buffer, index + 1, buffer, index, size - index);
        buffer[size] = default(T);
    }

    /// <summary>Empties the list; the buffer is kept for reuse.</summary>
    public void Clear()
    {
        if (buffer != null) Array.Clear(buffer, 0, buffer.Length);
        size = 0;
    }
}
