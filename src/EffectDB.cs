using Newtonsoft.Json.Linq;

public class EffectDB : BaseDB
{
    /// <summary>
    /// 赛车通用特效 (CarEffect), one row per GEType.
    /// </summary>
    public static JObject data = new JObject();
    /// <summary>
    /// 技能特效 (SkillEffect)
    /// </summary>
    public static JObject skillData = new JObject();

    public static CarEffect GetEffect(uint id)
    {
        return GetDataById<CarEffect>((int)id, data);
    }

    public static SkillEffect GetSkillEffect(int id)
    {
        return GetDataById<SkillEffect>(id, skillData);
    }
}
