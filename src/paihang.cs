/*
 * Ranking button on a map card. It fills the ranking panel header from the map's stored stats,
 * opens the panel with TransmitDlg, sets paihangpanel.phb_request and sends RequestRanks for the
 * map.
 */
using UnityEngine;

public class paihang : MonoBehaviour {
	public int mapid;
	void OnClick()
	{
		if(mapid!=0)
		{
            // The map always comes from MapDB. If none is found, the header is left as it was, but
            // the panel still opens and the request is still sent.
            Map map = MapDB.GetMap(mapid);
            if (map != null)
            {
                ST_type basetype = ST_type.ST_MAP_BASE;
                // The stat key is offset from ST_MAP_BASE by the map id: map 5 reads ST_MAP_BASE +
                // 5.
                basetype = (ST_type)((int)basetype + map.id);
                string values = Utils.GetStatValue(basetype, string.Empty);
                // Only a value with exactly five '|' fields fills the labels. Fields 1 to 4 go
                // into the four labels and field 0 is not used. "a|3|10|500|92.5" shows 3, 10, 500
                // and 92.5 formatted as a time.
                string[] vals = values.Split('|');
                if (vals.Length == 5)
                {
                    FuckUtils.FetchControl<UILabel>(GameStart.paimingPanel.transform, "center/dituming").text = map.name;
                    FuckUtils.FetchControl<UILabel>(GameStart.paimingPanel.transform, "center/shenglicishu").text = vals[1];
                    FuckUtils.FetchControl<UILabel>(GameStart.paimingPanel.transform, "center/tiaozhancishu").text = vals[2];
                    FuckUtils.FetchControl<UILabel>(GameStart.paimingPanel.transform, "center/zuigaofenshu").text = vals[3];
                    FuckUtils.FetchControl<UILabel>(GameStart.paimingPanel.transform, "center/zuijiashijian").text = Utils.FormatTime(float.Parse(vals[4]));
                }
                else
                {
                    // Any other field count, including the empty default, shows zeros and
                    // "--:--:--".
                    FuckUtils.FetchControl<UILabel>(GameStart.paimingPanel.transform, "center/dituming").text = map.name;
                    FuckUtils.FetchControl<UILabel>(GameStart.paimingPanel.transform, "center/shenglicishu").text = "0";
                    FuckUtils.FetchControl<UILabel>(GameStart.paimingPanel.transform, "center/tiaozhancishu").text = "0";
                    FuckUtils.FetchControl<UILabel>(GameStart.paimingPanel.transform, "center/zuigaofenshu").text = "0";
                    FuckUtils.FetchControl<UILabel>(GameStart.paimingPanel.transform, "center/zuijiashijian").text = "--:--:--";
                }
            }

            GameStart.TransmitDlg(GameStart.paimingPanel);

            paihangpanel.phb_request = true;

            gnet.RequestRanks paihang = new gnet.RequestRanks();
            paihang.mapid = mapid;
            Debug.Log("request mapid:" + mapid);
            MainStart.manager.SendProtocol(paihang);
        }
	}
}
