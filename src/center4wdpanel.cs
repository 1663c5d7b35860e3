/*
 * Builds the car store list once, at Start. The first child of sv/grid serves as a template. For
 * each StoreVehicleDB entry with storeType 0, a copy is added and filled with the car's stats,
 * name, image and price. The copy's storeitembuy is then given the car's id. Finally the template
 * is destroyed and the grid repositioned.
 */
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class center4wdpanel : MonoBehaviour
{

    void Start()
    {
        UIGrid grid = transform.Find("sv/grid").GetComponent<UIGrid>();
        var go = grid.transform.GetChild(0).gameObject;
        // The template is detached first, so it is not a child of the grid while copies are added.
        go.transform.parent = null;

        if (grid != null)
        {
            foreach (JObject node in StoreVehicleDB.data.ToArray())
            {
                // Each JSON node becomes a StoreVehicle by serialising it to text and
                // deserialising that text.
                StoreVehicle vehicle = JsonConvert.DeserializeObject<StoreVehicle>(node.ToString());

                if (vehicle.storeType != 0)
                {                    
                    continue;
                }

                GameObject gameobj = NGUITools.AddChild(grid.gameObject, go);
                if (gameobj != null)
                {
                    FuckUtils.FetchControl<UILabel>(gameobj.transform, "shuxing/jiasu").text = vehicle.jiasu.ToString();
                    FuckUtils.FetchControl<UILabel>(gameobj.transform, "shuxing/jisu").text = vehicle.jisu.ToString();
                    FuckUtils.FetchControl<UILabel>(gameobj.transform, "shuxing/guowan").text = vehicle.guowan.ToString();
                    FuckUtils.FetchControl<UILabel>(gameobj.transform, "shuxing/jiedian").text = vehicle.jiedian.ToString();
                    FuckUtils.FetchControl<UILabel>(gameobj.transform, "shuxing/naimo").text = vehicle.naimo.ToString();
                    FuckUtils.FetchControl<UILabel>(gameobj.transform, "shuxing/papo").text = vehicle.papo.ToString();
                    FuckUtils.FetchControl<UILabel>(gameobj.transform, "shuxing/zhixian").text = vehicle.zhixian.ToString();
                    FuckUtils.FetchControl<UILabel>(gameobj.transform, "shuxing/zhongliang").text = vehicle.mass.ToString();
                    FuckUtils.FetchControl<UILabel>(gameobj.transform, "cheming").text = vehicle.name;
                    FuckUtils.FetchControl<UISprite>(gameobj.transform, "cheimg").spriteName = vehicle.imgasset;
                    // A positive money price is shown with the gold sprite named by code info 0.
                    // Otherwise the gem price is shown with code info 1's sprite. For example,
                    // money 0 and gem 300 shows 300.
                    if (vehicle.money > 0)
                    {         
                        FuckUtils.FetchControl<UISprite>(gameobj.transform, "goumai/gold").spriteName = ServerCodeDB.GetCodeInfo(0);
                        FuckUtils.FetchControl<UILabel>(gameobj.transform, "goumai/jiage").text = vehicle.money.ToString();
                    }
                    else
                    {
                        FuckUtils.FetchControl<UISprite>(gameobj.transform, "goumai/gold").spriteName = ServerCodeDB.GetCodeInfo(1);
                        FuckUtils.FetchControl<UILabel>(gameobj.transform, "goumai/jiage").text = vehicle.gem.ToString();
                    }
                    // The id tells the buy button inside this copy which car to buy.
                    gameobj.transform.GetComponentInChildren<storeitembuy>().goodid = vehicle.id;
                }                
            }
        }
        go.transform.parent = null;
        NGUITools.Destroy(go);
        grid.Reposition();        
    }
}
