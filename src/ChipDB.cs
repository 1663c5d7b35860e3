using System.Collections.Generic;
using Newtonsoft.Json.Linq;

public class ChipDB : BaseDB
{
    /// <summary>
    /// 芯片
    /// </summary>
    public static JObject data = new JObject();

    /// <summary>
    /// Level tag sprites for grades 1 to 5, the names HeChengPanel compares with.
    /// </summary>
    private static string[] levelSprites = { "lv da", "lan da", "zi da", "huangtiao", "hei da" };

    public static Chip GetChip(int id)
    {
        return GetDataById<Chip>(id, data);
    }

    /// <summary>
    /// The level tag sprite of grade 1 to 5; any other grade has none.
    /// </summary>
    public static string GetSprintName(int level)
    {
        if (level >= 1 && level <= levelSprites.Length)
        {
            return levelSprites[level - 1];
        }
        return string.Empty;
    }

    /// <summary>
    /// The chip bonuses a part holds, read from its property keys (AccEnum.CHIP_*, the keys
    /// RemoveChipOfAcc clears). A missing key counts as 0.
    /// </summary>
    public static Chip propertyToChip(Dictionary<int, float> accProperty)
    {
        Chip chip = new Chip();
        chip.jisu = Read(accProperty, AccEnum.CHIP_JISU);
        chip.jiasu = Read(accProperty, AccEnum.CHIP_JIASU);
        chip.papo = Read(accProperty, AccEnum.CHIP_PODAO);
        chip.zhixian = Read(accProperty, AccEnum.CHIP_ZHIXIAN);
        chip.guowan = Read(accProperty, AccEnum.CHIP_GUOWAN);
        chip.zhongliang = Read(accProperty, AccEnum.CHIP_ZHONGLIANG);
        chip.cp = Read(accProperty, AccEnum.CHIP_CP);
        return chip;
    }

    /// <summary>
    /// A copy of the part's properties with the chip's bonuses added and one development point
    /// (CHIP_KAIFAZHI) used. The dictionary passed in is left as it was.
    /// </summary>
    public static Dictionary<int, float> addChipToProperty(Dictionary<int, float> accProperty, Chip chip)
    {
        Dictionary<int, float> property = new Dictionary<int, float>(accProperty);
        Add(property, AccEnum.CHIP_JISU, chip.jisu);
        Add(property, AccEnum.CHIP_JIASU, chip.jiasu);
        Add(property, AccEnum.CHIP_PODAO, chip.papo);
        Add(property, AccEnum.CHIP_ZHIXIAN, chip.zhixian);
        Add(property, AccEnum.CHIP_GUOWAN, chip.guowan);
        Add(property, AccEnum.CHIP_ZHONGLIANG, chip.zhongliang);
        Add(property, AccEnum.CHIP_CP, chip.cp);
        Add(property, AccEnum.CHIP_KAIFAZHI, 1);
        return property;
    }

    /// <summary>
    /// Field by field sum of the chips' stats and cp.
    /// </summary>
    public static Chip sum(Chip[] chips)
    {
        Chip total = new Chip();
        foreach (Chip c in chips)
        {
            total.jisu += c.jisu;
            total.zhixian += c.zhixian;
            total.jiasu += c.jiasu;
            total.guowan += c.guowan;
            total.naijiu += c.naijiu;
            total.papo += c.papo;
            total.dianliang += c.dianliang;
            total.cp += c.cp;
            total.zhongliang += c.zhongliang;
        }
        return total;
    }

    private static int Read(Dictionary<int, float> property, AccEnum key)
    {
        float value = 0;
        property.TryGetValue((int)key, out value);
        return (int)System.Math.Round(value);
    }

    private static void Add(Dictionary<int, float> property, AccEnum key, float value)
    {
        float old = 0;
        property.TryGetValue((int)key, out old);
        property[(int)key] = old + value;
    }
}
