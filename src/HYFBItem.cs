/*
 * Shows one friend row in a social list. SetData or UpdateItemInfo stores a gnet.FriendInfo and
 * refreshes the rank label, name, gift button and tips flag. GiveGift sends a give request and
 * records the friend in static fields, which CheckSongxinState compares to hide the gift button on
 * the matching row. The static songxin_state decides whether gift buttons may appear at all.
 */
using System;
using UnityEngine;

public class HYFBItem : MonoBehaviour
{
	public int index;
	public SheJiaoPanel panel;


	public static int cur_give_friendid;
	public static gnet.FriendInfo cur_give_friend_data;

	public static bool songxin_state;
	private Transform flag;
	private UILabel no;
	private UILabel userName;
	private Transform gift;
	private Transform gameIcon;
	private UITexture fbIcon;
	private gnet.FriendInfo data;

	private void Init()
	{
		this.flag = base.transform.Find("tips");
		this.no = base.transform.Find("no").GetComponent<UILabel>();
		this.userName = base.transform.Find("name").GetComponent<UILabel>();
		this.gift = base.transform.Find("songxin");
		this.gameIcon = base.transform.Find("");
		this.fbIcon = base.transform.Find("").GetComponent<UITexture>();
		// Index is zero-based, so row 0 displays "1".
		this.no.text = (this.index + 1).ToString();
		this.userName.text = this.data.nickname;
		Debug.Log("nick_name:" + this.userName.text + ":" + this.index);
		DateTime dateTime = new DateTime(1970, 1, 1);
		// lastsendday is read as Unix seconds and shown in local time; for example, 86400 becomes
		// 2 January 1970 UTC.
		dateTime = dateTime.AddSeconds((double)this.data.lastsendday).ToLocalTime();
		Debug.Log("lastsendday:" + dateTime.Day);
		// The full calendar date is compared, so only a last send made today
		// hides the button.
		if (!HYFBItem.songxin_state || DateTime.Now.Date == dateTime.Date)
		{
			this.gift.gameObject.SetActive(false);
		}
		else
		{
			this.gift.gameObject.SetActive(true);
		}
		// Any receivetime above zero turns on the "tips" marker.
		if (this.data.receivetime > 0)
		{
			this.flag.gameObject.SetActive(true);
		}
		else
		{
			this.flag.gameObject.SetActive(false);
		}
	}

	private void LoadPicCallBack(Texture texture)
	{
		Debug.Log("user icon");
		if (texture != null)
		{
		}
	}

	public void SetData(gnet.FriendInfo _data)
	{
		this.data = _data;
		this.Init();
		// The row at index 0 selects itself, so the right panel starts out showing the first
		// friend.
		if (this.index == 0)
		{
			this.OnClick();
		}
	}

	public void UpdateItemInfo(gnet.FriendInfo _data)
	{
		this.data = _data;
		this.Init();
	}

	private void OnClick()
	{
		SheJiaoPanel.curHYFBItem = this;
		GameStart.shejiaoPanel.SendMessage("RightPanelTop", this.data);
	}

	public void CheckSongxinState()
	{
		if (this.data.frienduid != HYFBItem.cur_give_friendid)
		{
			return;
		}
		this.SetIsEnabled(false);
	}

	public void SetIsEnabled(bool state)
	{
		this.gift.gameObject.SetActive(state);
	}

	public void GiveGift()
	{
		gnet.RequestGiveGift requestGiveGift = new gnet.RequestGiveGift();
		requestGiveGift.frienduid = this.data.frienduid;
		MainStart.manager.SendProtocol(requestGiveGift);
		// Recorded after the send so that CheckSongxinState can match this friend's uid.
		HYFBItem.cur_give_friendid = this.data.frienduid;
		HYFBItem.cur_give_friend_data = this.data;
		Debug.Log("give friend...");
	}
}
