/*
 * Looks up one Skill by id in data through the inherited GetDataById.
 */
using Newtonsoft.Json.Linq;

public class SkillDB : BaseDB
{
    /// <summary>
    /// 技能
    /// </summary>
    public static JObject data = new JObject();

    public static Skill GetSkill(int id)
    {
        return GetDataById<Skill>(id, data);
    }
}
