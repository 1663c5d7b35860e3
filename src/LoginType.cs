/// <summary>
/// Two login kinds: Normal is 0 and the default.
/// </summary>
public enum LoginType
{
	Normal,
	FaceBook
}
