/// <summary>
/// Model record with id, name, three string fields, and int start and end.
/// </summary>
public class RankPhase : Model
{
    public int id;
    public string name;
    public string ap;
    public string coin;
    public string gem;
    public int start;
    public int end;
}
