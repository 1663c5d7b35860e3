/*
 * Each button stores its CountryName in Utils.countryName, then opens the map view through
 * GameStart.Transmit; the Hong Kong button also advances xinshouHK's guide.
 */
using UnityEngine;

public class wordmapPanel : MonoBehaviour
{

    public void OnClickHongkong()
    {
        Utils.countryName = CountryName.hongkong;
        GameStart.Transmit(ViewIndex.MAPVIEW, null, true);
        // Advances the guide only while taskid is 0, 1 or 2.
        if(GameUser.Instance.taskid<3)
        {
            GameStart.xinshouHK.GetComponent<xinshouHKEvents>().ToNext();
    }

    }
    public void OnClickTaiwan()
    {
        Utils.countryName = CountryName.taiwan;
        GameStart.Transmit(ViewIndex.MAPVIEW, null, true);
    }

}
