/// <summary>
/// Four record kinds valued 0 to 3 in declaration order.
/// </summary>
public enum RecordType
{
	Standard,
	Skill,
	Device,
	DownTouch
}
