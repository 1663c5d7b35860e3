using System;
using System.Text;
namespace GNET.Common
{
	/// <summary>
	/// A growable byte buffer: bytes [0,size()) are the content, the rest of array() up to
	/// capacity() is spare room. Every constructor that takes bytes copies them.
	/// </summary>
	public class Octets
	{
		protected byte[] buffer;
		protected int count;
		
		static Encoding defaultCharset = Encoding.UTF8;
		
		public Octets()
		{
			buffer = new byte[0];
		}
		
		public Octets(int capacity)
		{
			buffer = new byte[capacity];
		}
		
		public Octets(byte[] data)
		{
			buffer = (byte[])data.Clone();
			count = data.Length;
		}
		
		public Octets(Octets o)
		{
			buffer = o.getBytes();
			count = buffer.Length;
		}
		
		public static void setDefaultCharset(string charset)
		{
			defaultCharset = Encoding.GetEncoding(charset);
		}
		
		internal static Encoding GetCharset(string charset)
		{
			return charset == null ? defaultCharset : Encoding.GetEncoding(charset);
		}
		
		public int size()
		{
			return count;
		}
		
		public int capacity()
		{
			return buffer.Length;
		}
		
		/// <summary>
		/// The raw buffer, capacity() long; only [0,size()) is content.
		/// </summary>
		public byte[] array()
		{
			return buffer;
		}
		
		/// <summary>
		/// A copy of the content.
		/// </summary>
		public byte[] getBytes()
		{
			byte[] b = new byte[count];
			Buffer.BlockCopy(buffer, 0, b, 0, count);
			return b;
		}
		
		/// <summary>
		/// Grows the capacity to exactly n when it is smaller; never shrinks it.
		/// </summary>
		public Octets reserve(int n)
		{
			if (n > buffer.Length)
			{
				byte[] b = new byte[n];
				Buffer.BlockCopy(buffer, 0, b, 0, count);
				buffer = b;
			}
			return this;
		}
		
		/// <summary>
		/// Sets the size; bytes already in the buffer past the old size are kept.
		/// </summary>
		public Octets resize(int n)
		{
			reserve(n);
			count = n;
			return this;
		}
		
		/// <summary>
		/// Room for n more bytes after the content, doubling so that appends stay cheap.
		/// </summary>
		protected void grow(int n)
		{
			if (count + n > buffer.Length)
				reserve(Math.Max(count + n, buffer.Length * 2));
		}
		
		public Octets replace(byte[] data)
		{
			return replace(data, 0, data.Length);
		}
		
		public Octets replace(Octets o)
		{
			return replace(o.buffer, 0, o.count);
		}
		
		protected Octets replace(byte[] data, int offset, int len)
		{
			reserve(len);
			Buffer.BlockCopy(data, offset, buffer, 0, len);
			count = len;
			return this;
		}
		
		public Octets insert(int pos, Octets o)
		{
			return insert(pos, o.buffer, 0, o.count);
		}
		
		protected Octets insert(int pos, byte[] data, int offset, int len)
		{
			grow(len);
			Buffer.BlockCopy(buffer, pos, buffer, pos + len, count - pos);
			Buffer.BlockCopy(data, offset, buffer, pos, len);
			count += len;
			return this;
		}
		
		/// <summary>
		/// Removes the bytes [from,to).
		/// </summary>
		public Octets erase(int from, int to)
		{
			Buffer.BlockCopy(buffer, to, buffer, from, count - to);
			count -= to - from;
			return this;
		}
		
		public void clear()
		{
			count = 0;
		}
		
		public byte getByte(int i)
		{
			return buffer[i];
		}
		
		/// <summary>
		/// Writes anywhere inside the capacity; the size is not changed.
		/// </summary>
		public void setByte(int i, byte b)
		{
			buffer[i] = b;
		}
		
		public override bool Equals(object obj)
		{
			Octets o = obj as Octets;
			if (o == null || o.count != count)
				return false;
			for (int i = 0; i < count; i++)
				if (buffer[i] != o.buffer[i])
					return false;
			return true;
		}
		
		public override int GetHashCode()
		{
			int h = count;
			for (int i = 0; i < count; i++)
				h = h * 31 + buffer[i];
			return h;
		}
	}
}
