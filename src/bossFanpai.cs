/*
 * Runs the reward-box screen that follows a boss match. setBossFanpaiUI hides each of the five
 * boxes' price and reward labels and collects the boxes. Box clicks set currId and openTimes and
 * send open requests, and playById then shows the server's award on the chosen box. Part atlases
 * are loaded from Resources on enable and picked by part type. After each award the remaining
 * boxes show the next price, 50 gems times the opens so far, until three opens are used.
 */
using UnityEngine;
using System.Collections.Generic;

public class bossFanpai : MonoBehaviour
{
	public UIAtlas NGUIatlas;	//新卷-大图
	public UIAtlas atalas_chilun;//125齿轮
	public UIAtlas atalas_daolun;//(导轮)
	public UIAtlas atalas_luntai;//(轮胎)
	public UIAtlas atalas_dianchi;//(电池)
	public UIAtlas atalas_mada;//发动机(马达)
	public UIAtlas atalas_hujia;//保险杠
	public UIAtlas atalas_zhouchen;//(轴)
	public UIAtlas atalas_xinpian;//(芯片)
	public UIAtlas atalas_caricon;//完整车图标
	
	public int openTimes = 0;	//已抽次数(把三个盒子类比为一个摇奖机，点击一次抽奖，最多三次，每次记得把对应的盒子从集合中移除，否则对应盒子的Message消息还是会被触碰到)
	public int currId;
	public List<UIButton> boxes = new List<UIButton>(); //上面包括盒子,优惠券
	public static Transform t;

	// Use this for initialization
	void Start ()
	{
		t = this.transform;
	}
	
	void OnEnable ()
	{
		GameObject goBack;
		// Each part atlas is loaded from its prefab in Resources by name. The local reference is
		// cleared before UnloadUnusedAssets, while the fields keep the atlases referenced.
		// NGUIatlas and atalas_caricon keep their inspector values.
		goBack = Resources.Load ("GEAR") as GameObject;
		atalas_chilun = goBack.GetComponent<UIAtlas> ();
		goBack = Resources.Load ("BATTERY") as GameObject;
		atalas_dianchi = goBack.GetComponent<UIAtlas> ();
		goBack = Resources.Load ("GW") as GameObject;
		atalas_daolun = goBack.GetComponent<UIAtlas> ();
		goBack = Resources.Load ("WHEEL") as GameObject;
		atalas_luntai = goBack.GetComponent<UIAtlas> ();
		goBack = Resources.Load ("MOTOR") as GameObject;
		atalas_mada = goBack.GetComponent<UIAtlas> ();
		goBack = Resources.Load ("LTFWHJ") as GameObject;
		atalas_hujia = goBack.GetComponent<UIAtlas> ();
		goBack = Resources.Load ("SHAFT") as GameObject;
		atalas_zhouchen = goBack.GetComponent<UIAtlas> ();
		goBack = Resources.Load ("xinpian") as GameObject;
		atalas_xinpian = goBack.GetComponent<UIAtlas> ();
		goBack = null;
		Resources.UnloadUnusedAssets ();
	}

	// Update is called once per frame
	void Update ()
	{
		// After three opens, the box tweens are disabled every frame so the remaining boxes no
		// longer animate.
		if (openTimes >= 3) {
			for (int i=1; i<=5; i++) {
				UIPlayTween ptHideDown = FuckUtils.FetchControl<UIPlayTween> (this.transform, "baoxian" + i);
				if (null != ptHideDown) {
					ptHideDown.enabled = false;
				}
			}
		}
		
		

		// Refreshed every frame, so gem deductions made by the box clicks show at once.
		FuckUtils.FetchControl<UILabel> (this.transform, "gem").gameObject.SetActive (true);
		FuckUtils.FetchControl<UILabel>(this.transform, "gem").text = Singleton<GameUser>.Instance.Gem.ToString();	//把剩余的钻石显示到Boss界面上
	}

	public void setBossFanpaiUI(gnet.ReturnChallengeBossResult rcbr)	//隐藏价格与奖励标签，并且将盒子加入集合中
	{
		// Expects the boxes to be named baoxian1 to baoxian5. boxes is appended to without being
		// cleared first.
		for (int i=1; i<=5; i++) {
			FuckUtils.FetchControl<UILabel> (this.transform, "baoxian" + i + "/jiage").gameObject.SetActive (false);
			FuckUtils.FetchControl<UISprite> (this.transform, "baoxian" + i + "/jiangli/lvsebiaoqian").gameObject.SetActive (false);
			FuckUtils.FetchControl<UILabel> (this.transform, "baoxian" + i + "/jiangli/suipian").gameObject.SetActive (false);
			FuckUtils.FetchControl<UILabel> (this.transform, "baoxian" + i + "/jiangli/num").gameObject.SetActive (false);
			
			UIButton ub = FuckUtils.FetchControl<UIButton> (this.transform, "baoxian" + i);
			boxes.Add (ub);
		}
	}

	public void playById(gnet.ReturnOpenAward roa)
	{
		// A currId of 0 means no box was picked, and the award is ignored.
		if (currId != 0) {
			//播放动画
			UIPlayTween pt_box = FuckUtils.FetchControl<UIPlayTween>(this.transform, "baoxian"+currId);
			if(null != pt_box)
			{
				pt_box.Play(true);
			}
			if(Utils.GetFx())
			{
				UIPlaySound sound = this.gameObject.GetComponent<UIPlaySound>();
				if(sound != null)
				{
					sound.Play();
				}
			}
			UISprite usTemp = FuckUtils.FetchControl<UISprite> (this.transform, "baoxian" + currId + "/jiangli/item");
			// The award type sets the item slot's atlas and sprite, plus a number or piece-name
			// label where the type has one; vehicle awards leave the slot as it was.
			switch ((gnet.AwardType)roa.award) {
			case gnet.AwardType.Award_Money:
				usTemp.atlas = NGUIatlas;
				usTemp.spriteName = ServerCodeDB.GetCodeInfo (0);
				FuckUtils.FetchControl<UILabel> (usTemp.transform.parent, "num").gameObject.SetActive (true);
				FuckUtils.FetchControl<UILabel> (usTemp.transform.parent, "num").text = roa.value + "";
				break;
			case gnet.AwardType.Award_Gem:
				usTemp.atlas = NGUIatlas;
				usTemp.spriteName = ServerCodeDB.GetCodeInfo (1);
				FuckUtils.FetchControl<UILabel> (usTemp.transform.parent, "num").gameObject.SetActive (true);
				FuckUtils.FetchControl<UILabel> (usTemp.transform.parent, "num").text = roa.value + "";
				break;
			case gnet.AwardType.Award_Ap_Chip_Egg:	//芯片直接显示
				Chip cpTempC = ChipDB.GetChip (roa.value);
				usTemp.atlas = GetAtlasByCarpartType (12);	//新芯片图集的编号
				usTemp.spriteName = cpTempC.image;
				break;
			case gnet.AwardType.Award_Vehicle:	//已用代码屏蔽
				break;
			case gnet.AwardType.Award_Normal_Egg:
			case gnet.AwardType.Award_Advance_Egg:
			case gnet.AwardType.Award_Rare_Egg:
				string equality = string.Empty;
				Dictionary<string,float> carparts = new Dictionary<string, float> ();
				// equality receives the sprite name used for the quality tag.
				AccEntity.RetriveProperty (roa.acc, out equality, carparts);
				FuckUtils.FetchControl<UISprite> (this.transform, "baoxian" + currId + "/jiangli/lvsebiaoqian").spriteName = equality;
				FuckUtils.FetchControl<UISprite> (this.transform, "baoxian" + currId + "/jiangli/lvsebiaoqian").gameObject.SetActive (true);

				CarPart cp = CarPartDB.GetPart (roa.acc.id);
				usTemp.atlas = GetAtlasByCarpartType (cp.partType);
				string url = AssetDB.GetCarpartUrl (cp.imgAsset, cp.assetType);
				usTemp.spriteName = url;
				break;
			case gnet.AwardType.Award_Design_Egg:	//目前盒子的碎片与girl的碎片为同一个格式
				// A design piece is followed through its blueprint piece, blueprint and store
				// vehicle to reach the car icon, and the piece name fills the suipian label.
				Pieces pcTemp = PiecesDB.GetPieces (roa.value);
				BlueprintPieces bpTemp = BlueprintPiecesDB.getBPByPiecesId (roa.value);
				Blueprint bTemp = BlueprintDB.GetBlueprint (bpTemp.BlueprintId);
				StoreVehicle sv = StoreVehicleDB.GetVehicle (bTemp.itemId);
				usTemp.atlas = atalas_caricon;
				usTemp.spriteName = sv.imgasset;
				FuckUtils.FetchControl<UILabel> (usTemp.transform.parent, "suipian").gameObject.SetActive (true);
				FuckUtils.FetchControl<UILabel> (usTemp.transform.parent, "suipian").text = pcTemp.name;
				break;
			}


			// Runs after every award, so the boxes still in the list show the next price.
			showPrice ();
		}
	}

	private void showPrice ()
	{
		// openTimes already counts the box just opened. Example: after one open the remaining
		// boxes show 50, after two they show 100, and at three the price labels hide.
		foreach (UIButton tempBT in boxes) {
			if (openTimes < 3) {
				FuckUtils.FetchControl<UILabel> (tempBT.transform, "jiage").gameObject.SetActive (true);
				FuckUtils.FetchControl<UILabel> (tempBT.transform, "jiage").text = (50 * openTimes).ToString ();
			} else {
				FuckUtils.FetchControl<UILabel> (tempBT.transform, "jiage").gameObject.SetActive (false);
			}
		}
	}


	public void autoPlay ()
	{
	}

	/// <summary>
	/// Maps a CarPartType number to its loaded atlas. Head, tail and bull bars share one atlas, and
	/// any unmatched type falls back to the battery atlas.
	/// </summary>
	public UIAtlas GetAtlasByCarpartType (int _type)
	{
		CarPartType ctype = (CarPartType)_type;
		switch (ctype) {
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
