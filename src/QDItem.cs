/*
 * Draws one cell of the sign-in calendar. SetData looks up the child widgets once, then shows the
 * award chosen by data.flag (gold, gems, a car part or a chip). It also shows the cell's state
 * from the flag argument: checkmark, colour, mark, make-up badge and whether the cell can be
 * clicked. A click asks the player to confirm a gem cost when the panel's signinflag is 1, then
 * sends the sign-in request and records this cell's award in QianDaoPanel.cur_award.
 */
using UnityEngine;
using gnet;

public class QDItem : MonoBehaviour {
	
	private Transform checkmark;
	private Transform item;
	private Transform vip;
	private UILabel vipLabel;
	private Transform buqian;
	private UILabel buqianCount;
	private Transform gem;
	private Transform gold;
	private UISprite icon;
	private Transform bq;
	private UILabel gemgoldCount;
	private Transform mark;
	
	private gnet.SignInAwards data;
	
	private bool set = false;

	// Use this for initialization
	void Init(){
		
		// The guard makes the Find calls run only once per cell, and each named child must exist
		// or later lines get null.
		if(set)
			return;
		
		set = true;
		
		checkmark = this.transform.Find("Checkmark");
		item = this.transform.Find("item");
		vip = item.Find("VIP");
		// The VIP text label is the first child of the VIP node.
		vipLabel = vip.GetChild(0).GetComponent<UILabel>();
		buqian = item.Find("buqian");
		buqianCount = buqian.Find("buqianshuliang").GetComponent<UILabel>();
		gem = item.Find("gem");
		gold = item.Find("gold");
		icon = item.Find("itemicon").GetComponent<UISprite>();
		bq = item.Find("lvsebiaoqian");
		gemgoldCount = item.Find("itemshuliang").GetComponent<UILabel>();
		mark = item.Find("mark");
	}
	
	public void SetData(gnet.SignInAwards data, int flag){
		this.data = data;

		Init();

		// For vip_level 3 and multiple 2, the label reads "[ffc600]V3[-] 2倍", where the bracketed
		// parts are NGUI colour markup.
		if(data.vip_level != 0){
			this.vip.gameObject.SetActive( true );
			vipLabel.text = "[ffc600]V" + data.vip_level + "[-] " + data.multiple + "倍";
		}
		else{
			this.vip.gameObject.SetActive( false );
		}
		
		// Flag 1 shows gold and 7 shows gems, with the count taken from data.id (id 500 gives
		// "X500"). Flag 9 and unlisted flags change no award widgets, so what an earlier SetData
		// call showed stays.
		if(data.flag == 1 || data.flag == 7){
			gemgoldCount.gameObject.SetActive(true);
			icon.gameObject.SetActive(false);

			if(data.flag == 1){
				gold.gameObject.SetActive(true);
				gem.gameObject.SetActive(false);	
			}
			else{
				gold.gameObject.SetActive(false);
				gem.gameObject.SetActive(true);
			}
			
			gemgoldCount.text = "X"+data.id;
			bq.GetComponent<UISprite>().spriteName = string.Empty;
        }else if(data.flag == 2){
            // A car part: the badge sprite comes from item_level, and the icon's atlas and sprite
            // come from the part looked up by data.id.
            gold.gameObject.SetActive(false);
			gem.gameObject.SetActive(false);
			gemgoldCount.gameObject.SetActive(false);
			icon.gameObject.SetActive(true);
            bq.GetComponent<UISprite>().spriteName = ChipDB.GetSprintName(data.item_level);
			
			CarPart partInfo = CarPartDB.GetModelAssetInfo(data.id);
	        icon.atlas = FuckUtils.GetAtlasByCarpartType(partInfo.partType);

			icon.spriteName = AssetDB.GetCarpartUrl(partInfo.imgAsset, partInfo.assetType);



		}else if(data.flag == 8){
			// A chip: no badge, and the icon comes from the chip looked up by data.id.
			gold.gameObject.SetActive(false);
			gem.gameObject.SetActive(false);
			gemgoldCount.gameObject.SetActive(false);
			icon.gameObject.SetActive(true);
			bq.GetComponent<UISprite>().spriteName = string.Empty;
			
			Chip chipInfo = ChipDB.GetChip(data.id);
	        icon.atlas = FuckUtils.GetAtlasByCarpartType(12);
			
			icon.spriteName = chipInfo.image;
			
		}else if(data.flag == 9){
			
		}
		
		// Flag 0 is a checked cell drawn dark, and every other flag gives the light colour.
		if( flag == 0){
			checkmark.gameObject.SetActive(true);
			item.GetComponent<UISprite>().color = new Color32(48, 95, 91, 255);
		}
		else{
			checkmark.gameObject.SetActive(false);
			item.GetComponent<UISprite>().color = new Color32(127, 253, 247, 255);
		}
		
		// Flags 0, 1 and 2 show the mark, and only 2 shows the make-up badge.
		if(flag == 0 || flag == 1 || flag == 2){
			mark.gameObject.SetActive(true);
		}
		else{
			mark.gameObject.SetActive(false);
		}

		if(flag == 2){
			buqian.gameObject.SetActive(true);
		}
		else{
			buqian.gameObject.SetActive(false);
		}
		
		// The collider is on only for flags 1 and 2, so only those cells receive clicks.
		if(flag == 1 || flag == 2){
			gameObject.GetComponent<Collider>().enabled = true;
		}
		else{
			gameObject.GetComponent<Collider>().enabled = false;
		}
		
	}
	
	private void OnClick(){
		// The cost is 10 plus 5 for each make-up: 2 make-ups give 20 gems in message 114, and the
		// request is sent only from the confirm callback.
		if(QianDaoPanel.data.signinflag == 1){
			int orignalGem = 10;
			int buqiangem = QianDaoPanel.buqianCount * 5;
			int curGem = orignalGem + buqiangem;
			Debug.Log ("buqianCount:"+QianDaoPanel.buqianCount);
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(114, curGem), ()=>{
				SendCmd();
			});
		}else{
			SendCmd();
		}
	}
	
	private void SendCmd(){
		RequestSignIn r = new RequestSignIn();
		MainStart.manager.SendProtocol(r);
		// The award is recorded after the request goes out, for the panel to use once a reply
		// arrives.
		QianDaoPanel.cur_award = data;
	}
}
