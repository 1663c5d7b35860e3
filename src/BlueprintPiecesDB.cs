/*
 * Groups blueprint piece rows by BlueprintId into a cached dictionary, built on first use or on
 * refresh. getBPByPiecesId scans every group and returns the first piece with the matching piece
 * id, or null when none matches. Pieces keep the table's order inside each group.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;


public class BlueprintPiecesDB : BaseDB
{
    public static JObject data = new JObject();

    private static Dictionary<int, List<BlueprintPieces>> dicBP = new Dictionary<int, List<BlueprintPieces>>();
    public static Dictionary<int, List<BlueprintPieces>> GetBlueprintPieces(bool refrech = false)
    {
        if (dicBP.Count == 0 || refrech)
        {
            dicBP.Clear();
            foreach (JObject item in data.ToArray())
            {
                BlueprintPieces bp = new BlueprintPieces();
                bp = JsonConvert.DeserializeObject<BlueprintPieces>(item.ToString());
                List<BlueprintPieces> bps = null;
                // TryGetValue leaves bps null for a new blueprint id, which starts a new list.
                dicBP.TryGetValue(bp.BlueprintId, out bps);
                if (bps == null)
                {
                    bps = new List<BlueprintPieces>();
                }
                bps.Add(bp);
                // Stores the list back, so the first piece of a blueprint creates its entry.
                dicBP[bp.BlueprintId] = bps;
            }
        }
        return dicBP;
    }

    public static BlueprintPieces getBPByPiecesId(int piecesId)
    {
        foreach (var item in GetBlueprintPieces())
        {
            foreach (var itemq in item.Value)
            {
                if (itemq.PiecesId == piecesId)
                {
                    return itemq;
                }
            }
        }
        return null;

    }
}
