/*
 * Builds the team store screen: a main grid of goods ordered by TeamSaleDB sort value and a
 * three-slot special row, both cloned from one prefab and filled by addItemGO. Server results
 * reach it through the public fields: unlockGoodsIdList decides which goods are locked,
 * commodityStatus gives unlock progress, and noSaleMap and noSaleBuyMap fill the special slots.
 * These fields must be set before BulidAllGoods or BulidNosale runs. The request methods only send
 * protocols. save applies a finished purchase locally by deducting prices and crediting the item
 * to GameUser.
 */
using UnityEngine;
using System.Collections.Generic;

public class TeamStoreView:MonoBehaviour
{
	/// <summary>
	/// Ids of unlocked goods. Any id missing here is drawn with the lock overlay, and save asks for
	/// a new special list when it buys such an id.
	/// </summary>
	public List<int> unlockGoodsIdList = new List<int>();
	/// <summary>
	/// Cached display order, filled once by sortOrderData. Clear it to force a re-read from
	/// TeamSaleDB.
	/// </summary>
	public List<int> groudForGoodsIdList = new List<int>();
	public int lastFlushTime;
	//保存可以解锁物品的状态
	public Dictionary<int,int> commodityStatus = new Dictionary<int, int>();
	/// <summary>
	/// Maps a special slot index (0 to 2) to a TeamStoreAllDB goods id. A missing index makes that
	/// slot show as locked.
	/// </summary>
	public Dictionary<int,int> noSaleMap = new Dictionary<int, int>();//组团团购
	public Dictionary<int,int> noSaleBuyMap = new Dictionary<int, int>();//1表示已经购买中
	public UIGrid grid;
	public UIGrid noSaleGrid;
	public GameObject prefab;
	 
	/// <summary>
	/// Empties both grids, or only noSaleGrid when all is false. Each child is detached before
	/// Destroy because Destroy takes effect at frame end; without that, childCount would not drop
	/// and the loop would never finish.
	/// </summary>
	public void ClearChild(bool all = true)
	{
		while(grid.transform.childCount > 0 && all)
		{
			Transform tmp = grid.transform.GetChild(0);
			tmp.parent = null;
			GameObject.Destroy(tmp.gameObject);
		}
		
		while(noSaleGrid.transform.childCount > 0)
		{
			Transform tmp = noSaleGrid.transform.GetChild(0);
			tmp.parent = null;
			GameObject.Destroy(tmp.gameObject);
		}
	}
	
	/// <summary>
	/// Builds the order only while the cache is empty: TeamSaleDB entries sorted by sort, keeping
	/// their ids. Later calls return the same list, so later TeamSaleDB changes are ignored until
	/// it is cleared.
	/// </summary>
	public List<int> sortOrderData()
	{
		if(groudForGoodsIdList.Count <= 0)
		{
			List<TeamSale> list = TeamSaleDB.getTeamSaleList();
			sort(list);
			groudForGoodsIdList.Clear();
			foreach(TeamSale ts in list)
			{
				groudForGoodsIdList.Add(ts.id);
			}
		}
		return groudForGoodsIdList;
	}
	 private void sort(List<TeamSale> _r) {
	    // Sorts ascending by sort. List.Sort is not stable, so entries with equal sort values can
	    // come out in any order.
	    _r.Sort(delegate(TeamSale left, TeamSale right) {
		  if (left.sort > right.sort) {
		   return 1;
		  } else if (left.sort == right.sort) {
		   return 0;
		  } else {
		   return -1;
		  }
		});
	 }
	
	/// <summary>
	/// Rebuilds only the three special slots. The main grid keeps its children because ClearChild
	/// gets false.
	/// </summary>
	public void BulidNosale()
	{
		ClearChild(false);
		int count = 3;
		for(int i = 0;i < count;i ++)
		{
			if(noSaleMap.ContainsKey(i))
			{
				// A filled slot goes through addItemGO with onlock left true, so it never shows
				// the lock overlay.
				Transform tmp = addItemGO(noSaleMap[i],noSaleGrid);
				TeamStoreItem tsi = tmp.GetComponent<TeamStoreItem>();
				int buystatus = 1;
				// Only a stored 1 marks a slot sold out. A slot with no entry in noSaleBuyMap
				// reads as 0 and shows as available.
				noSaleBuyMap.TryGetValue(i,out buystatus);
				bool soldout = buystatus==1 ? true : false;
				tsi.soldout = soldout;
				NGUITools.SetActive(tmp.Find("soldout").gameObject,soldout);
			}
			else
			{
				// An empty slot is a bare prefab clone that shows the unlock note and progress
				// from NoSaleDB entry i.
				Transform obj = NGUITools.AddChild(noSaleGrid.gameObject,prefab).transform;
				NGUITools.SetActive(obj.Find("locktiaojian").gameObject,true);
				FuckUtils.FetchControl<UILabel>(obj,"locktiaojian/xiaofeichongzhi").text = NoSaleDB.Get(i).unlockNote;
				TeamStoreItem item = obj.GetComponent<TeamStoreItem>();
				item.haveClock = false;
				UISlider slider = FuckUtils.FetchControl<UISlider>(obj,"locktiaojian/Slider");
				UILabel lable = FuckUtils.FetchControl<UILabel>(obj,"locktiaojian/Slider/Label");
				NoSale goods = NoSaleDB.Get(i);
				if(slider != null && lable != null && goods.unlockType != 0)
				{
					slider.gameObject.SetActive(true);
					// The 1f factor forces float division. For example, progress 30 against
					// unlockMax 100 gives a value of 0.3 and the label 30/100. The bar stays
					// hidden when unlockType is 0.
					slider.value = 1f *GetCommodityByType(goods.unlockType)/ goods.unlockMax;
					lable.text = GetCommodityByType(goods.unlockType) + "/" + goods.unlockMax ;
				}
			}
		}
		
		noSaleGrid.repositionNow = true;
		// Sets the main grid's x to 310 left of the clip offset of noSaleGrid's parent panel; for
		// example, clipOffset.x 40 gives x = -270.
		UIPanel panel = noSaleGrid.transform.parent.GetComponent<UIPanel>();
		Vector2 vsuo = panel.clipOffset;
		Vector3 vlaji = grid.transform.localPosition;
		vlaji.x = vsuo.x - 310;
		grid.transform.localPosition = vlaji;
	}
	public void BulidAllGoods()
	{	
		// ClearChild(true) also empties noSaleGrid, so BulidNosale must run again afterwards to
		// restore the special row.
		ClearChild(true);
		foreach(int i in sortOrderData())
		{
			bool onlock = unlockGoodsIdList.Contains(i);
			Transform obj = addItemGO(i,grid,onlock);
		}
		grid.repositionNow = true;
		UIPanel panel = grid.transform.parent.GetComponent<UIPanel>();
		Vector2 v = panel.clipOffset;
		Vector3 vv = grid.transform.localPosition;
		// Places the grid 310 left of its panel's clip offset; for example, clipOffset.x 0 gives x
		// = -310.
		vv.x = v.x - 310;
		grid.transform.localPosition = vv;
	}
	
	/// <summary>
	/// Clones the prefab under _grid and fills it from TeamStoreAllDB entry id: prices, lock
	/// overlay, badges, and the icon, name and category for car parts, chips and pieces. Any other
	/// item type keeps the prefab's default icon and text.
	/// </summary>
	private Transform addItemGO(int id,UIGrid _grid,bool onlock = true)
	{
		TeamStoreAll item = TeamStoreAllDB.Get(id);
		Transform trans = NGUITools.AddChild(_grid.gameObject,prefab).transform;
		TeamStoreItem script = trans.GetComponent<TeamStoreItem>();
		script.itemData = item;
		script.onlock = onlock;
		UILabel name = FuckUtils.FetchControl<UILabel>(trans,"itemname");
		UISprite texture = FuckUtils.FetchControl<UISprite>(trans,"itemimg");
		UISprite dengjibiaoqian = FuckUtils.FetchControl<UISprite>(trans,"dengjibiaoqian");
		UILabel suipian = FuckUtils.FetchControl<UILabel>(trans,"suipian");
		UILabel leibie = FuckUtils.FetchControl<UILabel>(trans,"leibie");
		NGUITools.SetActive(trans.Find("suipian").gameObject,false);
		dengjibiaoqian.spriteName = ChipDB.GetSprintName(item.dengjibiaoqian);
		
		int j = 0;
		
		// Prices are checked in the order money, tp, gem. Each positive price fills the next
		// "1/jiage{j}" slot and also overwrites "0/jiage0", so node "0" holds the last one. For
		// example, money 100 and gem 20 give 1/jiage0 = 100, 1/jiage1 = 20 and j = 2.
		if(item.money > 0)
		{
			FuckUtils.FetchControl<UILabel>(trans,"0/jiage0").text = item.money + "";
			FuckUtils.FetchControl<UILabel>(trans,"1/jiage"+j).text = item.money + "";
			
			FuckUtils.FetchControl<UISprite>(trans,"0/huobiimg0").spriteName = ServerCodeDB.GetCodeInfo(THIRD_STUFF.MONEY);
			FuckUtils.FetchControl<UISprite>(trans,"1/huobiimg"+j).spriteName = ServerCodeDB.GetCodeInfo(THIRD_STUFF.MONEY);
			j ++;
		}
		if(item.tp > 0)
		{
			FuckUtils.FetchControl<UILabel>(trans,"0/jiage0").text = item.tp + "";
			FuckUtils.FetchControl<UILabel>(trans,"1/jiage"+j).text = item.tp + "";
			
			FuckUtils.FetchControl<UISprite>(trans,"0/huobiimg0").spriteName = ServerCodeDB.GetCodeInfo(THIRD_STUFF.TP);
			FuckUtils.FetchControl<UISprite>(trans,"1/huobiimg"+j).spriteName = ServerCodeDB.GetCodeInfo(THIRD_STUFF.TP);
			j ++;
		}
		if(item.gem > 0)
		{
			FuckUtils.FetchControl<UILabel>(trans,"0/jiage0").text = item.gem + "";
			FuckUtils.FetchControl<UILabel>(trans,"1/jiage"+j).text = item.gem + "";
			
			FuckUtils.FetchControl<UISprite>(trans,"0/huobiimg0").spriteName = ServerCodeDB.GetCodeInfo(THIRD_STUFF.GEM);
			FuckUtils.FetchControl<UISprite>(trans,"1/huobiimg"+j).spriteName = ServerCodeDB.GetCodeInfo(THIRD_STUFF.GEM);
			j ++;
		}
		// Exactly one price uses node "0". Zero, two or three prices show node "1".
		if(j == 1)
		{
			NGUITools.SetActive(trans.Find("0").gameObject,true);
			NGUITools.SetActive(trans.Find("1").gameObject,false);
		}
		else
		{
			NGUITools.SetActive(trans.Find("0").gameObject,false);
			NGUITools.SetActive(trans.Find("1").gameObject,true);
		}
		
		//下面是解锁条件
		if(!onlock)
		{
			// The progress bar shows commodityStatus against unlockMax, computed the same way as
			// in BulidNosale, and appears only when unlockType is non-zero.
			NGUITools.SetActive(trans.Find("locktiaojian").gameObject,true);
			FuckUtils.FetchControl<UILabel>(trans,"locktiaojian/xiaofeichongzhi").text = item.unlockNote;
			UISlider slider = FuckUtils.FetchControl<UISlider>(trans,"locktiaojian/Slider");
			UILabel lable = FuckUtils.FetchControl<UILabel>(trans,"locktiaojian/Slider/Label");
			if(slider != null && lable != null && item.unlockType != 0)
			{
				slider.gameObject.SetActive(true);
				slider.value = 1f *GetCommodityByType(item.unlockType)/ item.unlockMax;
				lable.text = GetCommodityByType(item.unlockType) + "/" + item.unlockMax ;
			}
		}
		
		// hotOnSale 1 shows "hot", 2 shows "tejia", and 3 shows both.
		if(item.hotOnSale == 1 || item.hotOnSale == 3)
		{
			NGUITools.SetActive(trans.Find("hot").gameObject,true);
		}
		if(item.hotOnSale == 2 || item.hotOnSale == 3)
		{
			NGUITools.SetActive(trans.Find("tejia").gameObject,true);
		}
		switch(item.itemType)
		{
		case ASSET_TYPE.CARPART:
			suipian.gameObject.SetActive(false);
			CarPart cp = CarPartDB.GetModelAssetInfo(item.itemId);
			texture.atlas = FuckUtils.GetAtlasByCarpartType(cp.partType);
			texture.spriteName =  AssetDB.GetCarpartUrl(
						cp.imgAsset,cp.assetType);
			
			name.text = cp.name;
			leibie.text = CarPartDB.GetPartType(cp.partType);
			break;
		case ASSET_TYPE.CHIP:
			suipian.gameObject.SetActive(false);
			Chip chip = ChipDB.GetChip(item.itemId);
			texture.atlas = FuckUtils.GetAtlasByCarpartType(12);
			texture.spriteName = chip.image;
			name.text =  chip.name;
			leibie.text = NoteDB.GetNote(5).text;
			break;
		case ASSET_TYPE.PIECES:
			// A piece is resolved to its blueprint through BlueprintPiecesDB. The icon comes from
			// that blueprint's vehicle or car part, and the level sprite set earlier is replaced
			// by the blueprint's level.
			NGUITools.SetActive(trans.Find("suipian").gameObject,true);
			dengjibiaoqian.gameObject.SetActive(true);
			suipian.gameObject.SetActive(true);
			Pieces pieces = PiecesDB.GetPieces(item.itemId);
			Blueprint blueprint = BlueprintDB.GetBlueprint(
						BlueprintPiecesDB.getBPByPiecesId(pieces.id).BlueprintId);
			
			if(blueprint.bpType == BLUEPRINT_TYPE.MINICAR)
			{
				StoreVehicle sv = StoreVehicleDB.GetVehicle(blueprint.itemId);
				// Borrows the atlas of BlueprintPanel's showItem/pic sprite. Any other bpType
				// leaves the icon unset.
				texture.atlas = FuckUtils.FetchControl<UISprite>(GameStart.BlueprintPanel.transform.Find("showItem"),"pic").atlas;
				texture.spriteName = sv.imgasset;
			}
			else if(blueprint.bpType == BLUEPRINT_TYPE.ACESSORY)
			{
				CarPart part = CarPartDB.GetPart(blueprint.itemId);
				texture.atlas = FuckUtils.GetAtlasByCarpartType(part.partType);
				texture.spriteName =  AssetDB.GetCarpartUrl(part.imgAsset,part.assetType);
			}
			dengjibiaoqian.spriteName = ChipDB.GetSprintName(blueprint.level);
			name.text = blueprint.name + " (" + pieces.name + ")";
			suipian.text = pieces.name;
			leibie.text = NoteDB.GetNote(10391).text;
			break;
		 }
		 return trans;
	}
	
	
	//api指令*********************************
	public void sendTeamStore()
	{
		gnet.RequestGetTeamLv proto = new gnet.RequestGetTeamLv();
		MainStart.manager.SendProtocol(proto);
	}
	
	public void toTeamStore()
	{
		// Sends five requests back to back: commodity status, locked commodities, the special list
		// with argument 1, team level and user TP.
		gnet.RequestGetCommodityStatus proto = new gnet.RequestGetCommodityStatus();
		MainStart.manager.SendProtocol(proto);
		gnet.RequestGetLockCommodity proto1 = new gnet.RequestGetLockCommodity();
		MainStart.manager.SendProtocol(proto1);
		gnet.RequestGetSpecialCommodity rgsc = new gnet.RequestGetSpecialCommodity(1);
		MainStart.manager.SendProtocol(rgsc);
		gnet.RequestGetTeamLv proto2 = new gnet.RequestGetTeamLv();
		MainStart.manager.SendProtocol(proto2);
		gnet.RequestGetUserTP proto3 = new gnet.RequestGetUserTP();
		MainStart.manager.SendProtocol(proto3);
	}
	
	private void Enable()
	{
		FuckUtils.FetchControl<UIToggle>(GameStart.CDMPanel.transform,"cdscPanel/tejia").value = true;
		FuckUtils.FetchControl<UIToggle>(GameStart.CDMPanel.transform,"cdscPanel/all").value = false;
	}
	
	public void flushOnSale()
	{
		Debug.LogError("!!!!!!!!!!!!flushOnSale");
		// The gem cost comes from system property 77, and int.Parse throws if that value is not an
		// integer. Only the local Gem total is checked and nothing is deducted here; if the check
		// passes, the special-list request goes out with argument 2.
		int buycost = int.Parse(SystemPropertyDB.getValue(77));
		if(Singleton<GameUser>.Instance.Gem >= buycost)
		{
			gnet.RequestGetSpecialCommodity rgsc = new gnet.RequestGetSpecialCommodity(2);
			MainStart.manager.SendProtocol(rgsc);
		}
		else
		{	
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(ERROR_CODE.NO_GEM),null);
			return;
		}
	}
	
	public int GetCommodityByType(int type)
	{
		// Scans every entry and returns 0 when type has no entry.
		int ret = 0;
		foreach(KeyValuePair<int,int> kp in commodityStatus)
		{
			if(kp.Key == type)
			{
				ret = kp.Value;
			}
		}
		return ret;
	}
	
	/// <summary>
	/// A bought id missing from unlockGoodsIdList triggers a fresh special-list request with
	/// argument 1.
	/// </summary>
	public void save(gnet.ReturnBuyCommodity rbc)
	{
		TeamStoreAll item = TeamStoreAllDB.Get(rbc.commodityid);
		if(!unlockGoodsIdList.Contains(rbc.commodityid))
		{
			gnet.RequestGetSpecialCommodity proto = new gnet.RequestGetSpecialCommodity(1);
			MainStart.manager.SendProtocol(proto);
		}
		
		// All three prices are subtracted; a zero price subtracts nothing.
		Singleton<GameUser>.Instance.FlushMoney(-item.money);
		Singleton<GameUser>.Instance.FlushTp(-item.tp);
		Singleton<GameUser>.Instance.FlushGem(-item.gem);
	
		MainStart.ShowError(ServerCodeDB.GetCodeInfo(ERROR_CODE.BUY_OK),null);	
		
		switch(item.itemType)
		{
		case ASSET_TYPE.CARPART:
			// Positive maxPower and maxEndure values from CarPartDB replace property[1] and
			// property[2] of the returned acc.
			gnet.Acc acc = (gnet.Acc)rbc.acc;
			CarPart cp = CarPartDB.GetPart(acc.id);
			if(cp.maxPower > 0){acc.property[1] = cp.maxPower;}
			if(cp.maxEndure > 0){acc.property[2] = cp.maxEndure;}
			// The acc is keyed by MaxAid(). A PlayerPrefs value of 1 is written under that key
			// joined with the user id, then one slot is taken from accslot[0] and the car part
			// scroll is refreshed.
			int key = Singleton<GameUser>.Instance.MaxAid();
			PlayerPrefs.SetInt(key.ToString() + Singleton<GameUser>.Instance.m_br.id.ToString(),1);
			Singleton<GameUser>.Instance.m_vehicles.accs.Add(
									key,acc);
			Singleton<GameUser>.Instance.m_vehicles.accslot[0]--;
			FuckUtils.UpdateCarPartScroll(0);
			break;
		case ASSET_TYPE.CHIP:
			// Chips and pieces each add one unit of itemId.
			Singleton<GameUser>.Instance.FlushChip(item.itemId,1);
			break;
		case ASSET_TYPE.PIECES:
			Singleton<GameUser>.Instance.FlushDesigns(item.itemId,1);
			break;
		 }
	}
}
