using System;
using System.Text;

/// <summary>
/// Encoding of the credentials the Thai login sends.
/// </summary>
public static class AESEncryption
{
	/// <summary>
	/// Base64 of the text's UTF-8 bytes.
	/// </summary>
	public static string Base64Encode(string text)
	{
		return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
	}
}
