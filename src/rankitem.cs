/// <summary>
/// Holds one ranking row: user id, name, time and rank, settable through either constructor.
/// </summary>
public class RankItem
{
	public int uid;
	public string name;
	public float time;
	public int rank;

	public RankItem()
	{
	
	}

	public RankItem(int _uid, string _name, float _time, int _rank)
	{
		uid = _uid;
		name = _name;
		time = _time;
		rank = _rank;
	}
}
