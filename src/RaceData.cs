/// <summary>
/// Singleton holding the current ModEnum, read and written through Mod.
/// </summary>
public class RaceData : Singleton<RaceData>
{
    public ModEnum mod;

    public ModEnum Mod
    {
        get
        {
            return mod;
        }
        set
        {
            mod = value;
        }
    }
}
