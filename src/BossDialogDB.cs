/*
 * Looks up one boss dialog row by id through the shared base helper.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
public class BossDialogDB : BaseDB
{
    public static JObject data = new JObject();

    public static BossDialog GetDialog(int id)
    {
        return GetDataById<BossDialog>(id, data);
    }
}
