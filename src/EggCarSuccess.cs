/*
 * Applies the server's answer to a car or blueprint egg draw. The click handlers set ep just
 * before sending the request. On result 50000 it updates luck and deducts ep. Then, by item_type,
 * it installs a car and shows it on CarEggTweenTr (4), or grants a blueprint piece and shows it on
 * designsEggTweenTr (9). Any other result shows that result's server code.
 */
using UnityEngine;

public class EggCarSuccess : MonoBehaviour {
    public Transform designsEggTweenTr;
    public Transform CarEggTweenTr;
    public eggPrice ep;
    
    public void EggResult(gnet.ReturnVehicleEgg rve)
    {
        UIPlayTween playTween = null;
        UISprite centerVehicle = null;

        CarPart part = null;
        StoreVehicle vehicle;
        
        // Luck is updated before the ep check. Without ep, nothing is deducted, shown or granted.
        if (rve.result == 50000)
        {
            Singleton<GameUser>.Instance.SetLuckly(rve.luck);

            if (ep == null) {
                return;
            }

            // The price is subtracted by passing its negative, so "100" calls FlushMoney(-100).
            // Types other than 0 and 1 deduct nothing.
            if (ep.type == 0) {
                Singleton<GameUser>.Instance.FlushMoney(-int.Parse(ep.price));
            } else if(ep.type == 1){
                Singleton<GameUser>.Instance.FlushGem(-int.Parse(ep.price));
            }

            switch (rve.item_type)
            {
                case 4:
                    Car car = CarDB.GetCar(rve.id);
                    if (car == null) {
                        MainStart.ShowError(ServerCodeDB.GetCodeInfo(20001), null);
                        return;
                    }
                    
                    // The car's default parts are a '|'-separated list, and they are installed
                    // together with it.
                    string[] defParts = car.defParts.Split('|');
                    Singleton<GameUser>.Instance.InstallVehicle(rve.id, defParts);

                    GameStart.shangchengPanel.transform.Find("niudanpanel/niudanfenyePanel/center_car").gameObject.SetActive(false);
                    NGUITools.SetActive(CarEggTweenTr.gameObject, true);
                    playTween = CarEggTweenTr.GetComponent<UIPlayTween>();
                    if (playTween != null)
                    {
                        playTween.Play(true);
                    }                    
                    // The stats come from the store record with the same id, not from the Car
                    // record used for installing.
                    vehicle = StoreVehicleDB.GetVehicle(rve.id);
                    FuckUtils.FetchControl<UILabel>(CarEggTweenTr, "cheitem/shuxing/jiasu").text = vehicle.jiasu.ToString();
                    FuckUtils.FetchControl<UILabel>(CarEggTweenTr, "cheitem/shuxing/jisu").text = vehicle.jisu.ToString();
                    FuckUtils.FetchControl<UILabel>(CarEggTweenTr, "cheitem/shuxing/guowan").text = vehicle.guowan.ToString();
                    FuckUtils.FetchControl<UILabel>(CarEggTweenTr, "cheitem/shuxing/jiedian").text = vehicle.jiedian.ToString();
                    FuckUtils.FetchControl<UILabel>(CarEggTweenTr, "cheitem/shuxing/naimo").text = vehicle.naimo.ToString();
                    FuckUtils.FetchControl<UILabel>(CarEggTweenTr, "cheitem/shuxing/papo").text = vehicle.papo.ToString();
                    FuckUtils.FetchControl<UILabel>(CarEggTweenTr, "cheitem/shuxing/zhixian").text = vehicle.zhixian.ToString();
                    FuckUtils.FetchControl<UILabel>(CarEggTweenTr, "cheitem/shuxing/zhongliang").text = vehicle.mass.ToString();
                    FuckUtils.FetchControl<UILabel>(CarEggTweenTr, "cheitem/cheming").text = vehicle.name;
                    FuckUtils.FetchControl<UISprite>(CarEggTweenTr, "cheitem/cheimg").spriteName = vehicle.imgasset;
                    NGUITools.SetActive(CarEggTweenTr.gameObject, true);
                    break;
                case 9:
                    // The piece id leads to its blueprint through BlueprintPiecesDB. The
                    // blueprint's name and bpType drive the rest of the display.
                    Pieces pieces = PiecesDB.GetPieces(rve.id);
                    BlueprintPieces blueprintPieces = BlueprintPiecesDB.getBPByPiecesId(pieces.id);
                    Blueprint design = BlueprintDB.GetBlueprint(blueprintPieces.BlueprintId);
                    // When designsEggTweenTr is unset, it is found under the shop panel and kept
                    // for later results.
                    if (designsEggTweenTr == null) {
                        designsEggTweenTr = GameStart.shangchengPanel.transform.Find("apshangdian/suipianniudan");    
                    }                
                    designsEggTweenTr.gameObject.SetActive(true);

                    GameStart.shangchengPanel.transform.Find("niudanpanel/niudanfenyePanel/center_car").gameObject.SetActive(false);

                    playTween = designsEggTweenTr.GetComponent<UIPlayTween>();
                    if (playTween != null)
                    {
                        playTween.Play(true);
                    }                    
                    FuckUtils.FetchControl<UILabel>(designsEggTweenTr, "right/itemname").text = design.name;
                    FuckUtils.FetchControl<UILabel>(designsEggTweenTr, "right/suipian").text = pieces.name;
                    FuckUtils.FetchControl<UISprite>(designsEggTweenTr, "right/dengjibiaoqian").spriteName = ChipDB.GetSprintName(pieces.level);
                    FuckUtils.FetchControl<UILabel>(designsEggTweenTr, "right/suipianname").text = design.name + "(" + pieces.name + ")";
                    string detail = null;
                    centerVehicle = FuckUtils.FetchControl<UISprite>(designsEggTweenTr, "right/itembg/itemimg");

                    // bpType 4 shows a store vehicle image, using the atlas of the blueprint
                    // panel's showItem pic, and note 6 as its type text. bpType 2 shows the car
                    // part's image and part type. Other types leave the image unchanged and set
                    // the type label to null.
                    if ((int)design.bpType == 4)
                    {
                        vehicle = StoreVehicleDB.GetVehicle(design.itemId);

                        centerVehicle.atlas = FuckUtils.FetchControl<UISprite>(GameStart.BlueprintPanel.transform.Find("showItem"), "pic").atlas;
                        centerVehicle.spriteName = vehicle.imgasset;

                        detail = NoteDB.GetNote(6).text;
                    }
                    else if ((int)design.bpType == 2)
                    {
                        part = CarPartDB.GetPart(design.itemId);

                        centerVehicle.atlas = FuckUtils.GetAtlasByCarpartType(part.partType);
                        centerVehicle.spriteName = AssetDB.GetCarpartUrl(part.imgAsset, part.assetType);

                        detail = CarPartDB.GetPartType(part.partType);
                    }
                    FuckUtils.FetchControl<UILabel>(designsEggTweenTr, "right/suipian").text = pieces.name ;
                    FuckUtils.FetchControl<UILabel>(designsEggTweenTr, "right/leibie").text = detail;
                    // One piece of rve.id is credited locally after the display is filled.
                    Singleton<GameUser>.Instance.FlushDesigns(rve.id, 1);
                    break;
                default:
                    break;

            }
        }
        else
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(rve.result), null);
        }
    }

}
