/*
 * Runs a card-flip reward screen of twelve cards named pai1 to pai12. OnEnable loads the part
 * atlases, copies the player's star count into starNumIn (the flip allowance) and starNum (stars
 * left), and rebuilds the cards pool. FixedUpdate counts down and, through FlipCards, flips cards
 * automatically when time runs out. Every flip, whether by FanpaiClickEvent, RestPlay or AutoPlay,
 * calls getData. getData writes the front entry of GameUser.fanpaiCards onto the card and removes
 * it, so prizes come out in list order whichever card is flipped.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using gnet;
using UnityEngine;

public class OnFanpaiInit : MonoBehaviour
{
    /// <summary>
    /// Part atlases, loaded by OnEnable and chosen by GetAtlasByCarpartType. They are null until
    /// OnEnable has run.
    /// </summary>
    public UIAtlas atalas_chilun, atalas_daolun, atalas_luntai, atalas_dianchi, atalas_mada, atalas_hujia, atalas_zhouchen, atalas_xinpian;
    public float countTime;
    public int timeStr;
    /// <summary>
    /// starNumIn is the flip allowance, fixed at enable time. starNum drops by one per flip and
    /// drives the progress bar. cardNum counts flips used, and AutoPlay forces it to 12.
    /// </summary>
    public int starNum = 0;
    public int starNumIn = 0;
    public int cardNum = 0;
    public UIProgressBar pb = null;
    /// <summary>
    /// playFlag marks that AutoPlay has revealed everything and makes AutoPlay run only once.
    /// reFlag stops FlipCards from calling RestPlay a second time.
    /// </summary>
    public bool playFlag;
    public bool reFlag;
    public UIAtlas atlas;
    public UIAtlas NGUIatlas;
    public UIAtlas carAtlas;
    /// <summary>
    /// Base length of the countdown. OnEnable adds Time.time / 5 to it.
    /// </summary>
    public float allTime = 13f;

    /// <summary>
    /// Unflipped cards still available to RestPlay and AutoPlay. OnEnable rebuilds this list.
    /// </summary>
    public List<UISprite> cards = new List<UISprite>();
    public Stack idStack = new Stack();

    /// <summary>
    /// Runs after the first OnEnable, which has already found pb. Each star fills about a third of
    /// the bar, so 3 stars give 0.99999.
    /// </summary>
    void Start()
    {
        pb.value = starNum * 0.33333f;
        carAtlas = Resources.Load("carAtlas/carfenmian", typeof(UIAtlas)) as UIAtlas;
    }

    /// <summary>
    /// Players with taskid 1 or lower get a timer frozen at 12 that never runs out; once every
    /// allowed flip is used, they see the tutorial panel. Other players count down as allTime −
    /// Time.time / Time.timeScale. For example, with Time.timeScale at 5 and the screen enabled at
    /// Time.time 100, allTime becomes 13 + 20 = 33 and the timer starts at 33 − 20 = 13.
    /// </summary>
    void FixedUpdate()
    {
        if (Singleton<GameUser>.Instance.taskid > 1)
        {
            countTime = allTime - Time.time / Time.timeScale;
            // Players with taskid 2 or 3 never see the again button.
            if (Singleton<GameUser>.Instance.taskid <= 3) this.transform.Find("again").gameObject.SetActive(false);
        }
        else
        {
            countTime = 12;
            this.transform.Find("again").gameObject.SetActive(false);
            if (starNumIn == cardNum)
            {
                this.transform.parent.FetchControl<UIPanel>("NewBee/EP7&15").gameObject.SetActive(true);
            }
        }

        FlipCards();
        pb.value = starNum * 0.33333f;
        // Truncated to whole seconds and clamped at 0 for display.
        timeStr = (int)countTime;
        if (timeStr <= 0) timeStr = 0;
        UILabel timeTip = GameObject.Find("fanpaipanel/time").GetComponent<UILabel>();
        timeTip.text = timeStr.ToString();

        // Once the allowance is used, the group-890 tweens on all twelve cards are disabled on
        // every tick.
        if (cardNum >= starNumIn)
        {
            for (int i = 1; i <= 12; i++)
            {
                string gameName = "fanpaipanel/pai" + i;
                UIPlayTween[] uiplays = GameObject.Find(gameName).GetComponentsInChildren<UIPlayTween>();
                if (uiplays != null)
                {
                    foreach (UIPlayTween uiplay in uiplays)
                    {
                         if (uiplay.tweenGroup == 890) uiplay.enabled = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each atlas prefab must exist under Resources, or GetComponent is called on null and throws.
    /// </summary>
    void OnEnable()
    {
        GameObject go;
        go = Resources.Load("GEAR") as GameObject; atalas_chilun = go.GetComponent<UIAtlas>();
        go = Resources.Load("BATTERY") as GameObject; atalas_dianchi = go.GetComponent<UIAtlas>();
        go = Resources.Load("GW") as GameObject; atalas_daolun = go.GetComponent<UIAtlas>();
        go = Resources.Load("WHEEL") as GameObject; atalas_luntai = go.GetComponent<UIAtlas>();
        go = Resources.Load("MOTOR") as GameObject; atalas_mada = go.GetComponent<UIAtlas>();
        go = Resources.Load("LTFWHJ") as GameObject; atalas_hujia = go.GetComponent<UIAtlas>();
        go = Resources.Load("SHAFT") as GameObject; atalas_zhouchen = go.GetComponent<UIAtlas>();
        go = Resources.Load("xinpian") as GameObject; atalas_xinpian = go.GetComponent<UIAtlas>();
        go = null;
        Resources.UnloadUnusedAssets();

        // Adds the enable time divided by 5. The countdown therefore starts from the enable moment
        // only when Time.timeScale is 5.
        allTime = allTime + Time.time / 5f;

        starNumIn = Singleton<GameUser>.Instance.starNum;
        starNum = starNumIn;
        pb = GameObject.Find("fanpaipanel/starNum").GetComponent<UIProgressBar>();
        UIPanel cp = GameObject.Find("fanpaipanel").GetComponent<UIPanel>();
        if (cp != null)
        {
            cards.Clear();
            for (int i = 1; i <= 12; i++)
            {
                string p = "pai" + i;
                UISprite cs = cp.gameObject.FetchControl<UISprite>(p);
                if (cs != null) cards.Add(cs);
                string tag = "pai" + i + "/0/lvsebiaoqian";
                UISprite tagUI = cp.gameObject.FetchControl<UISprite>(tag);
                // Clears leftover tags and fragment labels from the last time the screen was
                // shown. The cards list is cleared and rebuilt on every enable.
                if (tagUI != null) tagUI.spriteName = null;
                cp.gameObject.FetchControl<UILabel>("pai" + i + "/suipian").gameObject.SetActive(false);
            }
        }

        if (Singleton<GameUser>.Instance.taskid <= 1)
        {
            transform.parent.Find("NewBee").gameObject.SetActive(true);
            transform.parent.Find("NewBee").SendMessage("FanpaiGuide");
        }
    }

    /// <summary>
    /// Does nothing when no prize entries remain, leaving the card's labels unchanged. Entries
    /// without card_acc are looked up in FanpaiDB by card_id. Types 1 and 7 show an amount with an
    /// NGUIatlas icon named by server codes 0 and 1; type 2 shows a car part, 8 a chip and 9 a
    /// blueprint piece. Other types set only the name. Entries with card_acc show a car part with a
    /// tag sprite from AccEntity.
    /// </summary>
    public void getData(UISprite sprite)
    {
        if (Singleton<GameUser>.Instance.fanpaiCards.Count > 0)
        {
            //设置卡片
            int id = Singleton<GameUser>.Instance.fanpaiCards[0].card_id;
            if (Singleton<GameUser>.Instance.fanpaiCards[0].card_acc == null)
            {
                sprite.gameObject.FetchControl<UILabel>("itemname").text = FanpaiDB.GetName(id);

                // FanpaiDB stores the type as text, which must parse as an integer.
                int type = Int32.Parse(FanpaiDB.GetType(id));
                switch (type)
                {
                    case 1:
                        sprite.gameObject.FetchControl<UILabel>("itemnumber").text = FanpaiDB.GetValue(id);
                        sprite.gameObject.FetchControl<UISprite>("0/item").atlas = this.NGUIatlas;
                        sprite.gameObject.FetchControl<UISprite>("0/item").spriteName = ServerCodeDB.GetCodeInfo(0);
                        break;
                    case 2:
                        int partID = Int32.Parse(FanpaiDB.GetValue(id));
                        CarPart trueItem = CarPartDB.GetPart(partID);
                        sprite.gameObject.FetchControl<UILabel>("itemname").text = trueItem.name;
                        sprite.gameObject.FetchControl<UILabel>("itemnumber").text = string.Empty;
                        sprite.gameObject.FetchControl<UISprite>("0/item").atlas = GetAtlasByCarpartType(trueItem.partType);
                        string carpartUrl = AssetDB.GetCarpartUrl(trueItem.imgAsset, trueItem.assetType);
                        sprite.gameObject.FetchControl<UISprite>("0/item").spriteName = carpartUrl;
                        break;
                    case 7:
                        sprite.gameObject.FetchControl<UILabel>("itemnumber").text = FanpaiDB.GetValue(id);
                        sprite.gameObject.FetchControl<UISprite>("0/item").atlas = NGUIatlas;
                        sprite.gameObject.FetchControl<UISprite>("0/item").spriteName = ServerCodeDB.GetCodeInfo(1);
                        break;
                    case 8:
                        int chip_id = Int32.Parse(FanpaiDB.GetValue(id));
                        Chip ct = ChipDB.GetChip(chip_id);
                        sprite.gameObject.FetchControl<UILabel>("itemname").text = ct.name;
                        sprite.gameObject.FetchControl<UILabel>("itemnumber").text = string.Empty;
                        sprite.gameObject.FetchControl<UISprite>("0/item").atlas = GetAtlasByCarpartType((int)CarPartType.CHIP);
                        sprite.gameObject.FetchControl<UISprite>("0/item").spriteName = ct.image;
                        break;
                    case 9:
                        // Uses the same piece-to-blueprint chain as the event award panel.
                        // Vehicles use carAtlas, which Start loads; car parts use the atlas for
                        // their part type. The fragment label is switched on.
                        Pieces piece = PiecesDB.GetPieces(Int32.Parse(FanpaiDB.GetValue(id)));
                        BlueprintPieces api = BlueprintPiecesDB.getBPByPiecesId(piece.id);
                        Blueprint bp = BlueprintDB.GetBlueprint(api.BlueprintId);
                        if (bp.bpType == (int)Blueprint.BlueprintType.VEHICLE)
                        {
                            StoreVehicle vehicle = StoreVehicleDB.GetVehicle(bp.itemId);
                            sprite.gameObject.FetchControl<UISprite>("0/item").atlas = this.carAtlas;
                            sprite.gameObject.FetchControl<UISprite>("0/item").spriteName = vehicle.imgasset;
                        }
                        else if (bp.bpType == (int)Blueprint.BlueprintType.CAR_PART)
                        {
                            CarPart p = CarPartDB.GetPart(bp.itemId);
                            sprite.gameObject.FetchControl<UISprite>("0/item").atlas = GetAtlasByCarpartType(p.partType);
                            sprite.gameObject.FetchControl<UISprite>("0/item").spriteName = AssetDB.GetCarpartUrl(p.imgAsset, p.assetType);
                        }
                        sprite.gameObject.FetchControl<UILabel>("itemname").text = bp.name;
                        sprite.gameObject.FetchControl<UILabel>("suipian").text = piece.name;
                        sprite.gameObject.FetchControl<UILabel>("itemnumber").text = string.Empty;
                        sprite.gameObject.FetchControl<UILabel>("suipian").gameObject.SetActive(true);
                        break;
                }
            }
            else
            {
                Acc card = Singleton<GameUser>.Instance.fanpaiCards[0].card_acc;
                string spriteName = string.Empty;
                Dictionary<string, float> distinctProperty = new Dictionary<string, float>();
                AccEntity.RetriveProperty(card, out spriteName, distinctProperty);

                sprite.gameObject.FetchControl<UISprite>("0/lvsebiaoqian").spriteName = spriteName;
                CarPart p = CarPartDB.GetPart(card.id);
                sprite.gameObject.FetchControl<UILabel>("itemname").text = p.name;
                sprite.gameObject.FetchControl<UILabel>("itemnumber").text = string.Empty;
                sprite.gameObject.FetchControl<UISprite>("0/item").atlas = GetAtlasByCarpartType(p.partType);
                string carpartUrl = AssetDB.GetCarpartUrl(p.imgAsset, p.assetType);
                sprite.gameObject.FetchControl<UISprite>("0/item").spriteName = carpartUrl;
            }
            // The front entry is consumed on every fill, so each flip takes the next prize in
            // order.
            Singleton<GameUser>.Instance.fanpaiCards.RemoveAt(0);
        }
    }

    /// <summary>
    /// FanpaiClickEvent calls this after raising cardNum, so the card leaves the pool only while
    /// the count stays within the allowance.
    /// </summary>
    public void DeleteCard(UISprite card)
    {
        if (cardNum <= starNumIn) cards.Remove(card);
    }

    public void FlipCards()
    {
        // When time runs out with flips left, RestPlay spends them. Because RestPlay raises
        // cardNum to starNumIn, AutoPlay then runs in the same call. For example, with starNumIn 3
        // and cardNum 1, two random cards flip, cardNum becomes 3, and the rest are revealed.
        if (countTime <= 0f)
        {
            countTime = 0f;
            if (cardNum < starNumIn && reFlag == false) RestPlay(); //解决当卡片翻到一半的时候，回话列表刷新导致数据重复的问题（由本地时间线进行强制刷新）
            if (cardNum == starNumIn) AutoPlay();
        }
    }

    /// <summary>
    /// Flips starNumIn − cardNum random cards from the pool, removing each one so none is picked
    /// twice, and plays their group-890 tweens. The pool must hold at least that many cards, or
    /// indexing an empty list throws.
    /// </summary>
    public void RestPlay()
    {
        System.Random r = new System.Random();
        reFlag = true;
        int i = 0;
        // The loop bound stays fixed because cardNum changes only after the loop. At that point i
        // equals the number of cards flipped.
        for (; i < starNumIn - cardNum; i++)
        {
            starNum--;
            int index = r.Next(0, cards.Count);
            UISprite cs = cards[index];
            cards.Remove(cs);
            this.getData(cs);
            UIPlayTween[] uiplays = cs.gameObject.GetComponentsInChildren<UIPlayTween>();
            if (uiplays != null)
            {
                foreach (UIPlayTween uiplay in uiplays)
                {
                    if (uiplay.tweenGroup == 890)
                    {
                        uiplay.Play(true);
                    }
                }
            }

            if (Utils.GetFx())
            {
                UIPlaySound uiplaysound = cs.gameObject.GetComponentInChildren<UIPlaySound>();
                if (uiplaysound != null)
                {
                    uiplaysound.Play();
                }
            }
        }
        cardNum = cardNum + i;
    }

    /// <summary>
    /// Runs only while playFlag is false. It sets cardNum to 12 and reveals every card left in the
    /// pool by playing all of that card's tweens, not only group 890. getData keeps consuming
    /// prizes; cards reached after the list runs out are revealed without new data.
    /// </summary>
    public void AutoPlay()
    {
        if (playFlag == false)
        {
            playFlag = true;
            cardNum = 12;
            if (cards != null)
            {
                foreach (UISprite cs in cards)
                {
                    this.getData(cs);
                    UIPlayTween[] uiplays = cs.gameObject.GetComponentsInChildren<UIPlayTween>();
                    if (uiplays != null)
                    {
                        foreach (UIPlayTween uiplay in uiplays)
                        {
                            uiplay.Play(true);
                        }
                    }
                    if (Utils.GetFx())
                    {
                        UIPlaySound uiplaysound = cs.gameObject.GetComponentInChildren<UIPlaySound>();
                        if (uiplaysound != null)
                        {
                            uiplaysound.Play();
                        }
                    }
                }
            }

            if (Utils.dailyFlag==false && Singleton<GameUser>.Instance.taskid >= 3 //初始剧情
                && GameMatch.aid == -1) //普通比赛
            {
                Debug.Log("::::::::::::::" + GameMatch.aid);
                this.transform.Find("again").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// HEAD, TAIL and BULL_BARS share one atlas. Any unlisted type falls back to the battery atlas.
    /// </summary>
    public UIAtlas GetAtlasByCarpartType(int _type)
    {
        CarPartType cpt = (CarPartType)_type;
        switch (cpt)
        {
            case CarPartType.BATTERY:
                return atalas_dianchi;
            case CarPartType.GEAR:
                return atalas_chilun;
            case CarPartType.HEAD:
            case CarPartType.TAIL:
            case CarPartType.BULL_BARS:
                return atalas_hujia;
            case CarPartType.MOTOR:
                return atalas_mada;
            case CarPartType.PULLEYS:
                return atalas_daolun;
            case CarPartType.WHEELS:
                return atalas_luntai;
            case CarPartType.BEARINGS:
                return atalas_zhouchen;
            case CarPartType.CHIP:
                return atalas_xinpian;
        }
        return atalas_dianchi;
    }
}
