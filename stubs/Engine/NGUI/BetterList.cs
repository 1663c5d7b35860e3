// Stand-in for NGUI's BetterList<T>: a growable list with a public size and a Sort that takes a
// comparison method.
using System;
using System.Collections.Generic;

public class BetterList<T>
{
	public T[] buffer = new T[8];
	public int size = 0;

	public T this[int i]
	{
		get { return buffer[i]; }
		set { buffer[i] = value; }
	}

	public void Add(T item)
	{
		if (size == buffer.Length) Array.Resize(ref buffer, buffer.Length * 2);
		buffer[size++] = item;
	}

	public void Clear()
	{
		Array.Clear(buffer, 0, size);
		size = 0;
	}

	public void Sort(Comparison<T> comparer)
	{
		Array.Sort(buffer, 0, size, Comparer<T>.Create(comparer));
	}
}
