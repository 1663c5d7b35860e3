/*
 * Single shared stream contract for the TCP engine. It fixes a 6-byte header, reads the body
 * length from header bytes 2 to 5, and, once keys are installed, runs ARCFourSecurity ciphers over
 * outgoing and incoming data. Until the key methods are called, data passes through unchanged;
 * Reset drops all three ciphers and returns to that state.
 */
using BraraDex.U3D;
using GNET.Common;

public class StreamContractHelper:IStreamContractHelper
{
    /// <summary>
    /// The instance is created lazily on first access, with no locking.
    /// </summary>
    private static StreamContractHelper _instance;

    private GNET.Common.Security.ARCFourSecurity decode;

    private GNET.Common.Security.ARCFourSecurity encode;

    private GNET.Common.Security.ARCFourSecurity decodeHead;

    private StreamContractHelper()
    {
    }

    public static StreamContractHelper Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new StreamContractHelper();
            }
            return _instance;
        }
    }

    public int MessageHeaderLength
    {
        get
        {
            //{0x00,0x00,0x00,0x00,0x00,0x00}= 6
            return 6;
        }
    }

    public int ParseMessageBodyLength(byte[] head)
    {
        if (decodeHead != null)
        {
            // decodeHead gets the same key as decode, so the header can be deciphered early to
            // learn the length; the raw header still goes on inside the message.
            head = decodeHead.Update(new Octets(head)).getBytes();
        }
        // The length is little-endian in bytes 2 to 5: bytes 0x10, 0x00, 0x00, 0x00 there give 16.
        // Bytes 0 and 1 are not read here.
        int bodyLength = (head[5] & 0xFF) << 24 | (head[4] & 0xFF) << 16 | (head[3] & 0xFF) << 8 | head[2] & 0xFF;
        if (decodeHead != null)
        {
            // The cipher runs over bodyLength throwaway bytes so its keystream moves past the
            // body; each header must be parsed exactly once, in arrival order, or later headers
            // decipher wrongly.
            byte[] b = new byte[bodyLength];
            decodeHead.Update(new Octets(b));
        }
        return bodyLength;
    }

    public void InitIputSecurity(GNET.Common.Octets key)
    {
        decode = new GNET.Common.Security.ARCFourSecurity();
        // Both input ciphers start from the same key, so their keystreams line up.
        decode.SetParameter(key);

        //Rc4对包头加解密
        decodeHead = new GNET.Common.Security.ARCFourSecurity();
        decodeHead.SetParameter(key);
    }

    public void InitOutSecurity(GNET.Common.Octets key)
    {
        encode = new GNET.Common.Security.ARCFourSecurity();
        encode.SetParameter(key);
    }

    public byte[] EncodeProtocol(GNET.Common.Octets o)
    {
        byte[] encodeBytes = null;
        if (encode != null)
        {
            // encode keeps its state between calls, so messages must be encoded in the same order
            // they are sent.
            encodeBytes = encode.Update(o).getBytes();
        }
        else
        {
            encodeBytes = o.getBytes();
        }

        return encodeBytes;
    }

    public GNET.Common.Octets DecodeWholeProtocol(byte[] o)
    {
        GNET.Common.Octets o1 = null;
        if (decode != null)
        {
            // decode sees each whole message, header included, which matches the header-then-body
            // stretch that decodeHead stepped through.
            o1 = decode.Update(new Octets(o));
        }
        else
        {
            o1 = new Octets(o);
        }
        return o1;
    }

    public void Reset()
    {
        decode = null;
        encode = null;
        decodeHead = null;
    }
}
