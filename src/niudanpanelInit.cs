/*
 * Runs a panel of paid egg draws. On enable it returns to the top menu, sends a RequestEggsInfos
 * protocol and picks the free or buy button for the all-egg draw from TimeCount.egg_all_remain,
 * which Update then counts down every frame. setPrice fills two sets of price labels from eggsInfo
 * and gives each draw's click component its real price. OnClickCar and OnClickPart choose
 * sub-panels from system properties 115 and 116. The two playEgg overloads take a draw result,
 * deduct the cost held in ep, store the prize and fill a result panel with its stats.
 */
using gnet;
using System;
using System.Collections.Generic;
using UnityEngine;

public class niudanpanelInit : MonoBehaviour {
    public UILabel time_nor;
    public UILabel time_adv;
    public UIButton free_nor;
    public UIButton free_adv;
    public UIButton goumai_nor;
    public UIButton goumai_adv;

    /// <summary>
    /// Countdown label that Update writes through ShowTime, but only while the all-egg buy button
    /// is active.
    /// </summary>
    public UILabel time_allegg;

    /// <summary>
    /// free_allegg and goumai_allegg are kept exclusive: InitTime and Update always activate one
    /// and deactivate the other.
    /// </summary>
    public UIButton free_allegg;

    public UIButton goumai_allegg;

    /// <summary>
    /// First price set. setPrice gives each label its text from eggsInfo.GetPrice1, and the label's
    /// parent holds the currency "Sprite" child and the click component that setPrice configures.
    /// </summary>
    public UILabel price_all_nor;
    public UILabel price_all_adv;
    public UILabel price_ten;

    public UILabel price_acc_power;
    public UILabel price_acc_wheel;
    public UILabel price_acc_balance;

    public UILabel price_v_burst;
    public UILabel price_v_ghost;
    public UILabel price_v_blade;
    public UILabel price_v_flame;

    public UILabel price_new;
    public UILabel price_ten_new;

    /// <summary>
    /// Second price set. Each label here only receives eggsInfo.GetPrice2 text; setPrice touches no
    /// sprite or click component for these.
    /// </summary>
    public UILabel price_all_nor2;
    public UILabel price_all_adv2;
    public UILabel price_ten2;

    public UILabel price_acc_power2;
    public UILabel price_acc_wheel2;
    public UILabel price_acc_balance2;

    public UILabel price_v_burst2;
    public UILabel price_v_ghost2;
    public UILabel price_v_blade2;
    public UILabel price_v_flame2;

    public UILabel price_new2;
    public UILabel price_ten_new2;
    /// <summary>
    /// Cost of the current draw, read by both playEgg overloads. Type 0 is taken from money and
    /// type 1 from gems. While it is null, a draw result is ignored completely.
    /// </summary>
    public eggPrice ep;

    private System.DateTime dt;
    void Start() {
        dt = new System.DateTime();
    }

    /// <summary>
    /// Runs every frame and keeps the all-egg countdown label current from
    /// TimeCount.egg_all_remain.
    /// </summary>
    void Update() {
        // The countdown only runs while the buy button is showing. Once the remaining time is no
        // longer positive, the buttons swap, so this branch stops running on later frames.
        if (goumai_allegg.gameObject.active) {
            if (TimeCount.egg_all_remain > 0) {
                ShowTime(TimeCount.egg_all_remain, time_allegg);
            } else {
                free_allegg.gameObject.SetActive(true);
                goumai_allegg.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Refreshes all price displays from the eggsInfo tables; call it again whenever those prices
    /// change.
    /// </summary>
    public void setPrice() {
        Debug.Log("set price");
        // Each draw gets three steps: label text from GetPrice1, the currency icon in the sibling
        // "Sprite", and the real price pushed into the click component on the label's parent. The
        // ten-draw and new ten-draw use different click components from the single draws.
        price_all_nor.text = eggsInfo.GetPrice1(eggsInfo.eggAllNor).price;
        setSprite1(price_all_nor.transform, eggsInfo.eggAllNor);
        SetOldAccPrice(price_all_nor.transform, eggsInfo.eggAllNor);
        price_all_adv.text = eggsInfo.GetPrice1(eggsInfo.eggAllAdv).price;
        setSprite1(price_all_adv.transform, eggsInfo.eggAllAdv);
        SetOldAccPrice(price_all_adv.transform, eggsInfo.eggAllAdv);
        price_ten.text = eggsInfo.GetPrice1(eggsInfo.eggTen).price;
        setSprite1(price_ten.transform, eggsInfo.eggTen);
        SetTenPrice(price_ten.transform, eggsInfo.eggTen);

        price_acc_power.text = eggsInfo.GetPrice1(eggsInfo.eggAccPower).price;
        setSprite1(price_acc_power.transform, eggsInfo.eggAccPower);
        SetRealAccPrice(price_acc_power.transform, eggsInfo.eggAccPower);
        price_acc_wheel.text = eggsInfo.GetPrice1(eggsInfo.eggAccWheel).price;
        setSprite1(price_acc_wheel.transform, eggsInfo.eggAccWheel);
        SetRealAccPrice(price_acc_wheel.transform, eggsInfo.eggAccWheel);
        price_acc_balance.text = eggsInfo.GetPrice1(eggsInfo.eggAccBalance).price;
        setSprite1(price_acc_balance.transform, eggsInfo.eggAccBalance);
        SetRealAccPrice(price_acc_balance.transform, eggsInfo.eggAccBalance);

        price_v_burst.text = eggsInfo.GetPrice1(eggsInfo.eggVehBurst).price;
        setSprite1(price_v_burst.transform, eggsInfo.eggVehBurst);
        SetRealCarPrice(price_v_burst.transform, eggsInfo.eggVehBurst);
        price_v_ghost.text = eggsInfo.GetPrice1(eggsInfo.eggVehGhost).price;
        setSprite1(price_v_ghost.transform, eggsInfo.eggVehGhost);
        SetRealCarPrice(price_v_ghost.transform, eggsInfo.eggVehGhost);
        price_v_blade.text = eggsInfo.GetPrice1(eggsInfo.eggVehBlade).price;
        setSprite1(price_v_blade.transform, eggsInfo.eggVehBlade);
        SetRealCarPrice(price_v_blade.transform, eggsInfo.eggVehBlade);
        price_v_flame.text = eggsInfo.GetPrice1(eggsInfo.eggVehFlame).price;
        setSprite1(price_v_flame.transform, eggsInfo.eggVehFlame);
        SetRealCarPrice(price_v_flame.transform, eggsInfo.eggVehFlame);

        price_new.text = eggsInfo.GetPrice1(eggsInfo.eggNew).price;
        setSprite1(price_new.transform, eggsInfo.eggNew);
        SetOldAccPrice(price_new.transform, eggsInfo.eggNew);
        price_ten_new.text = eggsInfo.GetPrice1(eggsInfo.eggTenNew).price;
        setSprite1(price_ten_new.transform, eggsInfo.eggTenNew);
        SetNewTenPrice(price_ten_new.transform, eggsInfo.eggTenNew);

        // The second labels only mirror GetPrice2 text, so changing a draw's setup above does not
        // affect them.
        price_all_nor2.text = eggsInfo.GetPrice2(eggsInfo.eggAllNor).price;
        price_all_adv2.text = eggsInfo.GetPrice2(eggsInfo.eggAllAdv).price;
        price_ten2.text = eggsInfo.GetPrice2(eggsInfo.eggTen).price;

        price_acc_power2.text = eggsInfo.GetPrice2(eggsInfo.eggAccPower).price;
        price_acc_wheel2.text = eggsInfo.GetPrice2(eggsInfo.eggAccWheel).price;
        price_acc_balance2.text = eggsInfo.GetPrice2(eggsInfo.eggAccBalance).price;

        price_v_burst2.text = eggsInfo.GetPrice2(eggsInfo.eggVehBurst).price;
        price_v_ghost2.text = eggsInfo.GetPrice2(eggsInfo.eggVehGhost).price;
        price_v_blade2.text = eggsInfo.GetPrice2(eggsInfo.eggVehBlade).price;
        price_v_flame2.text = eggsInfo.GetPrice2(eggsInfo.eggVehFlame).price;

        price_new2.text = eggsInfo.GetPrice2(eggsInfo.eggNew).price;
        price_ten_new2.text = eggsInfo.GetPrice2(eggsInfo.eggTenNew).price;
    }
    /// <summary>
    /// SetTenPrice and the four setters below follow one pattern: find a click component on the
    /// label's parent, show server code 20000 as an error if it is missing, and store
    /// eggsInfo.GetRealPrice in its ep.
    /// </summary>
    private void SetTenPrice(Transform t, EggsInfos egg) {
        tenfoldeggclick co = t.parent.GetComponent<tenfoldeggclick>();
        if (co == null) {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(20000), null);
        }
        co.ep = eggsInfo.GetRealPrice(egg);
    }

    private void SetNewTenPrice(Transform t, EggsInfos egg) {
        tenNewEggClick co = t.parent.GetComponent<tenNewEggClick>();
        if (co == null) {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(20000), null);
        }
        co.ep = eggsInfo.GetRealPrice(egg);
    }

    private void SetOldAccPrice(Transform t, EggsInfos egg) {
        dijiniudanclick co = t.parent.GetComponent<dijiniudanclick>();
        if (co == null) {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(20000), null);
        }
        co.ep = eggsInfo.GetRealPrice(egg);
    }
    private void SetRealAccPrice(Transform t, EggsInfos egg) {
        PartEggClick co = t.parent.GetComponent<PartEggClick>();
        if (co == null) {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(20000), null);
        }
        co.ep = eggsInfo.GetRealPrice(egg);
    }
    private void SetRealCarPrice(Transform t, EggsInfos egg) {
        EggCar co = t.parent.GetComponent<EggCar>();
        if (co == null) {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(20000), null);
        }
        co.ep = eggsInfo.GetRealPrice(egg);
    }

    /// <summary>
    /// Sets the currency icon next to a price. The sprite name is the ServerCodeDB text for
    /// GetPrice1's type, so the parent must have a child named "Sprite" with a UISprite.
    /// </summary>
    private void setSprite1(Transform t, EggsInfos e) {
        t.parent.transform.Find("Sprite").GetComponent<UISprite>().spriteName = ServerCodeDB.GetCodeInfo(eggsInfo.GetPrice1(e).type);
    }

    /// <summary>
    /// Returns to the top menu, hides the sub-panel container and clears Utils.eggMenu; the
    /// sub-panel clicks set that flag to true.
    /// </summary>
    public void InitEggPanel() {
        Utils.eggMenu = false;
        transform.Find("menu").gameObject.SetActive(true);

        transform.Find("niudanfenyePanel").gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens the sub-panel container with the car draw panel showing. Where property 115 or 116 is
    /// "1", the part panel or the new-egg panel is hidden first. CarEggPanel.InitPanel runs only
    /// when that component is present.
    /// </summary>
    public void OnClickCar() {
        transform.Find("menu").gameObject.SetActive(false);

        transform.Find("niudanfenyePanel").gameObject.SetActive(true);

        if (SystemPropertyDB.getValue(115) == "1") {
            transform.Find("niudanfenyePanel/center_part").gameObject.SetActive(false);
        }

        if (SystemPropertyDB.getValue(116) == "1") {
            transform.Find("niudanfenyePanel/newniudan").gameObject.SetActive(false);
        }
        transform.Find("niudanfenyePanel/center_car").gameObject.SetActive(true);
        CarEggPanel cep = transform.Find("niudanfenyePanel/center_car").GetComponent<CarEggPanel>();
        if (cep != null) {
            cep.InitPanel();
        }
        Utils.eggMenu = true;
    }

    /// <summary>
    /// Opens the sub-panel container for part draws. Property 115 = "1" shows the part panel,
    /// property 116 = "1" shows the new-egg panel, and each hides the car panel. If neither is "1",
    /// the container opens with the child states it already had.
    /// </summary>
    public void OnClickPart() {
        transform.Find("menu").gameObject.SetActive(false);

        transform.Find("niudanfenyePanel").gameObject.SetActive(true);

        if (SystemPropertyDB.getValue(115) == "1") {
            transform.Find("niudanfenyePanel/center_part").gameObject.SetActive(true);

            transform.Find("niudanfenyePanel/center_car").gameObject.SetActive(false);
            PartEggPanel pep = transform.Find("niudanfenyePanel/center_part").GetComponent<PartEggPanel>();
            if (pep != null) {
                pep.InitPanel();
            }
        }

        if (SystemPropertyDB.getValue(116) == "1") {
            transform.Find("niudanfenyePanel/newniudan").gameObject.SetActive(true);

            transform.Find("niudanfenyePanel/center_car").gameObject.SetActive(false);
            // The local name pep is reused here for a neweggpanel; that is legal because each pep
            // lives in its own if block.
            neweggpanel pep = transform.Find("niudanfenyePanel/newniudan").GetComponent<neweggpanel>();
            if (pep != null) {
                pep.InitPanel();
            }
        }

        Utils.eggMenu = true;
    }

    /// <summary>
    /// Chooses the all-egg button from the remaining time. Exactly 0 shows the free button; any
    /// other value, including a negative one, shows the buy button, and Update then swaps them on
    /// its first frame.
    /// </summary>
    public void InitTime() {
        if (TimeCount.egg_all_remain == 0) {
            free_allegg.gameObject.SetActive(true);
            goumai_allegg.gameObject.SetActive(false);
        } else {
            free_allegg.gameObject.SetActive(false);
            goumai_allegg.gameObject.SetActive(true);

        }
    }

    /// <summary>
    /// Runs each time the panel is enabled. It resets to the menu, asks the server for current egg
    /// info, and then sets up the all-egg buttons from the timer as it stands.
    /// </summary>
    public void OnEnable() {
        InitEggPanel();
        RequestEggsInfos rep = new RequestEggsInfos();
        MainStart.manager.SendProtocol(rep);
        InitTime();
    }

    /// <summary>
    /// Formats seconds as hh:mm:ss with two-digit fields. Example: 3725 gives h=1,
    /// m=(3725-3600)/60=2, s=3725%60=5, so "01:02:05". Hours are not wrapped, so 100 hours gives
    /// "100:00:00".
    /// </summary>
    private void ShowTime(float remainTime, UILabel label) {

        int h = (int)(remainTime / 3600);
        int m = (int)((remainTime - h * 3600) / 60);
        int s = (int)(remainTime % 60);
        string text_temp = h.ToString("D2") + ":" + m.ToString("D2") + ":";
        text_temp += s.ToString("D2");
        if (label != null) {
            label.text = text_temp;
        }

    }

    /// <summary>
    /// Handles the result of an advanced part draw. It charges ep's price, installs the part,
    /// replaces the draw panels with the "gaoji" result panel and fills in the part's stats.
    /// int.Parse throws if the price text is not an integer.
    /// </summary>
    public void playEgg(ReturnAccEgg rae) {
        Debug.Log("acc" + rae.acc);
        if (ep == null) {
            return;
        }
        // A type other than 0 or 1 deducts nothing, but the prize is still installed and shown.
        if (ep.type == 0) {
            Singleton<GameUser>.Instance.FlushMoney(-int.Parse(ep.price));
        } else if (ep.type == 1) {
            Singleton<GameUser>.Instance.FlushGem(-int.Parse(ep.price));
        }
        // prefix first names the result panel and is later reused for the extra-stat slot names,
        // so the panel lookup must happen before the loop.
        string prefix = "gaoji";

        Singleton<GameUser>.Instance.InstallPart(rae.acc);
        // Hides whichever draw sub-panel is open so that only the result panel stays visible above
        // the container.
        if (GameStart.shangchengPanel.transform.Find("niudanpanel/niudanfenyePanel/center_part").gameObject.activeSelf) {
            GameStart.shangchengPanel.transform.Find("niudanpanel/niudanfenyePanel/center_part").gameObject.SetActive(false);
        }
        if (GameStart.shangchengPanel.transform.Find("niudanpanel/niudanfenyePanel/newniudan").gameObject.activeSelf) {
            GameStart.shangchengPanel.transform.Find("niudanpanel/niudanfenyePanel/newniudan").gameObject.SetActive(false);
        }
        Transform egg = GameStart.shangchengPanel.transform.Find("niudanpanel/" + prefix);
        egg.gameObject.SetActive(true);
        // Plays the result panel's tween forward when one is attached; without it the panel just
        // appears.
        UIPlayTween upt = egg.GetComponent<UIPlayTween>();
        if (upt != null) {
            upt.Play(true);
        }
        // Base stats come from the CarPartDB entry for the drawn part's id, each scaled by its
        // Utils ratio and rounded. Power and endurance are shown unscaled.
        CarPart cp = CarPartDB.GetPart(rae.acc.id);
        Transform right = egg.Find("right");
        FuckUtils.FetchControl<UILabel>(right, "itemname").text = cp.name;
        FuckUtils.FetchControl<UILabel>(right, "guowan").text = Mathf.RoundToInt(cp.curveStability * Utils.STA_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(right, "jiasu").text = Mathf.RoundToInt(cp.acceleration * Utils.ACC_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(right, "jisu").text = Mathf.RoundToInt(cp.topSpeed * Utils.BURST_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(right, "papo").text = Mathf.RoundToInt(cp.slopeStability * Utils.STA_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(right, "zhixian").text = Mathf.RoundToInt(cp.linearStability * Utils.STA_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(right, "zhongliang").text = Mathf.RoundToInt(cp.mass * Utils.MASS_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(right, "jiedian").text = cp.maxPower.ToString();
        FuckUtils.FetchControl<UILabel>(right, "naimo").text = cp.maxEndure.ToString();
        UISprite image = FuckUtils.FetchControl<UISprite>(right, "itembg/itemimg");
        image.atlas = FuckUtils.GetAtlasByCarpartType(cp.partType);
        image.spriteName = AssetDB.GetCarpartUrl(cp.imgAsset,cp.assetType);
        Debug.Log("url:" + AssetDB.GetCarpartUrl(cp.imgAsset, cp.assetType));
        FuckUtils.FetchControl<UILabel>(right, "leibie").text = CarPartDB.GetPartType(cp.partType);
        FuckUtils.FetchControl<UILabel>(right, "cp").text = "CP:" + cp.spendCP;
        // RetriveProperty fills levelSprite and the addons dictionary from the drawn part; addons
        // is passed in empty.
        string levelSprite = string.Empty;
        Dictionary<string, float> addons = new Dictionary<string, float>();
        AccEntity.RetriveProperty(rae.acc, out levelSprite, addons);
        FuckUtils.FetchControl<UISprite>(right, "dengjibiaoqian").spriteName = levelSprite;
        // Fills at most four extra-stat slots, jiashuxing1 to jiashuxing4, and skips the "max"
        // key. Example: keys max, A, B fill slot 1 with A and slot 2 with B, leaving idx at 3.
        int idx = 1;
        foreach (KeyValuePair<string, float> itor in addons) {
            if (itor.Key == "max") {
                continue;
            }
            prefix = "jiashuxing" + idx;
            FuckUtils.FetchControl<UILabel>(right, prefix).text = itor.Key;
            // The value is truncated to int, so 7.9 shows as 7.
            FuckUtils.FetchControl<UILabel>(right, prefix + "shuzhi").text = ((int)itor.Value).ToString();
            ++idx;
            if (idx > 4) {
                break;
            }
        }
        // Clears the slots that were not filled, so stats from an earlier draw don't remain. In
        // the example above, slots 3 and 4 are emptied.
        for (; idx <= 4; ++idx) {
            prefix = "jiashuxing" + idx;
            FuckUtils.FetchControl<UILabel>(right, prefix).text = string.Empty;
            FuckUtils.FetchControl<UILabel>(right, prefix + "shuzhi").text = string.Empty;
        }
    }

    /// <summary>
    /// Handles a basic draw result, which can be a part, a chip or a design piece, depending on
    /// item_type. The cost in ep is charged once, before the prize is applied.
    /// </summary>
    public void playEgg(ReturnEgg re) {
        Debug.Log("flag" + re.item_type);
        Debug.Log("item" + re.item);
        Debug.Log("acc" + re.acc);
        if (ep == null) {
            return;
        }
        if (ep.type == 0) {
            Singleton<GameUser>.Instance.FlushMoney(-int.Parse(ep.price));
        } else if (ep.type == 1) {
            Singleton<GameUser>.Instance.FlushGem(-int.Parse(ep.price));
        }

        // "diji" is the result panel for part prizes; the chip and design cases replace prefix
        // with their own panel names.
        string prefix = "diji";
        switch ((AwardType)re.item_type) {
            // Same display as the advanced overload, but shown on the "diji" result panel.
            case AwardType.Award_Acc: {
                    Singleton<GameUser>.Instance.InstallPart(re.acc);
                    if (GameStart.shangchengPanel.transform.Find("niudanpanel/niudanfenyePanel/center_part").gameObject.activeSelf) {
                        GameStart.shangchengPanel.transform.Find("niudanpanel/niudanfenyePanel/center_part").gameObject.SetActive(false);
                    }
                    if (GameStart.shangchengPanel.transform.Find("niudanpanel/niudanfenyePanel/newniudan").gameObject.activeSelf) {
                        GameStart.shangchengPanel.transform.Find("niudanpanel/niudanfenyePanel/newniudan").gameObject.SetActive(false);
                    }
                    Transform egg = GameStart.shangchengPanel.transform.Find("niudanpanel/" + prefix);
                    egg.gameObject.SetActive(true);
                    UIPlayTween upt = egg.GetComponent<UIPlayTween>();
                    if (upt != null) {
                        upt.Play(true);
                    }
                    CarPart cp = CarPartDB.GetPart(re.acc.id);
                    Transform right = egg.Find("right");
                    FuckUtils.FetchControl<UILabel>(right, "itemname").text = cp.name;
                    FuckUtils.FetchControl<UILabel>(right, "guowan").text = Mathf.RoundToInt(cp.curveStability * Utils.STA_RATIO).ToString();
                    FuckUtils.FetchControl<UILabel>(right, "jiasu").text = Mathf.RoundToInt(cp.acceleration * Utils.ACC_RATIO).ToString();
                    FuckUtils.FetchControl<UILabel>(right, "jisu").text = Mathf.RoundToInt(cp.topSpeed * Utils.BURST_RATIO).ToString();
                    FuckUtils.FetchControl<UILabel>(right, "papo").text = Mathf.RoundToInt(cp.slopeStability * Utils.STA_RATIO).ToString();
                    FuckUtils.FetchControl<UILabel>(right, "zhixian").text = Mathf.RoundToInt(cp.linearStability * Utils.STA_RATIO).ToString();
                    FuckUtils.FetchControl<UILabel>(right, "zhongliang").text = Mathf.RoundToInt(cp.mass * Utils.MASS_RATIO).ToString();
                    FuckUtils.FetchControl<UILabel>(right, "jiedian").text = cp.maxPower.ToString();
                    FuckUtils.FetchControl<UILabel>(right, "naimo").text = cp.maxEndure.ToString();
                    UISprite image = FuckUtils.FetchControl<UISprite>(right, "itembg/itemimg");
                    image.atlas = FuckUtils.GetAtlasByCarpartType(cp.partType);
                    image.spriteName = AssetDB.GetCarpartUrl(cp.imgAsset, cp.assetType);
                    Debug.Log("url:" + AssetDB.GetCarpartUrl(cp.imgAsset, cp.assetType));
                    FuckUtils.FetchControl<UILabel>(right, "leibie").text = CarPartDB.GetPartType(cp.partType);
                    FuckUtils.FetchControl<UILabel>(right, "cp").text = "CP:" + cp.spendCP;
                    string levelSprite = string.Empty;
                    Dictionary<string, float> addons = new Dictionary<string, float>();
                    AccEntity.RetriveProperty(re.acc, out levelSprite, addons);
                    FuckUtils.FetchControl<UISprite>(right, "dengjibiaoqian").spriteName = levelSprite;
                    int idx = 1;
                    foreach (KeyValuePair<string, float> itor in addons) {
                        if (itor.Key == "max") {
                            continue;
                        }
                        prefix = "jiashuxing" + idx;
                        FuckUtils.FetchControl<UILabel>(right, prefix).text = itor.Key;
                        FuckUtils.FetchControl<UILabel>(right, prefix + "shuzhi").text = ((int)itor.Value).ToString();
                        ++idx;
                        if (idx > 4) {
                            break;
                        }
                    }
                    for (; idx <= 4; ++idx) {
                        prefix = "jiashuxing" + idx;
                        FuckUtils.FetchControl<UILabel>(right, prefix).text = string.Empty;
                        FuckUtils.FetchControl<UILabel>(right, prefix + "shuzhi").text = string.Empty;
                    }
                } break;
            // A chip prize adds one of that chip to the user and shows the "xinpiangaoji" panel.
            // Its stat fields are shown unscaled and turned into strings by concatenation.
            case AwardType.Award_Chip: {
                    Debug.Log("chip");
                    prefix = "xinpiangaoji";
                    Chip c = ChipDB.GetChip(re.item);
                    Singleton<GameUser>.Instance.FlushChip(c.id, 1);
                    if (GameStart.shangchengPanel.transform.Find("niudanpanel/niudanfenyePanel/center_part").gameObject.activeSelf) {
                        GameStart.shangchengPanel.transform.Find("niudanpanel/niudanfenyePanel/center_part").gameObject.SetActive(false);
                    }
                    if (GameStart.shangchengPanel.transform.Find("niudanpanel/niudanfenyePanel/newniudan").gameObject.activeSelf) {
                        GameStart.shangchengPanel.transform.Find("niudanpanel/niudanfenyePanel/newniudan").gameObject.SetActive(false);
                    }
                    Transform egg = GameStart.shangchengPanel.transform.Find("niudanpanel/" + prefix);
                    egg.gameObject.SetActive(true);
                    UIPlayTween upt = egg.GetComponent<UIPlayTween>();
                    if (upt != null) {
                        upt.Play(true);
                    }
                    Transform right = egg.Find("right");

                    FuckUtils.FetchControl<UILabel>(right, "itemname").text = c.name + string.Empty;
                    FuckUtils.FetchControl<UILabel>(right, "guowan").text = c.guowan + string.Empty;
                    FuckUtils.FetchControl<UILabel>(right, "jiasu").text = c.jiasu + string.Empty;
                    FuckUtils.FetchControl<UILabel>(right, "jisu").text = c.jisu + string.Empty;
                    FuckUtils.FetchControl<UILabel>(right, "papo").text = c.papo + string.Empty;
                    FuckUtils.FetchControl<UILabel>(right, "zhixian").text = c.zhixian + string.Empty;
                    FuckUtils.FetchControl<UILabel>(right, "zhongliang").text = c.zhongliang + string.Empty;
                    FuckUtils.FetchControl<UILabel>(right, "jiedian").text = c.dianliang + string.Empty;
                    FuckUtils.FetchControl<UILabel>(right, "naimo").text = c.naijiu + string.Empty;
                    UISprite image = FuckUtils.FetchControl<UISprite>(right, "itembg/itemimg");
                    // Chips use the carpart-type atlas for type 12, and their category text comes
                    // from note 5.
                    image.atlas = FuckUtils.GetAtlasByCarpartType(12);
                    image.spriteName = c.image;
                    FuckUtils.FetchControl<UILabel>(right, "leibie").text = NoteDB.GetNote(5).text;
                    FuckUtils.FetchControl<UILabel>(right, "cp").text = "CP:" + c.cp;
                    Debug.Log("url:" + c.name);
                } break;
            // A design prize adds one piece. It resolves piece to BlueprintPieces to Blueprint to
            // get the name and image of the item the blueprint builds.
            case AwardType.Award_Design: {
                    Debug.Log("design");
                    prefix = "suipianniudan";
                    Pieces p = PiecesDB.GetPieces(re.item);
                    BlueprintPieces bp = BlueprintPiecesDB.getBPByPiecesId(p.id);
                    Blueprint b = BlueprintDB.GetBlueprint(bp.BlueprintId);
                    Singleton<GameUser>.Instance.FlushDesigns(p.id, 1);
                    if (GameStart.shangchengPanel.transform.Find("niudanpanel/niudanfenyePanel/center_part").gameObject.activeSelf) {
                        GameStart.shangchengPanel.transform.Find("niudanpanel/niudanfenyePanel/center_part").gameObject.SetActive(false);
                    }
                    if (GameStart.shangchengPanel.transform.Find("niudanpanel/niudanfenyePanel/newniudan").gameObject.activeSelf) {
                        GameStart.shangchengPanel.transform.Find("niudanpanel/niudanfenyePanel/newniudan").gameObject.SetActive(false);
                    }
                    Transform egg = GameStart.shangchengPanel.transform.Find("niudanpanel/" + prefix);
                    egg.gameObject.SetActive(true);
                    UIPlayTween upt = egg.GetComponent<UIPlayTween>();
                    if (upt != null) {
                        upt.Play(true);
                    }
                    Transform right = egg.Find("right");
                    FuckUtils.FetchControl<UILabel>(right, "itemname").text = b.name;
                    FuckUtils.FetchControl<UILabel>(right, "suipian").text = p.name;
                    FuckUtils.FetchControl<UISprite>(right, "dengjibiaoqian").spriteName = ChipDB.GetSprintName(p.level);
                    FuckUtils.FetchControl<UILabel>(right, "suipianname").text = b.name + "("+p.name+")";
                    // typeName stays null, and the image keeps its previous sprite, when bpType is
                    // neither 4 nor 2.
                    string typeName = null;
                    UISprite image = FuckUtils.FetchControl<UISprite>(right, "itembg/itemimg");
                    // Type 4 points to a StoreVehicle and borrows its atlas from the
                    // BlueprintPanel's showItem/pic sprite. Type 2 points to a CarPart and uses
                    // the part atlas, as in the part prize case.
                    if (b.bpType == 4) {
                        StoreVehicle sv = StoreVehicleDB.GetVehicle(b.itemId);
                        image.atlas = FuckUtils.FetchControl<UISprite>(GameStart.BlueprintPanel.transform.Find("showItem"), "pic").atlas;
                        image.spriteName = sv.imgasset;
                        typeName = NoteDB.GetNote(6).text;
                    } else if (b.bpType == 2) {
                        CarPart cp = CarPartDB.GetPart(b.itemId);
                        image.atlas = FuckUtils.GetAtlasByCarpartType(cp.partType);
                        image.spriteName = AssetDB.GetCarpartUrl(cp.imgAsset,cp.assetType);
                        typeName = CarPartDB.GetPartType(cp.partType);
                    }
                    FuckUtils.FetchControl<UILabel>(right, "suipian").text = p.name;
                    FuckUtils.FetchControl<UILabel>(right, "leibie").text = typeName;
                } break;
            case AwardType.Award_Vehicle: {

                } break;
        }
    }
}
