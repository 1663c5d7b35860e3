/// <summary>
/// Model record with an id, a name string and an int lv.
/// </summary>
public class RandPrefix : Model
{
    public int id;
    public string name;
    public int lv;
}
