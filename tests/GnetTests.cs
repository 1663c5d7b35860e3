using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using GNET.Common;
using GNET.Common.Security;
using GNET.IO;
using gnet;
using Xunit;

/// <summary>
/// The gnet wire: marshalling, framing, and the ciphers and hashes the key exchange rests on.
/// In the "Net" collection: it resets the shared StreamContractHelper.
/// </summary>
[Collection("Net")]
public class GnetTests
{
	static byte[] Hex(string s)
	{
		return Convert.FromHexString(s.Replace(" ", ""));
	}

	static byte[] Frame(Protocol p)
	{
		OctetsStream os = new OctetsStream();
		p.Encode(os);
		return os.getBytes();
	}

	/// <summary>
	/// Encode, Decode, Encode again: the decoded copy gives the same bytes.
	/// </summary>
	static T RoundTrip<T>(T p) where T : Protocol
	{
		byte[] frame = Frame(p);
		OctetsStream os = new OctetsStream(new Octets(frame));
		T back = (T)Protocol.Decode(os);
		Assert.True(os.eos());
		Assert.Equal(frame, Frame(back));
		return back;
	}

	[Fact]
	public void ProtocolsRoundTripEveryFieldKind()
	{
		// int, short, float, string, a list of ints and maps of beans
		Acc acc = new Acc(7, new Dictionary<int, float> { { 1, 1.5f }, { 2, -0.25f } });
		ReturnVehicleInfo vi = new ReturnVehicleInfo();
		vi.info.cars.Add(3, new Vehicle(3, 120, 2, 1, new List<int> { 5, 6 }, new Dictionary<int, Acc> { { 7, acc } }));
		vi.info.carslot = 4;
		vi.stat.stats.Add(1, "速度");
		vi = RoundTrip(vi);
		Assert.Equal(-0.25f, vi.info.cars[3].accs[7].property[2]);
		Assert.Equal("速度", vi.stat.stats[1]);
		// long
		Assert.Equal(1700000000123L, RoundTrip(new ReturnLogin(50000, 1700000000123L, "u-1")).timestamp);
		// Octets
		Octets pwd = new Octets(new byte[] { 0, 255, 7 });
		Assert.Equal(pwd, RoundTrip(new Response(0, new Octets(Encoding.ASCII.GetBytes("acc")), pwd, "u")).response);
	}

	[Fact]
	public void EncodeWritesTypeBytesAndLittleEndianBodySize()
	{
		Assert.Equal(Hex("01 1d 04 00 00 00 50 c3 00 00"), Frame(new ReturnResponse(50000)));
		Assert.Equal(Hex("01 05 04 00 00 00 ae 47 c1 3f"), Frame(new RequestLogin(1.51f)));
		// Octets and strings: an int32 LE byte count, then the bytes
		Octets ab = new Octets(Encoding.ASCII.GetBytes("ab")), c = new Octets(Encoding.ASCII.GetBytes("c"));
		Assert.Equal(Hex("01 15 12 00 00 00 00 00 02 00 00 00 61 62 01 00 00 00 63 01 00 00 00 75"), Frame(new Response(0, ab, c, "u")));
		// a 300-byte body: size 2C 01 00 00 at offset 2
		byte[] big = Frame(new Response(0, new Octets(new byte[286]), new Octets(), ""));
		Assert.Equal(Hex("2c 01 00 00"), big.Skip(2).Take(4).ToArray());
	}

	[Fact]
	public void DecodeSkipsUnknownTypeAndLeavesPartialFrame()
	{
		byte[] known = Frame(new ReturnResponse(50000));
		byte[] unknown = Hex("7f 01 03 00 00 00 aa bb cc");
		OctetsStream os = new OctetsStream(new Octets(unknown.Concat(known).Concat(known.Take(7)).ToArray()));
		Assert.Null(Protocol.Decode(os));
		Assert.Equal(known.Length + 7, os.remain());
		Assert.Equal(50000, ((ReturnResponse)Protocol.Decode(os)).result);
		Assert.Null(Protocol.Decode(os));
		Assert.Equal(7, os.remain());
		OctetsStream head = new OctetsStream(new Octets(known.Take(3).ToArray()));
		Assert.Null(Protocol.Decode(head));
		Assert.Equal(3, head.remain());
		// a body shorter than its fields
		Assert.Throws<ProtocolException>(() => Protocol.Decode(new OctetsStream(new Octets(Hex("01 1d 02 00 00 00 50 c3")))));
	}

	[Theory]
	[InlineData("Key", "Plaintext", "bbf316e8d940af0ad3")]
	public void Rc4MatchesPublishedVectorsAcrossUpdates(string key, string text, string cipher)
	{
		ARCFourSecurity rc4 = new ARCFourSecurity();
		rc4.SetParameter(new Octets(Encoding.ASCII.GetBytes(key)));
		byte[] p = Encoding.ASCII.GetBytes(text);
		Octets a = new Octets(p.Take(4).ToArray()), b = new Octets(p.Skip(4).ToArray());
		Assert.Same(a, rc4.Update(a));
		rc4.Update(b);
		Assert.Equal(Hex(cipher), a.getBytes().Concat(b.getBytes()).ToArray());
	}

	[Fact]
	public void Rc4KeysOnlyTheKeysSize()
	{
		// RFC 6229, key 0x0102030405, key stream at offset 0; the key's buffer is larger than it
		Octets key = new Octets(16);
		key.replace(new byte[] { 1, 2, 3, 4, 5 });
		ARCFourSecurity rc4 = new ARCFourSecurity();
		rc4.SetParameter(key);
		Assert.Equal(Hex("b2 39 63 05 f0 3d c0 27 cc c3 52 4a 0a 11 18 a8"), rc4.Update(new Octets(new byte[16])).getBytes());
	}

	[Fact]
	public void ReceivedHeadAndFramesDecryptInOneKeyStream()
	{
		// The server's one RC4 stream over two frames; the client reads each head on the IO
		// thread, then each whole frame, with its own two ciphers of the same key.
		Octets key = new Octets(Encoding.ASCII.GetBytes("K_in"));
		ARCFourSecurity server = new ARCFourSecurity();
		server.SetParameter(key);
		byte[] f1 = Frame(new ReturnLogin(50000, 1L, "u")), f2 = Frame(new ReturnResponse(50000));
		byte[] c1 = server.Update(new Octets(f1)).getBytes(), c2 = server.Update(new Octets(f2)).getBytes();
		// The game's link, when a test logged in before, reads with the same helper: it is closed,
		// and what it delivered handled, first, as a log-out does.
		if (TestGame.Server != null)
		{
			MainStart.Shutdown(false, true);
			Assert.True(TestGame.Pump(() => !Net.Instance.IsConnected), "the link did not close");
			TestGame.Frames(2);
		}
		StreamContractHelper helper = StreamContractHelper.Instance;
		helper.Reset();
		helper.InitIputSecurity(key);
		byte[] head = c1.Take(6).ToArray();
		Assert.Equal(f1.Length - 6, helper.ParseMessageBodyLength(head));
		Assert.Equal(c1.Take(6), head);
		Assert.Equal(4, helper.ParseMessageBodyLength(c2.Take(6).ToArray()));
		Assert.Equal(f1, helper.DecodeWholeProtocol(c1).getBytes());
		Assert.Equal(f2, helper.DecodeWholeProtocol(c2).getBytes());
		helper.Reset();
	}

	[Fact]
	public void HmacMd5AndMd5MatchSystemCryptography()
	{
		byte[] data = Encoding.UTF8.GetBytes("the quick brown fox");
		// a short key, and one longer than the 64-byte block (hashed first)
		foreach (int n in new[] { 8, 100 })
		{
			byte[] key = Enumerable.Range(1, n).Select(i => (byte)i).ToArray();
			Security hmac = Security.Create("HMAC_MD5HASH");
			hmac.SetParameter(new Octets(key));
			hmac.Update(new Octets(data.Take(5).ToArray()));
			hmac.Update(new Octets(data.Skip(5).ToArray()));
			Assert.Equal(new HMACMD5(key).ComputeHash(data), hmac.Final(new Octets()).getBytes());
		}
		Security md5 = Security.Create("MD5HASH");
		md5.Update(new Octets(data.Take(5).ToArray()));
		md5.Update(new Octets(data.Skip(5).ToArray()));
		Assert.Equal(MD5.HashData(data), md5.Final(new Octets()).getBytes());
	}

	/// <summary>
	/// Every protocol class is registered once FakeClient's static constructor has run (MainStart's
	/// static field triggers it), and each marshals and unmarshals back to the same bytes.
	/// </summary>
	[Fact]
	public void EveryProtocolRegistersThroughFakeClientAndRoundTrips()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FakeClient.FakeClient).TypeHandle);
		Type[] types = typeof(ReturnLogin).Assembly.GetTypes()
			.Where(t => t.Namespace == "gnet" && typeof(Protocol).IsAssignableFrom(t) && !t.IsAbstract).ToArray();
		Assert.True(types.Length > 290);
		foreach (Type t in types)
		{
			int type = (int)t.GetField("PROTOCOL_TYPE").GetValue(null);
			Protocol stub = Protocol.GetStub(type);
			Assert.True(stub != null && stub.GetType() == t, t.Name + " is not registered");
			RoundTrip(stub);
		}
	}
}
