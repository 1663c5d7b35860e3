using Newtonsoft.Json.Linq;

public class CPLVDB : BaseDB
{
    /// <summary>
    /// 回收评级 (recovery): rows {id: grade 1 to 7, cp: the lowest score of that grade}, the
    /// grades in rising order. Grade 1 shows no letter, 2 to 7 show E, D, C, B, A, S.
    /// </summary>
    public static JObject datas = new JObject();
    /// <summary>
    /// 品质加分 (plus): rows {id: part quality 1 to 5, plus: extra recycle score}.
    /// </summary>
    public static JObject plus = new JObject();

    /// <summary>
    /// The extra recycle score a part of this quality adds; 0 for a quality with no row.
    /// </summary>
    public static int GetPlus(int grade)
    {
        JObject row = GetDataById<JObject>(grade, plus);
        if (row == null)
        {
            return 0;
        }
        return (int)row["plus"];
    }

    /// <summary>
    /// [0] the grade the score reaches (1 below every row), [1] the ring fill: how far the score
    /// has gone from this grade's lowest score to the next grade's, 1 at the top grade.
    /// </summary>
    public static float[] GetLvInfo(int cp)
    {
        float grade = 1;
        int low = 0;
        int next = -1;
        foreach (JObject row in datas.ToArray())
        {
            int rowCp = (int)row["cp"];
            if (rowCp <= cp)
            {
                grade = (int)row["id"];
                low = rowCp;
            }
            else
            {
                next = rowCp;
                break;
            }
        }
        float fill = (next < 0) ? 1f : (float)(cp - low) / (next - low);
        return new float[] { grade, fill };
    }
}
