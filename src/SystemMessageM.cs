/// <summary>
/// NewBee and NewBeeHK are identical Model records pairing id with value.
/// </summary>
public class NewBee : Model
{
	public int id;
	public string value;
}

public class NewBeeHK : Model
{
	public int id;
	public string value;
}
