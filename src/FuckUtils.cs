/*
 * Static helpers that fill NGUI panels with car part data from the shared
 * Singleton<GameUser>.Instance and the GameStart panel fields. They rebuild the part lists in
 * GameStart.hechengPanel and GameStart.zuchePanel, and fill the left and right halves of
 * GameStart.detailPanel with each part's stats. ShowDetail is the entry point for the detail view.
 * It opens the panel and calls ShowDetailPanel with a bit flag, then DataComparison recolors the
 * right half by parsing back the label text that was just written. Every control is looked up
 * through FetchControl by child path, so those panels and their child paths must exist before any
 * call.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using gnet;

public static class FuckUtils
{
	/// <summary>
	/// Opening colour tags for NGUI label markup. getColoredText puts a value between one of them
	/// and end.
	/// </summary>
	public static string redTag = "[fd2e2e]";
	public static string greenTag = "[23df00]";
	public static string end = "[-]";

	/// <summary>
	/// Maps a numeric part type to the atlas that holds its icons. HEAD, TAIL and BULL_BARS share
	/// one atlas. Any type not listed here, CHIP2 included, falls back to the same atlas as
	/// BATTERY.
	/// </summary>
	public static UIAtlas GetAtlasByCarpartType(int _type)
	{
		// The cast does not validate, so a value outside the enum simply reaches the fallback
		// return.
		CarPartType currentType = (CarPartType)_type;

		switch (currentType) {
		case CarPartType.BATTERY:
			return GameStart.instance.atalas_dianchi;

		case CarPartType.GEAR:
			return GameStart.instance.atalas_chilun;

		case CarPartType.HEAD:
		case CarPartType.TAIL:
		case CarPartType.BULL_BARS:
			return GameStart.instance.atalas_hujia;

		case CarPartType.MOTOR:
			return GameStart.instance.atalas_mada;

		case CarPartType.PULLEYS:
			return GameStart.instance.atalas_daolun;

		case CarPartType.WHEELS:
			return GameStart.instance.atalas_luntai;

		case CarPartType.BEARINGS:
			return GameStart.instance.atalas_zhouchen;

		case CarPartType.CHIP:
			return GameStart.instance.atalas_xinpian;
		}

		return GameStart.instance.atalas_dianchi;
	}

	/// <summary>
	/// Reparents child under parent, keeping its local x/y and scale and setting local z to 0.
	/// Assigning Transform.parent preserves the world transform, so the local values are captured
	/// first and written back afterwards. Without that, the child would keep its world placement
	/// and scale under the new parent.
	/// </summary>
	public static void AddChild(GameObject parent, GameObject child) {
		Transform t = child.transform;
		Vector3 pos = new Vector3(t.localPosition.x, t.localPosition.y, 0);
		Vector3 scale = t.localScale;
	
		t.parent = parent.transform;
		t.localPosition = pos;
		t.localScale = scale;
	}

	/// <summary>
	/// Extension overload that forwards to the Transform version using the GameObject's transform.
	/// </summary>
	public static T FetchControl<T>(this GameObject go, string name) where T: MonoBehaviour {
		return FetchControl<T>(go.transform, name);
	}

	/// <summary>
	/// Finds a descendant by slash-separated path with Transform.Find and returns its T component.
	/// Returns null and logs if the widget is null, the name is null or empty, the path matches
	/// nothing, or the component is absent. Callers that set fields on the result straight away
	/// need the path and component to exist.
	/// </summary>
	public static T FetchControl<T>(this Transform widget, string name) where T: MonoBehaviour {  
		if (widget != null && (name != null && name != String.Empty)) {  
			Transform child = widget.Find(name);  
			if (child != null) {  
				T comp = child.GetComponent<T>();  
				if (comp != null) {  
					return comp;  
				} 
			}  
		}  
		// The same message is logged for every failure case, so the logged name is what identifies
		// the lookup that failed.
		Debug.Log("widget is null, " + name);  
		return null;  
	}

	/// <summary>
	/// Rebuilds the HCItemGrid list under the hecheng panel from every part in GetVehicles.accs. It
	/// skips CHIP and CHIP2 types and ids unknown to CarPartDB. Clear runs first so repeated calls
	/// do not stack entries, and Save runs once after all AddItem calls.
	/// </summary>
	public static void UpdateHCScroll() {
		UIGrid itemgrid = FetchControl<UIGrid>(GameStart.hechengPanel.transform, "right/sv/grid");

		if (itemgrid != null) {
			HCItemGrid itemgridCompont = itemgrid.gameObject.GetComponent<HCItemGrid>();
			if (itemgridCompont != null) {
				itemgridCompont.Clear();
				foreach (KeyValuePair<int, gnet.Acc> kv in Singleton<GameUser>.Instance.GetVehicles.accs)
				{
					CarPart asset = CarPartDB.GetModelAssetInfo(kv.Value.id);
					if (asset != null && asset.partType != (int)CarPartType.CHIP && asset.partType != (int)CarPartType.CHIP2) {
						// The last argument is false here, while VehicleModelToAccEntitys passes
						// true for parts taken from the displayed vehicle.
						AccEntity entity = new AccEntity(kv.Key, asset, Singleton<GameUser>.Instance.m_vehicles.accs[kv.Key], false);
						// Fills the entity's levelSprite and property from the raw acc record with
						// the same key.
						AccEntity.RetriveProperty(Singleton<GameUser>.Instance.m_vehicles.accs[kv.Key], out entity.levelSprite, entity.property);
						itemgridCompont.AddItem(entity);
					}
				}
				itemgridCompont.Save();
			}
		}
	}

	/// <summary>
	/// Rebuilds the itemgrid list in the zuche panel from VehicleModelToAccEntitys, so installed
	/// parts come first and stored ones follow. It then writes the slot counter.
	/// </summary>
	public static void UpdateCarPartScroll(int flag) {
		UIGrid itemgrid = FetchControl<UIGrid>(GameStart.zuchePanel.transform, "right/sv/grid");

		if (itemgrid != null) {
			itemgrid itemgridCompont = itemgrid.gameObject.GetComponent<itemgrid>();

			itemgridCompont.gameObject.SetActive(true);
			// Shows the grid and hides NoneTip before refilling the grid.
			GameStart.zuchePanel.transform.Find("right/NoneTip").gameObject.SetActive(false);

			if (itemgridCompont != null) {
				itemgridCompont.Clear();
				List<AccEntity> list = VehicleModelToAccEntitys();
				foreach (AccEntity entity in list) {
					itemgridCompont.AddItem(entity);
				}
				itemgridCompont.Save();
			}
		}


		// Shows used slots over total slots, where used is total minus left. For example,
		// GetExtendAccSlot 20 and GetLeftAccSlot 5 give "15/20". This runs even when the grid was
		// not found.
		FetchControl<UILabel>(GameStart.zuchePanel.transform, "right/lanwei").text = String.Empty + (Singleton<GameUser>.Instance.GetExtendAccSlot() - Singleton<GameUser>.Instance.GetLeftAccSlot()) + "/" + Singleton<GameUser>.Instance.GetExtendAccSlot().ToString();
		Debug.Log("=====================> left vehicle slot:" + Singleton<GameUser>.Instance.GetLeftCarSlot() + ", acc slot:" + Singleton<GameUser>.Instance.GetLeftAccSlot());
	}

	/// <summary>
	/// Builds one list with the displayed vehicle's installed parts first, followed by the user's
	/// stored parts, leaving out CHIP and CHIP2 types in both. Installed entries get true as the
	/// last constructor argument and stored ones get false. Each entry takes its chipList from the
	/// vehicle's m_chips when the same key exists there. Keys from both dictionaries become m_aid,
	/// so a key present in both yields two entities.
	/// </summary>
	public static List<AccEntity> VehicleModelToAccEntitys() {
		VehicleModel model = Singleton<GameUser>.Instance.DisplayVehicle;
		List<AccEntity> ret = new List<AccEntity>();
		foreach (KeyValuePair<int, CarPart> kv in model.m_parts)
		{
			CarPart part = kv.Value;
			if (part != null && part.partType != (int)CarPartType.CHIP && part.partType != (int)CarPartType.CHIP2)
			{
				AccEntity entity = new AccEntity(kv.Key, part, model.m_vehicle.accs[kv.Key], true);

				// Entities without a matching m_chips key keep whatever chipList the constructor
				// gave them.
				if (model.m_chips.ContainsKey(kv.Key))
					entity.chipList = model.m_chips[kv.Key];

				AccEntity.RetriveProperty(model.m_vehicle.accs[kv.Key], out entity.levelSprite, entity.property);
				ret.Add(entity);
			}
		}
		foreach (KeyValuePair<int, gnet.Acc> kv in Singleton<GameUser>.Instance.GetVehicles.accs)
		{
			// Static part data is looked up by the acc's id. An id CarPartDB does not know gives
			// null, and that entry is skipped.
			CarPart asset = CarPartDB.GetModelAssetInfo(kv.Value.id);

			if (asset != null && asset.partType != (int)CarPartType.CHIP && asset.partType != (int)CarPartType.CHIP2)
			{
				AccEntity entity = new AccEntity(kv.Key, asset, Singleton<GameUser>.Instance.m_vehicles.accs[kv.Key], false);
				AccEntity.RetriveProperty(Singleton<GameUser>.Instance.m_vehicles.accs[kv.Key], out entity.levelSprite, entity.property);

				if (model.m_chips.ContainsKey(kv.Key))
					entity.chipList = model.m_chips[kv.Key];

				ret.Add(entity);
			}
		}

		return ret;
	}

	/// <summary>
	/// Fills one detail half for a single entity. It sets the same fields as ShowDetailPanel(int,
	/// ...) but leaves the change and diuqi controls alone. Each stat is the chip bonus decoded
	/// from m_realacc.property plus the base value times a Utils ratio, rounded. For example, chip
	/// guowan 5 with curveStability 2.4 and an STA_RATIO of 10 shows 5 + 24 = "29".
	/// </summary>
	public static void ShowDetailPanel(AccEntity _left, Transform panel, bool none = false) {
		FetchControl<UILabel>(panel, "itemname").text = _left.m_acc.name + "-" + _left.m_acc.id;
		Chip chips = ChipDB.propertyToChip(_left.m_realacc.property);
		FetchControl<UILabel>(panel, "guowan").text = (chips.guowan + Mathf.RoundToInt(_left.m_acc.curveStability * Utils.STA_RATIO)).ToString();
		FetchControl<UILabel>(panel, "jiasu").text  = (chips.jiasu  + Mathf.RoundToInt(_left.m_acc.acceleration   * Utils.ACC_RATIO)).ToString();
		FetchControl<UILabel>(panel, "jisu").text   = (chips.jisu   + Mathf.RoundToInt(_left.m_acc.topSpeed       * Utils.BURST_RATIO)).ToString();
		FetchControl<UILabel>(panel, "papo").text   = (chips.papo   + Mathf.RoundToInt(_left.m_acc.slopeStability * Utils.STA_RATIO)).ToString();
		FetchControl<UILabel>(panel, "zhixian").text = (chips.zhixian + Mathf.RoundToInt(_left.m_acc.linearStability * Utils.STA_RATIO)).ToString();
		FetchControl<UILabel>(panel, "zhongliang").text = (chips.zhongliang + Mathf.RoundToInt(_left.m_acc.mass      * Utils.MASS_RATIO)).ToString();
		// jiedian adds the entity's "max" property to maxPower and the chip bonus, so property is
		// expected to hold a "max" entry.
		FetchControl<UILabel>(panel, "jiedian").text = (chips.dianliang + (_left.m_acc.maxPower + _left.property["max"])).ToString();
		FetchControl<UILabel>(panel, "naimo").text = (chips.naijiu + _left.m_acc.maxEndure).ToString();
		// This overload of setKaifazhi also writes QiangHuaDetail statics and may enable a tween
		// on the qiangHua panel.
		setKaifazhi(panel, _left, false);

		UILabel[] labs = new UILabel[2];

		labs[0] = FetchControl<UILabel>(panel, "Label_left");
		labs[1] = FetchControl<UILabel>(panel, "Label_right");
		// The two summary labels are optional in this panel and are filled only when both exist.
		if (labs[0] != null && labs[1] != null) {
			String[] txt = upTextColor(chips);
			labs[0].text = txt[0];
			labs[1].text = txt[1];
		}

		UISprite itemimg = FetchControl<UISprite>(panel, "itembg/itemimg");
		itemimg.atlas = FuckUtils.GetAtlasByCarpartType(_left.m_acc.partType);
		itemimg.spriteName = AssetDB.GetCarpartUrl(_left.m_acc.imgAsset, _left.m_acc.assetType);
		FetchControl<UILabel>(panel, "leibie").text = CarPartDB.GetPartType(_left.m_acc.partType);
		FetchControl<UILabel>(panel, "cp").text = upCpColor(chips) + (_left.m_acc.spendCP + chips.cp);

		// With none set, the entity's own levelSprite is overwritten, and the new value stays on
		// the entity after this call.
		if (none) {
			_left.levelSprite = "huangtiao";
		}
		FetchControl<UISprite>(panel, "dengjibiaoqian").spriteName = _left.levelSprite;

		// Lists up to four extra properties, in dictionary enumeration order and skipping "max",
		// into rows jiashuxing1 to jiashuxing4. Each value goes into the matching "shuzhi" label,
		// truncated by the int cast, so 7.9 shows "7". For example, properties {max, a, b} fill
		// rows 1 and 2, and rows 3 and 4 are blanked.
		if (!none) {
			int index = 1;
			foreach (KeyValuePair<string, float> kv in _left.property) {
				if (kv.Key == "max") continue;

				string lab = "jiashuxing" + index;
				FetchControl<UILabel>(panel, lab).text = kv.Key;
				FetchControl<UILabel>(panel, lab + "shuzhi").text = ((int)kv.Value).ToString();
				index ++;
				// Stops after the fourth row. index is then 5, so the blanking loop below does
				// nothing.
				if (index > 4) break;
			}
			
			for (; index <= 4; index++) {
				string lab = "jiashuxing" + index;
				FetchControl<UILabel>(panel, lab).text = string.Empty;
				FetchControl<UILabel>(panel, lab + "shuzhi").text = string.Empty;
			}
		}
		else {
			// In the none case every row shows "????" with an empty value.
			for (int index = 1; index <= 4; index++) {
				string lab = "jiashuxing" + index;
				FetchControl<UILabel>(panel, lab).text = "????";
				FetchControl<UILabel>(panel, lab + "shuzhi").text = "";
			}
		}
	}

	/// <summary>
	/// Fills the halves of the detail panel chosen by flag. Bit 1 shows the left half from _left
	/// and bit 2 shows the right half from _right. For example, 3 fills both, and 2 hides the left
	/// and fills the right. A half that is hidden stores null in changeEvents.old or now. The
	/// entity for an unset bit is never read, so it may be null.
	/// </summary>
	public static void ShowDetailPanel(int flag, AccEntity _left, AccEntity _right) {
		// If the change child lacks changeEvents, the method returns before touching either half.
		changeEvents gms = GameStart.detailPanel.transform.Find("change").GetComponent<changeEvents>();

		if (gms == null) {
			Debug.LogError("detailPanel>>change>> has no component<changeEvents>");
			return;
		}

		Transform panel = null;

		if ((flag & 1) != 0) {
			panel = GameStart.detailPanel.transform.Find("left");
			NGUITools.SetActive(panel.gameObject, true);
			FetchControl<UILabel>(panel, "itemname").text = _left.m_acc.name + "-" + _left.m_acc.id;
			Chip chips = ChipDB.propertyToChip(_left.m_realacc.property);
			FetchControl<UILabel>(panel, "guowan").text = (chips.guowan + Mathf.RoundToInt(_left.m_acc.curveStability * Utils.STA_RATIO)).ToString();
			FetchControl<UILabel>(panel, "jiasu").text  = (chips.jiasu  + Mathf.RoundToInt(_left.m_acc.acceleration   * Utils.ACC_RATIO)).ToString();
			FetchControl<UILabel>(panel, "jisu").text   = (chips.jisu   + Mathf.RoundToInt(_left.m_acc.topSpeed       * Utils.BURST_RATIO)).ToString();
			FetchControl<UILabel>(panel, "papo").text   = (chips.papo   + Mathf.RoundToInt(_left.m_acc.slopeStability * Utils.STA_RATIO)).ToString();
			FetchControl<UILabel>(panel, "zhixian").text = (chips.zhixian + Mathf.RoundToInt(_left.m_acc.linearStability * Utils.STA_RATIO)).ToString();
			FetchControl<UILabel>(panel, "zhongliang").text = (chips.zhongliang + Mathf.RoundToInt(_left.m_acc.mass      * Utils.MASS_RATIO)).ToString();
			FetchControl<UILabel>(panel, "jiedian").text = (chips.dianliang + (_left.m_acc.maxPower + _left.property["max"])).ToString();
			FetchControl<UILabel>(panel, "naimo").text = (chips.naijiu + _left.m_acc.maxEndure).ToString();
			setKaifazhi(panel, _left, false);

			UISprite itemimg = FetchControl<UISprite>(panel, "itembg/itemimg");
			itemimg.atlas = FuckUtils.GetAtlasByCarpartType(_left.m_acc.partType);
			itemimg.spriteName = AssetDB.GetCarpartUrl(_left.m_acc.imgAsset, _left.m_acc.assetType);
			FetchControl<UILabel>(panel, "leibie").text = CarPartDB.GetPartType(_left.m_acc.partType);
			FetchControl<UILabel>(panel, "cp").text = upCpColor(chips) + (_left.m_acc.spendCP + chips.cp);

			FetchControl<UISprite>(panel, "dengjibiaoqian").spriteName = _left.levelSprite;

			UILabel[] labs = new UILabel[2];
			labs[0] = FetchControl<UILabel>(panel, "Label_left");
			labs[1] = FetchControl<UILabel>(panel, "Label_right");

			String[] txt = upTextColor(chips);
			labs[0].text = txt[0];
			labs[1].text = txt[1];
			int index = 1;
			foreach (KeyValuePair<string, float> kv in _left.property) {
				if (kv.Key == "max") continue;
				string lab = "jiashuxing" + index;
				FetchControl<UILabel>(panel, lab).text = kv.Key;
				FetchControl<UILabel>(panel, lab + "shuzhi").text = ((int)kv.Value).ToString();
				index ++;
				if (index > 4) break;
			}
			
			for (; index <= 4; index++) {
				string lab = "jiashuxing" + index;
				FetchControl<UILabel>(panel, lab).text = string.Empty;
				FetchControl<UILabel>(panel, lab + "shuzhi").text = string.Empty;
			}

			// Records the shown entity on the changeEvents component so it matches the visible
			// left half.
			gms.old = _left;
		} else {
			NGUITools.SetActive(GameStart.detailPanel.transform.Find("left").gameObject, false);
			gms.old = null;
		}

		if ((flag & 2) != 0) {
			panel = GameStart.detailPanel.transform.Find("right");
			NGUITools.SetActive(panel.gameObject, true);
			FetchControl<UILabel>(panel, "itemname").text = _right.m_acc.name + "-" + _right.m_acc.id;
			Chip chips = ChipDB.propertyToChip(_right.m_realacc.property);
			FetchControl<UILabel>(panel, "guowan").text = (chips.guowan + Mathf.RoundToInt(_right.m_acc.curveStability * Utils.STA_RATIO)).ToString();
			FetchControl<UILabel>(panel, "jiasu").text = (chips.jiasu + Mathf.RoundToInt(_right.m_acc.acceleration * Utils.ACC_RATIO)).ToString();
			FetchControl<UILabel>(panel, "jisu").text = (chips.jisu + Mathf.RoundToInt(_right.m_acc.topSpeed * Utils.BURST_RATIO)).ToString();
			FetchControl<UILabel>(panel, "papo").text = (chips.papo + Mathf.RoundToInt(_right.m_acc.slopeStability * Utils.STA_RATIO)).ToString();
			FetchControl<UILabel>(panel, "zhixian").text = (chips.zhixian + Mathf.RoundToInt(_right.m_acc.linearStability * Utils.STA_RATIO)).ToString();
			FetchControl<UILabel>(panel, "zhongliang").text = (chips.zhongliang + Mathf.RoundToInt(_right.m_acc.mass * Utils.MASS_RATIO)).ToString();
			FetchControl<UILabel>(panel, "jiedian").text = (chips.dianliang + (_right.m_acc.maxPower + _right.property["max"])).ToString();
			FetchControl<UILabel>(panel, "naimo").text = (chips.naijiu + _right.m_acc.maxEndure).ToString();
			setKaifazhi(panel, _right, false);
			UILabel[] labs = new UILabel[2];
			labs[0] = FetchControl<UILabel>(panel, "Label_left");
			labs[1] = FetchControl<UILabel>(panel, "Label_right");
			String[] txt = upTextColor(chips);
			labs[0].text = txt[0];
			labs[1].text = txt[1];
			UISprite itemimg = FetchControl<UISprite>(panel, "itembg/itemimg");
			itemimg.atlas = FuckUtils.GetAtlasByCarpartType(_right.m_acc.partType);
			itemimg.spriteName = AssetDB.GetCarpartUrl(_right.m_acc.imgAsset, _right.m_acc.assetType);
			UnityEngine.Debug.Log("url:" + AssetDB.GetCarpartUrl(_right.m_acc.imgAsset, _right.m_acc.assetType));
			FetchControl<UILabel>(panel, "leibie").text = CarPartDB.GetPartType(_right.m_acc.partType);
			FetchControl<UILabel>(panel, "cp").text = upCpColor(chips) + (_right.m_acc.spendCP + chips.cp);

			// The diuqi button is hidden while taskid is 1 and shown otherwise. Either way it is
			// handed _right as its now entity.
			GameObject diuqiButton = GameStart.detailPanel.transform.Find("diuqi").gameObject;
			if (Singleton<GameUser>.Instance.taskid == 1)
			{
				diuqiButton.SetActive(false);
			}
			else
			{
				diuqiButton.SetActive(true);
			}
			diuqiButton.GetComponent<diuqiEvents>().now = _right;

			FetchControl<UISprite>(panel, "dengjibiaoqian").spriteName = _right.levelSprite;
			int index = 1;
			foreach (KeyValuePair<string, float> kv in _right.property) {
				if (kv.Key == "max") continue;

				string lab = "jiashuxing" + index;
				FetchControl<UILabel>(panel, lab).text = kv.Key;
				FetchControl<UILabel>(panel, lab + "shuzhi").text = ((int)kv.Value).ToString();
				index ++;
				if (index > 4) break;
			}
			
			for (; index <= 4; index++) {
				string lab = "jiashuxing" + index;
				FetchControl<UILabel>(panel, lab).text = string.Empty;
				FetchControl<UILabel>(panel, lab + "shuzhi").text = string.Empty;
			}

			gms.now = _right;
		} else {
			gms.now = null;
			NGUITools.SetActive(GameStart.detailPanel.transform.Find("right").gameObject, false);
			// Without a right half, diuqi is hidden as well.
			GameStart.detailPanel.transform.Find("diuqi").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Opens the detail panel for one entity. If its m_aid is a key of the displayed vehicle's
	/// parts, only the left half is filled, and HEAD, TAIL or BULL_BARS also get the change button
	/// labelled with server code 3. Otherwise the change button gets code 2. The first installed
	/// part with the same partType goes on the left and the chosen entity on the right. Without
	/// such a part, only the right half is shown.
	/// </summary>
	public static void ShowDetail(AccEntity _entity, bool showChange = true, bool showDiuqi = true)
	{
		GameStart.TransmitDlg(GameStart.detailPanel);
		// The change button starts hidden and is turned on only by the branches below.
		GameStart.detailPanel.transform.Find("change").gameObject.SetActive(false);
		Dictionary<int, CarPart> d = Singleton<GameUser>.Instance.DisplayVehicle.m_parts;

		if (d.ContainsKey(_entity.m_aid))
		{
			ShowDetailPanel(1, _entity, null);

			if (_entity.m_acc.partType == (int)CarPartType.HEAD || _entity.m_acc.partType == (int)CarPartType.TAIL || _entity.m_acc.partType == (int)CarPartType.BULL_BARS)
			{
				UIButton newButton = FetchControl<UIButton>(GameStart.detailPanel.transform, "change");
				newButton.gameObject.SetActive(true);
				newButton.transform.Find("Label").GetComponent<UILabel>().text = ServerCodeDB.GetCodeInfo(3);
			}
		}
		else
		{
			UIButton newButton = FetchControl<UIButton>(GameStart.detailPanel.transform, "change");
			newButton.gameObject.SetActive(true);
			newButton.transform.Find("Label").GetComponent<UILabel>().text = ServerCodeDB.GetCodeInfo(2);

			foreach (KeyValuePair<int, CarPart> kv in d)
			{
				if (kv.Value.partType == _entity.m_acc.partType)
				{
					gnet.Acc a = Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_vehicle.accs[kv.Key];
					// A slot whose acc entry is null is skipped and the search continues.
					if (a == null)
						continue;

					AccEntity entity = new AccEntity(kv.Key, kv.Value, a, false);
					AccEntity.RetriveProperty(a, out entity.levelSprite, entity.property);
					if (Singleton<GameUser>.Instance.DisplayVehicle.m_chips.ContainsKey(kv.Key))
						entity.chipList = Singleton<GameUser>.Instance.DisplayVehicle.m_chips[kv.Key];
					ShowDetailPanel(3, entity, _entity);
					// Must follow ShowDetailPanel, because it compares the label text that call
					// just wrote.
					DataComparison();
					SetBriefAttribute(entity,_entity);
					// Only the first installed part of the same type is used.
					return;
				}
			}
			ShowDetailPanel(2, null, _entity);
			SetBriefAttribute(null,_entity);
		}
	}

	/// <summary>
	/// Passes the pair to the BriefAttribute in the zuche panel when that control exists. current
	/// is null when nothing of the same type is installed.
	/// </summary>
	public static void SetBriefAttribute(AccEntity current, AccEntity choose)
	{
		BriefAttribute attribute = FetchControl<BriefAttribute>(GameStart.zuchePanel.transform, "left/jianyaoshuxing");
		if (attribute != null)
		{
			attribute.SetChosenData(current,choose);
		}
	}

	/// <summary>
	/// Colours each right-half stat green when it is higher than the left and red when lower, by
	/// parsing both label texts back to ints. It then matches extra property rows by name and
	/// colours the right-half values the same way.
	/// </summary>
	public static void DataComparison()
	{
		Transform leftPanel = GameStart.detailPanel.transform.Find("left");
		Transform rightPanel = GameStart.detailPanel.transform.Find("right");

		if (leftPanel != null && rightPanel != null && leftPanel.gameObject.activeSelf && leftPanel.gameObject.activeSelf)
		{
			string left_GW = FetchControl<UILabel>(leftPanel, "guowan").text;
			string left_JS = FetchControl<UILabel>(leftPanel, "jiasu").text;
			string left_jiS = FetchControl<UILabel>(leftPanel, "jisu").text;
			string left_PP = FetchControl<UILabel>(leftPanel, "papo").text;
			string left_ZX = FetchControl<UILabel>(leftPanel, "zhixian").text;
			string left_ZL = FetchControl<UILabel>(leftPanel, "zhongliang").text;
			string left_JD = FetchControl<UILabel>(leftPanel, "jiedian").text;
			string left_NM = FetchControl<UILabel>(leftPanel, "naimo").text;
			
			string right_GW = FetchControl<UILabel>(rightPanel, "guowan").text;
			string right_JS = FetchControl<UILabel>(rightPanel, "jiasu").text;
			string right_jiS = FetchControl<UILabel>(rightPanel, "jisu").text;
			string right_PP = FetchControl<UILabel>(rightPanel, "papo").text;
			string right_ZX = FetchControl<UILabel>(rightPanel, "zhixian").text;
			string right_ZL = FetchControl<UILabel>(rightPanel, "zhongliang").text;
			string right_JD = FetchControl<UILabel>(rightPanel, "jiedian").text;
			string right_NM = FetchControl<UILabel>(rightPanel, "naimo").text;
			
			// A label that already holds colour markup fails to parse and is left unchanged, so a
			// second call does not double the tags.
			FetchControl<UILabel>(rightPanel, "guowan").text = getColoredText(left_GW, right_GW);
			FetchControl<UILabel>(rightPanel, "jiasu").text = getColoredText(left_JS, right_JS);
			FetchControl<UILabel>(rightPanel, "jisu").text = getColoredText(left_jiS, right_jiS);
			FetchControl<UILabel>(rightPanel, "papo").text = getColoredText(left_PP, right_PP);
			FetchControl<UILabel>(rightPanel, "zhixian").text = getColoredText(left_ZX, right_ZX);
			FetchControl<UILabel>(rightPanel, "zhongliang").text = getColoredText(left_ZL, right_ZL);
			FetchControl<UILabel>(rightPanel, "jiedian").text = getColoredText(left_JD, right_JD);
			FetchControl<UILabel>(rightPanel, "naimo").text = getColoredText(left_NM, right_NM);
			
			// Pairs left row i only with right rows 1 to i. For example, i = 3 checks right rows
			// 1, 2 and 3.
			for (int i=1;i<=4;i++)
			{
				for (int j=1;j<=i;j++)
				{
					string leftTextType = FetchControl<UILabel>(leftPanel,"jiashuxing"+i).text;
					string rightTextType = FetchControl<UILabel>(rightPanel,"jiashuxing"+j).text;			
					if(!string.IsNullOrEmpty(leftTextType) && !string.IsNullOrEmpty(rightTextType) && leftTextType.Equals(rightTextType))
					{
						string leftTextValue = FetchControl<UILabel>(leftPanel,"jiashuxing"+i+"shuzhi").text;
						string rightTextValue = FetchControl<UILabel>(rightPanel,"jiashuxing"+j+"shuzhi").text;		
						FetchControl<UILabel>(rightPanel, "jiashuxing"+j+"shuzhi").text = getColoredText(leftTextValue, rightTextValue);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Returns right wrapped in greenTag when it parses larger than left and in redTag when
	/// smaller. It is returned bare when the two are equal or either fails to parse. For example,
	/// left "12" and right "15" give greenTag + "15" + end.
	/// </summary>
	private static string getColoredText(string left, string right)
	{
		int leftValue = 0;
		int rightValue = 0;
		if (int.TryParse(left, out leftValue) && int.TryParse(right, out rightValue))
		{
			if (leftValue < rightValue)
			{
				return greenTag + right + end;
			}
			else if (leftValue > rightValue)
			{
				return redTag + right + end;
			}
			
			return right;
		}
		return right;
	}

	/// <summary>
	/// Builds two four-line texts from notes 10 to 13 and 14 to 17. Each line whose matching chip
	/// stat is nonzero is then wrapped in a colour tag. Replace works on text, so if one note's
	/// text also appears inside another line of the same column, that occurrence is wrapped too.
	/// </summary>
	public static String[] upTextColor(Chip chip) {
		String temp1 = NoteDB.GetNote(10).text;
		String temp2 = NoteDB.GetNote(11).text;
		String temp3 = NoteDB.GetNote(12).text;
		String temp4 = NoteDB.GetNote(13).text;
		String temp5 = NoteDB.GetNote(14).text;
		String temp6 = NoteDB.GetNote(15).text;
		String temp7 = NoteDB.GetNote(16).text;
		String temp8 = NoteDB.GetNote(17).text;
	
		String[] ret = {temp1 + "\n" + temp2 + "\n" + temp3 + "\n" + temp4, temp5 + "\n" + temp6 + "\n" + temp7 + "\n" + temp8};
		String BEGIN = "[24d6ff]", END = "[-]";
		
		// The left column maps jisu, jiasu, naijiu and dianliang to lines one to four, and the
		// right column maps zhixian, guowan, papo and zhongliang.
		if (chip.jisu != 0) {
			ret[0] = ret[0].Replace(temp1, BEGIN + temp1 + END);
		}
		if (chip.jiasu != 0) {
			ret[0] = ret[0].Replace(temp2, BEGIN + temp2 + END);
		}
		if (chip.naijiu != 0) {
			ret[0] = ret[0].Replace(temp3, BEGIN + temp3 + END);
		}
		if (chip.dianliang != 0) {
			ret[0] = ret[0].Replace(temp4, BEGIN + temp4 + END);
		}

		if (chip.zhixian != 0) {
			ret[1] = ret[1].Replace(temp5, BEGIN + temp5 + END);
		}
		if (chip.guowan != 0) {
			ret[1] = ret[1].Replace(temp6, BEGIN + temp6 + END);
		}
		if (chip.papo != 0) {
			ret[1] = ret[1].Replace(temp7, BEGIN + temp7 + END);
		}
		if (chip.zhongliang != 0) {
			ret[1] = ret[1].Replace(temp8, BEGIN + temp8 + END);
		}

		return ret;
	}

	/// <summary>
	/// Returns the "CP:" prefix, tagged when the chip adds any cp. Callers append the total after
	/// it.
	/// </summary>
	public static String upCpColor(Chip chip) {
		String BEGIN = "[24d6ff]", END = "[-]";
		String ret = "CP:";
		if (chip.cp != 0) {
			return BEGIN + ret + END;	
		}
		return ret;
	}

	/// <summary>
	/// Shows current/max on the kaifazhi label when getLevel of the entity's m_realacc is nonzero,
	/// and hides the label otherwise. It also stores both numbers in QiangHuaDetail statics. When
	/// current is below max, it enables the querengaizao tween on the qiangHua panel, even when
	/// called from the detail view.
	/// </summary>
	public static void setKaifazhi(Transform panel, AccEntity _left, bool showMax = false) {
		int lv = AccEntity.getLevel(_left.m_realacc);
		UILabel scaraLabel = FetchControl<UILabel>(panel,"kaifazhi");
		if(lv != 0)
		{
			NGUITools.SetActive (scaraLabel.gameObject, true);
			float currentLv = 0;
			if(Singleton<GameUser>.Instance.DisplayVehicle.m_vehicle.accs.ContainsKey(_left.m_aid)){
				// Reads property 20 from the displayed vehicle's acc. If the same m_aid is also in
				// m_vehicles.accs, that lookup overwrites the value.
				Singleton<GameUser>.Instance.DisplayVehicle.m_vehicle.accs[_left.m_aid].property.TryGetValue(20, out currentLv);
			}
			if(Singleton<GameUser>.Instance.m_vehicles.accs.ContainsKey(_left.m_aid)){ 
				Singleton<GameUser>.Instance.m_vehicles.accs[_left.m_aid].property.TryGetValue(20, out currentLv);
			}
			// The float current value is written as is, so 3 over level 10 shows "3/10".
			scaraLabel.text = currentLv  + "/" + lv;

			QiangHuaDetail.currentKaifa = currentLv;
			QiangHuaDetail.currentMaxKaifa = lv;

			Debug.Log("!!!!!!! kaifazhi  = " + currentLv + "/" + lv );

			if(QiangHuaDetail.currentKaifa < QiangHuaDetail.currentMaxKaifa)
			{
				UIPlayTween playTween = GameStart.qiangHua.transform.Find("querengaizao").GetComponent<UIPlayTween>();
				playTween.enabled = true;
			}
		}
		else
		{
			NGUITools.SetActive (scaraLabel.gameObject , false);
		}
	}
	
	/// <summary>
	/// Overload for a raw acc. When both lock values differ from -1, they are shown directly and
	/// the label is hidden if lockLevel is 0. If either lock value is -1, it shows property 20 of
	/// acc over getLevel(acc). This overload does not touch QiangHuaDetail or the tween.
	/// </summary>
	public static void setKaifazhi(Transform panel, gnet.Acc acc, int lockKaifazhi = -1, int lockLevel = -1) {
		if (lockKaifazhi != -1 && lockLevel != -1) {
			UILabel scaraLabel = FetchControl<UILabel>(panel,"kaifazhi");
			if(lockLevel != 0)
			{
				NGUITools.SetActive (scaraLabel.gameObject, true);
				scaraLabel.text = lockKaifazhi  + "/" + lockLevel;
			}
			else
			{
				NGUITools.SetActive (scaraLabel.gameObject , false);
			}
		}
		else
		{
			float kaifazhi = 0;		
			// With no key 20 the value stays 0, so the label reads "0/" followed by the level.
			acc.property.TryGetValue(20, out kaifazhi);
			int lv = AccEntity.getLevel(acc);
			UILabel scaraLabel = FetchControl<UILabel>(panel,"kaifazhi");
			if(lv != 0)
			{
				NGUITools.SetActive (scaraLabel.gameObject, true);
				// The int cast truncates, so 3.7 over level 10 shows "3/10".
				scaraLabel.text = ((int)kaifazhi)  + "/" + lv;
			}
			else
			{
				NGUITools.SetActive (scaraLabel.gameObject , false);
			}
		}
	}
}
