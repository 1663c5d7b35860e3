/// <summary>
/// Model record for a boss: id, name, mapid, several text fields and image paths.
/// </summary>
public class BossDialog : Model
{
    public int id;
    public string name;
    public string prematch;
    public string win;
    public string lose;
    public string fun;
    public string goodwill;
    public string img;
    public string carimg;
    public int mapid;
    public string playerroad;
}
