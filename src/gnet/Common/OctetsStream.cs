using System;
using System.Buffers.Binary;
namespace GNET.Common
{
	/// <summary>
	/// Octets with a read position. marshal appends at the end, unmarshal_* read at the position.
	/// Wire rules: numbers are little-endian (short 2, int 4, long 8, float 4 as IEEE-754 bits,
	/// byte 1); Octets and strings are an int32 byte count followed by the bytes. A read past the
	/// end throws MarshalException and moves nothing.
	/// </summary>
	public class OctetsStream : Octets
	{
		int pos;
		int tranpos;
		
		public OctetsStream()
		{
		}
		
		public OctetsStream(int size) : base(size)
		{
		}
		
		public OctetsStream(Octets o) : base(o)
		{
		}
		
		public bool eos()
		{
			return pos == count;
		}
		
		public int remain()
		{
			return count - pos;
		}
		
		/// <summary>
		/// Marks the position that Rollback returns to.
		/// </summary>
		public void Begin()
		{
			tranpos = pos;
		}
		
		public void Commit()
		{
			tranpos = pos;
		}
		
		/// <summary>
		/// Commits after skipping n more bytes.
		/// </summary>
		public void Commit(int n)
		{
			check(n);
			pos += n;
			tranpos = pos;
		}
		
		public void Rollback()
		{
			pos = tranpos;
		}
		
		/// <summary>
		/// Overwrites len bytes at offset with src[0,len).
		/// </summary>
		public OctetsStream modify(byte[] src, int offset, int len)
		{
			Buffer.BlockCopy(src, 0, buffer, offset, len);
			return this;
		}
		
		OctetsStream push(byte[] b)
		{
			insert(count, b, 0, b.Length);
			return this;
		}
		
		public OctetsStream marshal(byte x)
		{
			grow(1);
			buffer[count++] = x;
			return this;
		}
		
		public OctetsStream marshal(short x)
		{
			byte[] b = new byte[2];
			BinaryPrimitives.WriteInt16LittleEndian(b, x);
			return push(b);
		}
		
		public OctetsStream marshal(int x)
		{
			byte[] b = new byte[4];
			BinaryPrimitives.WriteInt32LittleEndian(b, x);
			return push(b);
		}
		
		public OctetsStream marshal(long x)
		{
			byte[] b = new byte[8];
			BinaryPrimitives.WriteInt64LittleEndian(b, x);
			return push(b);
		}
		
		public OctetsStream marshal(float x)
		{
			return marshal(BitConverter.SingleToInt32Bits(x));
		}
		
		public OctetsStream marshal(Octets o)
		{
			marshal(o.size());
			insert(count, o);
			return this;
		}
		
		public OctetsStream marshal(string s, string charset)
		{
			byte[] b = GetCharset(charset).GetBytes(s);
			marshal(b.Length);
			return push(b);
		}
		
		public OctetsStream marshal(Marshal m)
		{
			return m.marshal(this);
		}
		
		void check(int n)
		{
			if (n < 0 || n > count - pos)
				throw new MarshalException();
		}
		
		ReadOnlySpan<byte> take(int n)
		{
			check(n);
			ReadOnlySpan<byte> s = new ReadOnlySpan<byte>(buffer, pos, n);
			pos += n;
			return s;
		}
		
		public byte unmarshal_byte()
		{
			return take(1)[0];
		}
		
		public short unmarshal_short()
		{
			return BinaryPrimitives.ReadInt16LittleEndian(take(2));
		}
		
		public int unmarshal_int()
		{
			return BinaryPrimitives.ReadInt32LittleEndian(take(4));
		}
		
		public long unmarshal_long()
		{
			return BinaryPrimitives.ReadInt64LittleEndian(take(8));
		}
		
		public float unmarshal_float()
		{
			return BitConverter.Int32BitsToSingle(unmarshal_int());
		}
		
		/// <summary>
		/// An int32 count and that many bytes. A count that is negative or longer than what
		/// remains throws, and the position stays before the count.
		/// </summary>
		ReadOnlySpan<byte> takeCounted()
		{
			int start = pos;
			int n = unmarshal_int();
			if (n < 0 || n > count - pos)
			{
				pos = start;
				throw new MarshalException();
			}
			return take(n);
		}
		
		public Octets unmarshal_Octets()
		{
			return new Octets(takeCounted().ToArray());
		}
		
		public string unmarshal_String(string charset)
		{
			return GetCharset(charset).GetString(takeCounted());
		}
		
		public OctetsStream unmarshal(Marshal m)
		{
			return m.unmarshal(this);
		}
	}
}
