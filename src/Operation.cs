/// <summary>
/// Holds a pair of integers set once through the constructor.
/// </summary>
public class Operation
{
	public int m_aid;
	public int m_op;

	public Operation(int _aid, int _op)
	{
		m_aid = (int)_aid;
		m_op = (int)_op;
	}
}
