/*
 * Builds and maintains the list of mail items under a UIGrid. Add creates one child per MH entry,
 * choosing a prefab by mailtype: 1, 2, 3 and 4 each have their own, and any other value uses the
 * general prefab, whose icon and badge come from the award encoded in content. It fills sender,
 * title, icon and date labels, hands the MH to the item's click component and raises
 * GameUser.mailid to the highest id seen. Clear destroys every item, Remove destroys the one
 * matching an id, and Add and Remove re-lay the grid afterward.
 */
using UnityEngine;
using System.Collections.Generic;
using gnet;

public class mailgridview : MonoBehaviour
{
	/// <summary>
	/// Template for mailtypes other than 1 to 4; the four fields below serve types 1, 2, 3 and 4 in
	/// that order.
	/// </summary>
	public GameObject prefeb;
	public GameObject gonggaoPrefeb;
	public GameObject zhousaiPrefeb;
	public GameObject huodongPrefeb;

	public GameObject myCardPrefeb;

	/// <summary>
	/// Atlas given to the icon when the award is a vehicle.
	/// </summary>
	public UIAtlas CarsAtlas;

	public void Add(List<MH> mails)
	{
		UIGrid grid = GetComponent<UIGrid>();

		// Without a UIGrid nothing is added and the mails passed in are ignored.
		if (grid == null)
		{
			return;
		}

		foreach(MH m in mails)
		{
			if(m.mailtype==1)
			{
				GameObject newmail = NGUITools.AddChild(gameObject,gonggaoPrefeb);
				newmail.gameObject.SetActive(true);
				
				if (newmail != null)
				{
					FuckUtils.FetchControl<UILabel>(newmail,"fajianren").text = m.sendername;
					FuckUtils.FetchControl<UILabel>(newmail,"zhuti").text = m.title.ToString();
					UISprite sprite = newmail.transform.Find("itemimg").GetComponent<UISprite>();
					// Types 1 to 4 all use the same fixed icon, ServerCodeDB code 4.
					sprite.spriteName = ServerCodeDB.GetCodeInfo( 4 );
				}
				// m.time counts seconds from the DateTime built here; e.g. 86400 gives a date one
				// day later. Only the date part is shown, in the current culture's short format.
				System.DateTime time = new System.DateTime(1970,1,1,0,0,0,0);
				time = time.AddSeconds((double)m.time);
				FuckUtils.FetchControl<UILabel>(newmail,"time").text = time.ToShortDateString();
			}
			//周赛成绩
			else if(m.mailtype==2)
			{
				GameObject newmail = NGUITools.AddChild(gameObject,zhousaiPrefeb);
				newmail.gameObject.SetActive(true);
				
				if (newmail != null)
				{
					FuckUtils.FetchControl<UILabel>(newmail,"fajianren").text = m.sendername;
					FuckUtils.FetchControl<UILabel>(newmail,"zhuti").text = m.title.ToString();
					UISprite sprite = newmail.transform.Find("itemimg").GetComponent<UISprite>();
					sprite.spriteName = ServerCodeDB.GetCodeInfo( 4 );
					// zhousaiClickEvent.OnClick later copies the MH, title and amounts set here
					// into zhousaixiangxiPanel.
					zhousaiClickEvent zhousaiEvent = newmail.GetComponent<zhousaiClickEvent>();
					if(zhousaiEvent != null)
					{
						zhousaiEvent.mail = m;
						zhousaiEvent.str = m.title.ToString();
					}
					// GameUser.mailid ends as the largest id among added mails of types 2, 3, 4
					// and the general type; type 1 mails never change it.
					if(m.id > Singleton<GameUser>.Instance.mailid)
					{
						Singleton<GameUser>.Instance.mailid = m.id;
					}
					// content holds '|'-separated 'type:amount' pairs; e.g. an entry whose type
					// casts to AwardType.Award_Gem with amount 30 sets gemNum to 30. Entries whose
					// parts fail to parse are skipped, and award types other than money, gem and
					// Ap are ignored.
					string [] _content = m.content.Split('|');
					if(_content != null)
					{
						foreach(string _award in _content)
						{
							string [] _tmp_award = _award.Split(':');
							int _type;
							if(!int.TryParse(_tmp_award[0], out _type))
							{
								continue;
							}
							int _id;
							if(!int.TryParse(_tmp_award[1], out _id))
							{
								continue;
							}
							AwardType _atype = (AwardType)_type;
							switch(_atype)
							{
							case AwardType.Award_Money:
								zhousaiEvent.goldNum = _id;
								break;
							case AwardType.Award_Gem:
								zhousaiEvent.gemNum = _id;
								break;
							case AwardType.Award_Ap:
								zhousaiEvent.apNum = _id;
								break;
							}
						}

					}
				}
				System.DateTime time = new System.DateTime(1970,1,1,0,0,0,0);
				time = time.AddSeconds((double)m.time);
				FuckUtils.FetchControl<UILabel>(newmail,"time").text = time.ToShortDateString();
			}
			//活动奖励
			else if(m.mailtype==3)
			{
				GameObject newmail = NGUITools.AddChild(gameObject,huodongPrefeb);
				newmail.gameObject.SetActive(true);
				
				if (newmail != null)
				{
					FuckUtils.FetchControl<UILabel>(newmail,"fajianren").text = m.sendername;
					FuckUtils.FetchControl<UILabel>(newmail,"zhuti").text = m.title.ToString();
					UISprite sprite = newmail.transform.Find("itemimg").GetComponent<UISprite>();
					sprite.spriteName = ServerCodeDB.GetCodeInfo( 4 );
					huodongItemClickEvent huodongEvent = newmail.GetComponent<huodongItemClickEvent>();
					if(huodongEvent != null)
					{
						huodongEvent.mail = m;

					}
					if(m.id > Singleton<GameUser>.Instance.mailid)
					{
						Singleton<GameUser>.Instance.mailid = m.id;
					}
				}
				System.DateTime time = new System.DateTime(1970,1,1,0,0,0,0);
				time = time.AddSeconds((double)m.time);
				FuckUtils.FetchControl<UILabel>(newmail,"time").text = time.ToShortDateString();
			}
			//玩家查询My Card 交易记录通知其增加相应数量魔法石
			else if(m.mailtype==4)
			{
				GameObject newmail = NGUITools.AddChild(gameObject,myCardPrefeb);
				newmail.gameObject.SetActive(true);
				
				if (newmail != null)
				{
					FuckUtils.FetchControl<UILabel>(newmail,"fajianren").text = m.sendername;
					// title holds 'format|argument'; e.g. 'Got {0}|30' displays 'Got 30'.
					string [] _title = m.title.Split('|');
					string _titleString = string.Format(_title[0], _title[1]);
					FuckUtils.FetchControl<UILabel>(newmail,"zhuti").text = _titleString;
					UISprite sprite = newmail.transform.Find("itemimg").GetComponent<UISprite>();
					sprite.spriteName = ServerCodeDB.GetCodeInfo( 4 );
					myCardMailClick _mailEvent = newmail.GetComponent<myCardMailClick>();
					if(_mailEvent != null)
					{
						_mailEvent.mail = m;
					}
					if(m.id > Singleton<GameUser>.Instance.mailid)
					{
						Singleton<GameUser>.Instance.mailid = m.id;
					}
				}
				System.DateTime time = new System.DateTime(1970,1,1,0,0,0,0);
				time = time.AddSeconds((double)m.time);
				FuckUtils.FetchControl<UILabel>(newmail,"time").text = time.ToShortDateString();
			}
			else
			{

				GameObject newmail = NGUITools.AddChild(gameObject,prefeb);
				newmail.gameObject.SetActive(true);
				
				if (newmail != null)
				{
					// The badge sprite starts hidden and is shown only for accessory awards.
					FuckUtils.FetchControl<UISprite>(newmail,"lvsebiaoqian").gameObject.SetActive(false);

					FuckUtils.FetchControl<UILabel>(newmail,"fajianren").text = m.sendername;
					FuckUtils.FetchControl<UILabel>(newmail,"zhuti").text = m.title.ToString();

					string [] ext = null;
					// content here is 'type:id', optionally followed by '$' and '#'-separated
					// 'key:value' extras; e.g. '5:17$100:2#3:0.5' gives type 5, id 17 and extras
					// {100:2, 3:0.5}. Unless the first part has exactly one ':', no icon is set,
					// but the date, click data and mailid still are.
					string [] contents = m.content.Split(new char[]{'$'});
					string [] content_1 = contents[0].Split(new char[]{':'});

					if(content_1.Length==2)
					{
						if(contents.Length>1)
						{
							ext = contents[1].Split(new char[]{'#'});
						}
						int awardType;
						int aId;
						if(int.TryParse(content_1[0], out awardType) && int.TryParse(content_1[1], out aId))
						{
							// Dictionary.Add throws if a key repeats, so each extra key may appear
							// once; pairs with unparsable parts are skipped.
							Dictionary<int, float> awardExt = new Dictionary<int, float>();

							if(ext!=null)
							{
								foreach(string idValue in ext)
								{
									string [] idAndValue = idValue.Split(new char[]{':'});
									int id;
									if(!int.TryParse(idAndValue[0], out id))
									{
										continue;
									}
									float value;
									if(!float.TryParse(idAndValue[1], out value))
									{
										continue;
									}
									awardExt.Add(id, value);
								}
							}
							// Types without a case, Award_None and the two egg types keep the
							// prefab's own icon.
							UISprite sprite = newmail.transform.Find("itemimg").GetComponent<UISprite>();
							AwardType atype = (AwardType)awardType;
							switch(atype)
							{
							default:
								break;
							case AwardType.Award_Ap_Chip_Egg:
								break;
							case AwardType.Award_Design_Egg:
								break;
							case AwardType.Award_None:
								break;
							case AwardType.Award_Money:
								sprite.spriteName = ServerCodeDB.GetCodeInfo( 0 );
								break;
							case AwardType.Award_Gem:
								sprite.spriteName = ServerCodeDB.GetCodeInfo( 1 );
								break;
							case AwardType.Award_Chip:
								sprite.spriteName = ServerCodeDB.GetCodeInfo( 1 );
								Debug.LogError("chip    chip");
								int _chipid = aId;
								Chip _chip = ChipDB.GetChip(_chipid);
								// Chip icons use the atlas for part type 12 and the chip's image
								// name.
								sprite.atlas = FuckUtils.GetAtlasByCarpartType(12);
								sprite.spriteName = _chip.image;
								break;
							case AwardType.Award_Acc:
							{
								// Accessory icons use the part's atlas and asset url; the extras
								// become the Acc's property map when any were given.
								CarPart part = CarPartDB.GetPart(aId);
								sprite.atlas = FuckUtils.GetAtlasByCarpartType(part.partType);
								string imgUrl = AssetDB.GetCarpartUrl(part.imgAsset, part.assetType);
								sprite.spriteName = imgUrl;
								Acc acc = new Acc();
								acc.id = aId;

								if(acc != null && awardExt.Count > 0)
								{
									acc.property = awardExt;
								}

								float _prop=0;
								string url=string.Empty;
								// Extra key 100 is read as a RandPrefixDB level id whose lv of 1
								// to 4 picks the badge sprite name; any other lv, or no key 100,
								// leaves the name empty. The badge is shown either way.
								if(acc.property.TryGetValue(100, out _prop))
								{
									RandPrefix _level = RandPrefixDB.GetLevel((int)_prop);
									switch(_level.lv)
									{
										case 1:
											url = "lv da";
										break;
									case 2:
										url = "lan da";
										break;
									case 3:
										url = "zi da";

										break;
									case 4:
										url = "huangtiao";
										break;
									default:
										
										break;
									}
									
								}
								FuckUtils.FetchControl<UISprite>(newmail,"lvsebiaoqian").spriteName = url;
								FuckUtils.FetchControl<UISprite>(newmail,"lvsebiaoqian").gameObject.SetActive(true);

								break;
							}
							case AwardType.Award_Sp:
								sprite.spriteName = ServerCodeDB.GetCodeInfo( 5 );
								break;
							case AwardType.Award_Ap:
								sprite.spriteName = ServerCodeDB.GetCodeInfo( 6 );
								break;
							case AwardType.Award_Spade:
								sprite.spriteName = ServerCodeDB.GetCodeInfo( 7 );
								break;
							case AwardType.Award_Vehicle:
								sprite.atlas = CarsAtlas;
								StoreVehicle vehicle = StoreVehicleDB.GetVehicle(aId);
								sprite.spriteName= vehicle.imgasset;
								break;
							case AwardType.Award_Design:
							{
								// Design pieces resolve piece to BlueprintPieces to Blueprint;
								// bpType 4 shows the blueprint's vehicle with the atlas of
								// BlueprintPanel's showItem/pic sprite, bpType 2 shows its car
								// part, and the piece name goes to the suipian label under the
								// icon's parent.
								Pieces piece = PiecesDB.GetPieces(aId);
								BlueprintPieces bps = BlueprintPiecesDB.getBPByPiecesId(piece.id);
								Blueprint blueprint = BlueprintDB.GetBlueprint(bps.BlueprintId);
								if(blueprint.bpType == 4){
									StoreVehicle vehicle1 = StoreVehicleDB.GetVehicle(blueprint.itemId);
									sprite.atlas = FuckUtils.FetchControl<UISprite>(GameStart.BlueprintPanel.transform.Find("showItem"),"pic").atlas;
									sprite.spriteName = vehicle1.imgasset;
								}
								else if(blueprint.bpType == 2){
									CarPart carPart = CarPartDB.GetPart(blueprint.itemId);
									sprite.atlas = FuckUtils.GetAtlasByCarpartType(carPart.partType);
									string _url = AssetDB.GetCarpartUrl(carPart.imgAsset, carPart.assetType);
									sprite.spriteName = _url;
								}
								
								FuckUtils.FetchControl<UILabel>(sprite.parent.transform, "suipian").text = piece.name;
								FuckUtils.FetchControl<UILabel>(sprite.parent.transform, "suipian").gameObject.SetActive(true);
								break;
							}
							}
						}
					}
					System.DateTime time = new System.DateTime(1970,1,1,0,0,0,0);
					time = time.AddSeconds((double)m.time);
					FuckUtils.FetchControl<UILabel>(newmail,"time").text = time.ToShortDateString();

					// Only general-type items get mailItemClickEvent data here, which Remove
					// checks first.
					mailItemClickEvent itemEvent = newmail.GetComponent<mailItemClickEvent>();
					if(itemEvent != null)
					{
						itemEvent.mail = m;

					}
					if(m.id > Singleton<GameUser>.Instance.mailid)
					{
						Singleton<GameUser>.Instance.mailid = m.id;
					}
				}
			}
		}
		// Grid layout runs once, after all items are added.
		grid.Reposition();
	}

	public void Clear()
	{
		// Unparenting first drops childCount at once, so GetChild(0) yields the next item on each
		// pass whatever the timing of destruction.
		while (transform.childCount > 0)
		{
			Transform _mail = transform.GetChild(0);
			_mail.parent = null;
			NGUITools.Destroy(_mail.gameObject);
		}
	}

	/// <summary>
	/// Destroys the first item whose click component, of any of the four kinds, holds an MH with
	/// this id, and returns that MH, or null when none matches.
	/// </summary>
	public MH Remove(int mailid)
	{
		Debug.Log("remove");
		MH _mailpre = null;
		for(int i=0; i<transform.childCount; ++i)
		{
			Transform _mail = transform.GetChild(i);
			mailItemClickEvent mailid1 = _mail.GetComponent<mailItemClickEvent>();
			if(mailid1!=null && mailid1.mail!=null && mailid1.mail.id==mailid)
			{
				
				_mail.parent = null;
				NGUITools.Destroy(_mail.gameObject);
				_mailpre = mailid1.mail;
				break;
			}
			zhousaiClickEvent zhousaiMail = _mail.GetComponent<zhousaiClickEvent>();
			if(zhousaiMail!=null && zhousaiMail.mail!=null && zhousaiMail.mail.id==mailid)
			{
				
				_mail.parent = null;
				NGUITools.Destroy(_mail.gameObject);
				_mailpre = zhousaiMail.mail;
				break;
			}
			huodongItemClickEvent huodongMail = _mail.GetComponent<huodongItemClickEvent>();
			if(huodongMail!=null && huodongMail.mail!=null && huodongMail.mail.id==mailid)
			{
				_mail.parent = null;
				NGUITools.Destroy(_mail.gameObject);
				_mailpre = huodongMail.mail;
				break;
			}
			myCardMailClick myCardMail = _mail.GetComponent<myCardMailClick>();
			if(myCardMail!=null && myCardMail.mail!=null && myCardMail.mail.id==mailid)
			{
				_mail.parent = null;
				NGUITools.Destroy(_mail.gameObject);
				_mailpre = myCardMail.mail;
				break;
			}



		}
		
		// The grid is re-laid only when present; the removed MH is returned either way.
		UIGrid grid = GetComponent<UIGrid>();
		
		if (grid == null)
		{
			return _mailpre;
		}
		grid.Reposition();
		return _mailpre;
	}

}
