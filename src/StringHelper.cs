/*
 * Compresses a string to Base64 text by encoding it as UTF-8, packing the bytes with BZip2 and
 * Base64-encoding the result; Decompress runs the same steps backwards. dd holds the UTF-8 byte
 * length of the last string compressed.
 */
using System.Text;
using System.IO;
using System;
using ICSharpCode.SharpZipLib.BZip2;

public class StringHelper
{
    public static int dd = 0;

    public static string Compress(string strCompress)
    {
        byte[] orinbytes = CompressToByte(strCompress);
        string compressbase64 = Convert.ToBase64String(orinbytes);
        return compressbase64;
    }

    public static string Decompress(string strDecompress)
    {
        // Throws FormatException when the input is not valid Base64.
        byte[] bytes = Convert.FromBase64String(strDecompress);
        string orinstr = DeCompressString(bytes);
        return orinstr;
    }
    /// <summary>
    /// 用bz2压缩字节数组
    /// </summary>
    private static byte[] Compress(byte[] bytesToCompress)
    {
        byte[] compressedBytes = null;
        MemoryStream compressedStream = new MemoryStream();

        using (BZip2OutputStream compressionStream = new BZip2OutputStream(compressedStream))
        {
            compressionStream.Write(bytesToCompress, 0, bytesToCompress.Length);
            // Closing the BZip2 stream writes its final block before the bytes are read;
            // MemoryStream.ToArray still works after the stream is closed.
            compressionStream.Close();
        }

        compressedBytes = compressedStream.ToArray();
        compressedStream.Close();

        return compressedBytes;
    }


    /// <summary>
    ///  用bz2压缩字符串。
    /// </summary>
    /// <param name="stringToCompress">待压缩的字符串</param>
    private static byte[] CompressToByte(string stringToCompress)
    {
        byte[] bytesToCompress = Encoding.UTF8.GetBytes(stringToCompress);
        dd = bytesToCompress.Length;
        return Compress(bytesToCompress);
    }


    /// <summary>
    /// 解压用bz2压缩的字符串。
    /// </summary>
    private static string DeCompressString(byte[] arrbts)
    {
        MemoryStream uncompressedStream = new MemoryStream(arrbts);
        BZip2InputStream compressionStream = new BZip2InputStream(uncompressedStream);
        MemoryStream destination = new MemoryStream();
        int noShareCnt = 0;
        byte[] arrbt = new byte[4096];
        // Copies decompressed data in 4096-byte chunks until Read returns 0 at the end of the
        // stream.
        while ((noShareCnt = compressionStream.Read(arrbt, 0, arrbt.Length)) != 0)
        {
            destination.Write(arrbt, 0, noShareCnt);
        }
        byte[] GzipByte = destination.ToArray();
        // Bytes are decoded as UTF-8, matching CompressToByte.
        string tt = Encoding.UTF8.GetString(GzipByte);

        return tt;
    }
}
