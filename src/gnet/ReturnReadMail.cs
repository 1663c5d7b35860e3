/*
 * Handles the server's answer to reading a mail. On code 50000 it removes the mail from the
 * mailbox grid. Depending on the mail's type, it then applies the rewards encoded in the mail
 * content to the GameUser singleton, or sends two follow-up requests. Any other code is shown as
 * error text. Either way, it then recounts the mail items left in the grid and updates the menu
 * badge and the top bar mark.
 */
using System;
using GNET.Common;
using GNET.IO;
using System.Text;
using UnityEngine;
using System.Collections.Generic;

namespace gnet
{
	public class ReturnReadMail : Protocol
	{
		public static readonly int PROTOCOL_TYPE = 131104;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;

		public int mailid;
		public int result;

		public ReturnReadMail()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.mailid = 0;
			this.result = 0;
		}

		public ReturnReadMail(int _mailid_, int _result_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.mailid = _mailid_;
			this.result = _result_;
		}

		static ReturnReadMail()
		{
			ReturnReadMail temp = new ReturnReadMail();
			Protocol.Register(PROTOCOL_TYPE, temp);
		}

		public override void Process(Manager manager, Session session)
		{
			MainStart.Loading (false, 0);
			// A null grid skips removal and rewards, and the badge count below stays zero.
			mailgridview grid=FuckUtils.FetchControl<mailgridview>(GameStart.mailPanel.transform,"mailbox/mailsv/mailgrid");
			if (result == 50000) 
			{
				if(grid!=null)
				{
					MH mh=grid.Remove(mailid);
					// The stored mail id drops by one only when the removed id is at or above it.
					// With a stored 10, removing 12 gives 9, while removing 5 leaves 10.
					if(mailid>=Singleton<GameUser>.Instance .mailid)
					{
						Singleton<GameUser>.Instance .mailid--;
					}
					if(mh.mailtype==0)
					{
						// Content is a '|'-separated list of entries shaped key:value. An entry
						// can be followed by '$' and then '#'-separated key:value property pairs.
						string[] retValues=mh.content.Split(new char[]{'|'});
						if(retValues.Length==0) return;
						for(int i=0;i<retValues.Length;i++)
						{
							string[] keexArr=null;
							// For "7:2$1:0.5#4:1.25", one[0] is "7:2", which gives key 7 and value
							// 2. keexArr then holds "1:0.5" and "4:1.25".
							string[] one=retValues[i].Split(new char[]{'$'});
							if(one.Length>1)
							{
								keexArr=one[1].Split(new char[]{'#'});
							}

							string[] item=one[0].Split(new char[]{':'});
							// An entry without exactly one ':' or with a non-integer part is
							// skipped, and the rest still run.
							if(item.Length!=2) continue;
							int key,value;
							if(!int.TryParse(item[1],out value)){
								continue;
							}
							if(!int.TryParse(item[0],out key)){
								continue;
							}
							// A new dictionary is built for each entry and is attached only to an
							// accessory. A repeated property key makes Dictionary.Add throw.
							Dictionary<int,float> proDict=new Dictionary<int, float>();
							if(keexArr!=null)
							{
								foreach(string str in keexArr){
									string[] item2=str.Split(new char[]{':'});
									int tk;
									// A pair whose key is not an int, or whose value is not a
									// float, is left out.
									if(!int.TryParse(item2[0],out tk)){
										continue;
									}
									float tv;
									if(!float.TryParse(item2[1],out tv)){
										continue;
									}
									proDict.Add(tk,tv);
								}
							}
							Debug.Log("key:"+key+"|value"+value);
							// The three egg award types are accepted but change nothing here. Key
							// values not listed fall through without effect.
							switch((global::AwardType)key)
							{
							case global::AwardType.Award_Ap_Chip_Egg:
								break;
							case global::AwardType.Award_Design_Egg:
								break;
							case global::AwardType.Award_Pet_Egg:
								break;
							case global::AwardType.Award_Money:
								Singleton<GameUser>.Instance .FlushMoney(value);
								break;
							case global::AwardType.Award_Gem:
								Singleton<GameUser>.Instance .FlushGem(value);
								break;
							case global::AwardType.Award_Ap:
								Singleton<GameUser>.Instance.FlushAp(value);
								break;
							case global::AwardType.Award_Chip:
								Singleton<GameUser>.Instance .FlushChip(value,1);
								break;
							case global::AwardType.Award_Spade:
								Singleton<GameUser>.Instance .FlushTp(value);
								break;
							case global::AwardType.Award_Design:
								Singleton<GameUser>.Instance .FlushDesigns(value,1);
								break;
							case global::AwardType.Award_Acc:
								// Returning here stops the remaining entries. It also skips the
								// scroll refresh and the badge update at the end of Process.
								if(Singleton<GameUser>.Instance .GetLeftAccSlot() <=0)
								{
									MainStart.ShowError(ServerCodeDB.GetCodeInfo(13009),null);
									return;
								}
								Acc acc=Singleton<GameUser>.Instance .InstallPart(value);
								// The parsed properties are assigned only when at least one pair
								// parsed and InstallPart returned an Acc.
								if(acc!=null && proDict.Count>0)
								{
									acc.property=proDict;
								}
								break;
							case global::AwardType.Award_Vehicle:
								if(Singleton<GameUser>.Instance.GetLeftCarSlot() <=0)
								{
									MainStart.ShowError(ServerCodeDB.GetCodeInfo(13008),null);
									return;
								}
								Car car=CarDB.GetCar(value);
								if(car==null)
								{
									MainStart.ShowError(ServerCodeDB.GetCodeInfo(20001),null);
									return;
								}
								try{
									// Default parts come from the car record's '|'-separated
									// defParts. An exception from installing is shown as a
									// message, and the loop goes on to the next entry.
									string[] installs=car.defParts.Split(new char[]{'|'});
									Singleton<GameUser>.Instance .InstallVehicle(value,installs);
								}catch(Exception ex){
									MainStart.ShowError(ex.Message,null);
								}
								break;
							case global::AwardType.Award_Sp:
								Singleton<GameUser>.Instance.ForceFlushSp(value);
								break;
							}
						}
						// The car part scroll is refreshed once, after all entries are applied.
						FuckUtils.UpdateCarPartScroll(0);
					}else if(mh.mailtype==2)
					{
						// Type 2 entries are plain key:value pairs with no property part. Only
						// money, gem and ap are applied.
						string[] retValues=mh.content.Split (new char[]{ '|' });
						if (retValues != null) 
						{
							foreach(string str in retValues){
								string[] item=str.Split(new char[]{':'});
								int key;
								if(!int.TryParse(item[0],out key)){
									continue;
								}
								int value;
								if(!int.TryParse(item[1],out value)){
									continue;
								}
								switch((global::AwardType)key)
								{
								case global::AwardType.Award_Money:
									Singleton<GameUser>.Instance .FlushMoney(value);
									break;
								case global::AwardType.Award_Gem:
									Singleton<GameUser>.Instance .FlushGem(value);
									break;
								case global::AwardType.Award_Ap:
									Singleton<GameUser>.Instance.FlushAp(value);
									break;
								}
							}
						}
					}else if(mh.mailtype==3)
					{
						// Type 3 uses the same entry format as type 0, but has no egg, spade or sp
						// cases.
						string[] retValues=mh.content.Split(new char[]{'|'});
						if(retValues.Length==0) return;
						for(int i=0;i<retValues.Length;i++){
							string[] keexArr=null;
							string[] one=retValues[i].Split(new char[]{'$'});
							if(one.Length>1)
							{
								keexArr=one[1].Split(new char[]{'#'});
							}
							
							string[] item=one[0].Split(new char[]{':'});
							if(item.Length!=2) continue;
							int key,value;
							if(!int.TryParse(item[1],out value)){
								continue;
							}
							if(!int.TryParse(item[0],out key)){
								continue;
							}
							Dictionary<int,float> proDict=new Dictionary<int, float>();
							if(keexArr!=null)
							{
								foreach(string str in keexArr){
									string[] item2=str.Split(new char[]{':'});
									int tk;
									if(!int.TryParse(item2[0],out tk)){
										continue;
									}
									float tv;
									if(!float.TryParse(item2[1],out tv)){
										continue;
									}
									proDict.Add(tk,tv);
								}
							}
							Debug.Log("key:"+key+"|value"+value);
							switch((global::AwardType)key)
							{
							case global::AwardType.Award_Money:
								Singleton<GameUser>.Instance .FlushMoney(value);
								break;
							case global::AwardType.Award_Gem:
								Singleton<GameUser>.Instance .FlushGem(value);
								break;
							case global::AwardType.Award_Ap:
								Singleton<GameUser>.Instance.FlushAp(value);
								break;
							case global::AwardType.Award_Chip:
								Singleton<GameUser>.Instance .FlushChip(value,1);
								break;
							case global::AwardType.Award_Acc:
								if(Singleton<GameUser>.Instance .GetLeftAccSlot() <=0)
								{
									MainStart.ShowError(ServerCodeDB.GetCodeInfo(13009),null);
									return;
								}
								Acc acc=Singleton<GameUser>.Instance .InstallPart(value);
								if(acc!=null && proDict.Count>0)
								{
									acc.property=proDict;
								}
								break;
							case global::AwardType.Award_Vehicle:
								if(Singleton<GameUser>.Instance.GetLeftCarSlot() <=0)
								{
									MainStart.ShowError(ServerCodeDB.GetCodeInfo(13008),null);
									return;
								}
								Car car=CarDB.GetCar(value);
								if(car==null)
								{
									MainStart.ShowError(ServerCodeDB.GetCodeInfo(20001),null);
									return;
								}
								try{
									string[] installs=car.defParts.Split(new char[]{'|'});
									Singleton<GameUser>.Instance .InstallVehicle(value,installs);
								}catch(Exception ex){
									MainStart.ShowError(ex.Message,null);
								}
								break;
							case global::AwardType.Award_Design:
								Singleton<GameUser>.Instance .FlushDesigns(value,1);
								break;
							}
						}
						FuckUtils.UpdateCarPartScroll(0);
					}else if(mh.mailtype==4)
					{
						Debug.Log("mailtpye=4");
						// Type 4 content is not read. Instead, two requests are sent one after the
						// other.
						MainStart.manager.SendProtocol(new RequestGetVipLevel());
						//请求刷新匹配率
						MainStart.manager.SendProtocol(new RequestUserMatchRate());
					}
				}
			}else{
				// The error path still falls through to the badge update below.
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result),null);
			}
			int count =0;
			if(grid!=null && grid.transform!=null)
			{
				// Only children whose name contains "mailitem" are counted, so other objects under
				// the grid do not raise the badge.
				foreach(Transform child in grid.transform){
					if(child.gameObject.name.Contains("mailitem")){
						count++;
					}
				}
			}
			UILabel lbl=FuckUtils.FetchControl<UILabel> (GameStart.menuPanel.transform,"Sprite/youjian/tips/Label");
			// A positive count shows the badge with the number and sets mailState to 1. A zero
			// count hides the badge and sets 0. FlushMark is sent in both cases, so the top bar
			// reads the new state.
			if(count>0){
				lbl.transform.parent.gameObject.SetActive(true);
				lbl.text=count.ToString();
				topbarpanel.mailState=1;
				GameStart.topbar.SendMessage("FlushMark");
			}else{
				lbl.transform.parent.gameObject.SetActive(false);
				topbarpanel.mailState=0;
				GameStart.topbar.SendMessage("FlushMark");
			}
		}

		public override int getType()
		{
			return ReturnReadMail.PROTOCOL_TYPE;
		}

		public override object Clone()
		{
			return new ReturnReadMail(this.mailid, this.result);
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.mailid);
			_os_.marshal(this.result);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.mailid = _os_.unmarshal_int();
			this.result = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ == null)
				return false;
			if (object.ReferenceEquals(_o1_.GetType(), typeof(ReturnReadMail))) {
				ReturnReadMail _o_ = (ReturnReadMail)_o1_;
				if (this.mailid != _o_.mailid)
					return false;
				if (this.result != _o_.result)
					return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.mailid;
			_h_ += this.result;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.mailid).Append(",");
			_sb_.Append(this.result).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
