/// <summary>
/// Three modes valued 0 to 2; ClassicMod is the default.
/// </summary>
public enum ModEnum
{
	ClassicMod,
	FreeMod,
	ContinuesMod
}
