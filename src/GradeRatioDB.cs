using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class GradeRatioDB : BaseDB
{
	/// <summary>
	/// 评级X3/S2 X2/S1 X1/S0   X0/A1 S3/A11 X1/A0    A3/B3 S2/B2 X1/B1   B16/C16 S11/C15 X12/A0
	/// </summary>
	public static JObject data = new JObject();

	/// <summary>
	/// Throws when the id is missing or the value is not a float. Parsing uses the current culture.
	/// </summary>
	public static float GetRatio(int id)
	{
		return float.Parse(data["Data"][id.ToString()].ToString());
	}
}
