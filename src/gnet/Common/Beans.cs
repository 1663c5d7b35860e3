/*
 * Same compares two collections by content, and Hash gives a matching content hash; null equals
 * only null and, like an empty collection, hashes to 0.
 */
using System.Collections.Generic;
namespace GNET.Common
{
	/// <summary>
	/// Content equality and hashes of the beans' lists (in order), maps and sets (in any order).
	/// </summary>
	public static class Beans
	{
		public static bool Same<T>(List<T> a, List<T> b)
		{
			// Both null, or the same instance, pass here; one null or unequal counts fail.
			if (a == null || b == null || a.Count != b.Count)
				return a == b;
			for (int i = 0; i < a.Count; i++)
				if (!EqualityComparer<T>.Default.Equals(a[i], b[i]))
					return false;
			return true;
		}
		
		public static bool Same<K, V>(Dictionary<K, V> a, Dictionary<K, V> b)
		{
			if (a == null || b == null || a.Count != b.Count)
				return a == b;
			foreach (KeyValuePair<K, V> e in a)
			{
				V v;
				if (!b.TryGetValue(e.Key, out v) || !EqualityComparer<V>.Default.Equals(e.Value, v))
					return false;
			}
			return true;
		}
		
		public static bool Same<T>(HashSet<T> a, HashSet<T> b)
		{
			if (a == null || b == null)
				return a == b;
			return a.SetEquals(b);
		}
		
		public static int Hash<T>(List<T> l)
		{
			int h = 0;
			if (l != null)
				foreach (T v in l)
					h = h * 31 + (v == null ? 0 : v.GetHashCode());
			return h;
		}
		
		public static int Hash<K, V>(Dictionary<K, V> m)
		{
			int h = 0;
			if (m != null)
				foreach (KeyValuePair<K, V> e in m)
					h += e.Key.GetHashCode() ^ (e.Value == null ? 0 : e.Value.GetHashCode());
			return h;
		}
		
		public static int Hash<T>(HashSet<T> s)
		{
			int h = 0;
			if (s != null)
				foreach (T v in s)
					h += v == null ? 0 : v.GetHashCode();
			return h;
		}
	}
}
