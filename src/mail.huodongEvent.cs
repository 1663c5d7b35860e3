/*
 * Shows an event mail's detail panel. SetPanel puts the title in the header, parses the mail
 * content into reward entries, fills one numbered reward slot per entry by type, then opens the
 * dialog. getAward sends the read-mail request and plays the enclosing panel's tween in reverse.
 * huodongItemClickEvent sets mail before it calls SetPanel.
 */
using UnityEngine;
using System.Collections.Generic;

public class huodongEvent : MonoBehaviour {
    /// <summary>
    /// 邮件类型2，有奖券的邮箱先把他设置成getAwards（）;
    /// </summary>
    public gnet.MH mail;

    /// <summary>
    /// mail must be set before this runs. Slots past the number of entries are not reset, so they
    /// keep whatever an earlier mail left.
    /// </summary>
    public void SetPanel()
    {
        // Parent of the numbered huobiN and itemN slots; slot N shows the Nth entry of the
        // content.
        Transform jiangli = this.transform.Find("windows/youjianneirong/jiangli");

        Debug.Log("@@@@@mail content:" + mail.content);
        Debug.Log("mail id" + mail.id);

        string content = mail.title;

        FuckUtils.FetchControl<UILabel>(GameStart.huodongxiangxiPanel.gameObject, "windows/youjianneirong/chengji").text = content;
        // Entries are separated by '|'. Each is 'key:value', optionally followed by '$' and
        // '#'-separated 'propKey:propValue' pairs. Example: '3:500|7:12$100:2' gives two entries,
        // and the second has property 100 set to 2.
        string[] contents = mail.content.Split('|');
        int index = 0;
        if (contents != null)
        {
            foreach (var item in contents)
            {
                // index counts every entry, including skipped ones, so slots follow string
                // position: if entry 2 is malformed, entry 3 still fills slot 3 and slot 2 is left
                // as it was.
                index++;
                string[] awardPro = null;
                string[] info = item.Split('$');
                string[] keyPairs = info[0].Split(':');
                // An entry is skipped if its key part lacks exactly one ':' or if its key or value
                // is not an integer.
                if (keyPairs.Length != 2)
                {
                    continue;
                }
                if (info.Length > 1)
                {
                    awardPro = info[1].Split('#');
                }
                int key = 0;

                if (!int.TryParse(keyPairs[0], out key))
                {
                    continue;
                }
                int value = 0;
                if (!int.TryParse(keyPairs[1], out value))
                {
                    continue;
                }
                Dictionary<int, float> props = new Dictionary<int, float>();
                // Property pairs with a non-integer key or a non-float value are dropped; a
                // repeated key makes Dictionary.Add throw.
                if (awardPro != null)
                {
                    foreach (string prop in awardPro)
                    {
                        string[] propKV = prop.Split(':');
                        int propK = 0;
                        if (!int.TryParse(propKV[0], out propK))
                        {
                            continue;
                        }
                        float propV = 0;
                        if (!float.TryParse(propKV[1], out propV))
                        {
                            continue;
                        }
                        props.Add(propK, propV);
                    }
                }
                Debug.LogError("key"+key);
                // Keys that match no case still use up a slot number but change nothing on screen.
                switch ((AwardType)key)
                {
                    // Money, gem and AP rewards show the huobi slot, hide the item slot and print
                    // the amount. Money and gem take their icon names from ServerCodeDB codes 0
                    // and 1, and AP uses a fixed sprite.
                    case AwardType.Award_Money:
                       
                        jiangli.Find("huobi"+index).gameObject.SetActive(true);
                        jiangli.Find("item" + index).gameObject.SetActive(false);
                        FuckUtils.FetchControl<UISprite>(jiangli, "huobi" + index + "/gga").spriteName = ServerCodeDB.GetCodeInfo(0);
                        FuckUtils.FetchControl<UILabel>(jiangli, "huobi" + index + "/Label").text = value.ToString();
                        break;
                    case AwardType.Award_Gem:
                     
                        jiangli.Find("huobi" + index).gameObject.SetActive(true);
                        jiangli.Find("item" + index).gameObject.SetActive(false);
                        FuckUtils.FetchControl<UISprite>(jiangli, "huobi" + index + "/gga").spriteName = ServerCodeDB.GetCodeInfo(1);
                        FuckUtils.FetchControl<UILabel>(jiangli, "huobi" + index + "/Label").text = value.ToString();
                     
                       
                        break;
                    case AwardType.Award_Ap:
                      
                        jiangli.Find("huobi" + index).gameObject.SetActive(true);
                        jiangli.Find("item" + index).gameObject.SetActive(false);
                        FuckUtils.FetchControl<UISprite>(jiangli, "huobi" + index + "/gga").spriteName = "jjd3";
                        FuckUtils.FetchControl<UILabel>(jiangli, "huobi" + index + "/Label").text = value.ToString();
                      
                        break;
                    // For an accessory, value is a CarPartDB id; the name, atlas and image come
                    // from that part, and the lvda frame comes from property 100.
                    case AwardType.Award_Acc:
                      
                        jiangli.Find("huobi" + index).gameObject.SetActive(false);
                        jiangli.Find("item" + index).gameObject.SetActive(true);
                        FuckUtils.FetchControl<UILabel>(jiangli, "item" + index + "/suipian").gameObject.SetActive(false);
                        
                        
                        CarPart cp = CarPartDB.GetPart(value);
                        
                        FuckUtils.FetchControl<UILabel>(jiangli, "item" + index + "/name").text = cp.name;
                        FuckUtils.FetchControl<UISprite>(jiangli, "item" + index + "/itemimg").atlas = FuckUtils.GetAtlasByCarpartType(cp.partType);
                        string achievement = AssetDB.GetCarpartUrl(cp.imgAsset, cp.assetType);
                        FuckUtils.FetchControl<UISprite>(jiangli, "item" + index + "/itemimg").spriteName = achievement;
                      
                        // props replaces the Acc's property map only when the mail supplied at
                        // least one property.
                        gnet.Acc sp = new gnet.Acc();
                        sp.id = value;
                        if (sp != null&&props.Count>0)
                        {
                            sp.property = props;
                        }
                      
                        float lv = 0;
                        string lvda = string.Empty;
                        // Property 100 holds a level id that RandPrefixDB maps to a tier. Tiers
                        // 1-4 pick a frame sprite, and any other tier leaves the frame empty; tier
                        // 3 gives 'zi da'.
                        if (sp.property.TryGetValue(100, out lv))
                        {
                            RandPrefix rpf = RandPrefixDB.GetLevel((int)lv);
                            switch (rpf.lv)
                            {
                                case 1:
                                    lvda = "lv da";
                                    break;
                                case 2:
                                    lvda = "lan da";
                                    break;
                                case 3:
                                    lvda = "zi da";
                                    break;
                                case 4:
                                    lvda = "huangtiao";
                                    break;
                                default:
                                    break;
                            }
                        }
                        FuckUtils.FetchControl<UISprite>(jiangli, "item" + index + "/lvda").spriteName = lvda;
                        break;
                    // Chips always use the atlas for car-part type 12 and clear the lvda frame.
                    case AwardType.Award_Chip:
                        
                        jiangli.Find("huobi" + index).gameObject.SetActive(false);
                        jiangli.Find("item" + index).gameObject.SetActive(true);
                        FuckUtils.FetchControl<UILabel>(jiangli, "item" + index + "/suipian").gameObject.SetActive(false);

                        FuckUtils.FetchControl<UISprite>(jiangli, "item" + index + "/lvda").spriteName = string.Empty;
                        Chip chip = ChipDB.GetChip(value);
                        FuckUtils.FetchControl<UILabel>(jiangli, "item" + index + "/name").text = chip.name;
                        FuckUtils.FetchControl<UISprite>(jiangli, "item" + index + "/itemimg").atlas = FuckUtils.GetAtlasByCarpartType(12);
                        FuckUtils.FetchControl<UISprite>(jiangli, "item" + index + "/itemimg").spriteName = chip.image;
                        break;
                    // For a design, value is a piece id; the piece leads to its blueprint, and
                    // suipian shows the piece name while name shows the blueprint name.
                    case AwardType.Award_Design:
                        
                        jiangli.Find("huobi" + index).gameObject.SetActive(false);
                        jiangli.Find("item" + index).gameObject.SetActive(true);
                        Debug.LogError("desian");
                        FuckUtils.FetchControl<UISprite>(jiangli, "item" + index + "/lvda").spriteName = string.Empty;
                        FuckUtils.FetchControl<UILabel>(jiangli, "item" + index + "/suipian").gameObject.SetActive(true);
                
                        Pieces pl = PiecesDB.GetPieces(value);
                        BlueprintPieces bp = BlueprintPiecesDB.getBPByPiecesId(pl.id);
                        Blueprint bpit = BlueprintDB.GetBlueprint(bp.BlueprintId);
                        string tempPt = null;
                        // Type 4 blueprints show a vehicle image, borrowing the atlas of the
                        // Blueprint panel's showItem/pic sprite. Type 2 blueprints show a car
                        // part, and any other type leaves the previous image in place.
                        if (bpit.bpType == 4)
                        {
                            StoreVehicle sv = StoreVehicleDB.GetVehicle(bpit.itemId);
                            FuckUtils.FetchControl<UISprite>(jiangli, "item" + index + "/itemimg").atlas = FuckUtils.FetchControl<UISprite>(GameStart.BlueprintPanel.transform.Find("showItem"), "pic").atlas;
                            FuckUtils.FetchControl<UISprite>(jiangli, "item" + index + "/itemimg").spriteName = sv.imgasset;
                            tempPt = NoteDB.GetNote(6).text;
                        }
                        else if (bpit.bpType == 2)
                        {
                            CarPart cpt = CarPartDB.GetPart(bpit.itemId);
                            FuckUtils.FetchControl<UISprite>(jiangli, "item" + index + "/itemimg").atlas = FuckUtils.GetAtlasByCarpartType(cpt.partType);
                            FuckUtils.FetchControl<UISprite>(jiangli, "item" + index + "/itemimg").spriteName = AssetDB.GetCarpartUrl(cpt.imgAsset, cpt.assetType);
                            tempPt = CarPartDB.GetPartType(cpt.partType);
                        }
                        FuckUtils.FetchControl<UILabel>(jiangli, "item" + index + "/suipian").text = pl.name;
                        FuckUtils.FetchControl<UILabel>(jiangli, "item" + index + "/name").text = bpit.name;
                        break;
                }

            }
        }
       
        // The dialog opens only after every slot has been filled.
        GameStart.TransmitDlg(GameStart.huodongxiangxiPanel);
    }
    /// <summary>
    /// 调用code
    /// </summary>
    public void getAward()
    {
      
        // Sends the read-mail request only for a set mail, then plays the nearest parent panel's
        // tween in reverse either way, as getAwards.getAward does.
        if (mail != null) 
        {
			gnet.RequestReadMail req = new gnet.RequestReadMail();
			req.mailid = mail.id;
			Debug.LogError("id:" + mail.id);
			MainStart.manager.SendProtocol(req);    
        }
        
        UIPanel panel = NGUITools.FindInParents<UIPanel>(transform);
        
        if (panel != null)
        {
            UIPlayTween pt = panel.GetComponent<UIPlayTween>();
            if (pt != null)
                pt.Play(false);
        }
    }
}
