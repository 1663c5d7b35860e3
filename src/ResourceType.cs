/// <summary>
/// Five resource kinds valued 0 to 4; XML is the default.
/// </summary>
public enum ResourceType
{
	XML,
	IMG,
	MP3,
	UIAtlas,
	AssetBundle
}
