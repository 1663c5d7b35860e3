/*
 * Carries the server's reply to a finished normal match and applies it to the client. The wire
 * layout is count-prefixed, with two three-star fields after the card lists, and marshal and
 * unmarshal must keep it in step. Process clears the racing flag and the waiting UI. On the
 * success code it grants money and experience, raises the last map's best star count and advances
 * the task counter with a request to the server. It then turns the card lists into entries in
 * GameUser.fanpaiCards, raises GAME_RESULT and stores the three-star reward into ThreeStarAward.
 */
namespace gnet
{
	public class ReturnFinishMatch : GNET.IO.Protocol
	{
		public static readonly new int PROTOCOL_TYPE = 131123;
		public static readonly new int PROTOCOL_SIZE = 65535;
		public static readonly new int PROTOCOL_PRIO = 1;
		#pragma warning disable 414
		public int mid;
		public int result;
		/// <summary>
		/// Keys are AwardType values stored as ints; only money and experience keys take effect in
		/// Process.
		/// </summary>
		public System.Collections.Generic.Dictionary<int, float> awards;
		public int rate;
		public int newrecord;
		/// <summary>
		/// Card ids resolved through FanpaiDB and granted in Process; ids in left become cards with
		/// no grant.
		/// </summary>
		public System.Collections.Generic.List<int> get;
		/// <summary>
		/// Cards carrying a full Acc, installed in Process only while a part slot is free.
		/// </summary>
		public System.Collections.Generic.List<Acc> getacc;
		public System.Collections.Generic.List<int> left;
		public System.Collections.Generic.List<Acc> leftacc;
		/// <summary>
		/// Copied into ThreeStarAward only on a successful reply; a failure leaves the previous
		/// values in place.
		/// </summary>
		public int threestar;
		public int threestargem;
		#pragma warning restore 414

		//Constructor:
		public ReturnFinishMatch()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			mid = 0;
			result = 0;
			awards = new System.Collections.Generic.Dictionary<int, float>();
			rate = 0;
			newrecord = 0;
			get = new System.Collections.Generic.List<int>();
			getacc = new System.Collections.Generic.List<Acc>();
			left = new System.Collections.Generic.List<int>();
			leftacc = new System.Collections.Generic.List<Acc>();
			threestar = 0;
			threestargem = 0;
		}

		//Constructor with param:
		public ReturnFinishMatch(int _mid_, int _result_, System.Collections.Generic.Dictionary<int, float> _awards_, int _rate_, int _newrecord_, System.Collections.Generic.List<int> _get_, System.Collections.Generic.List<Acc> _getacc_, System.Collections.Generic.List<int> _left_, System.Collections.Generic.List<Acc> _leftacc_, int _threestar_, int _threestargem_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			mid = _mid_;
			result = _result_;
			// Copies each collection so the caller's instances are not shared; the Acc elements
			// stay shared, and a null argument throws from the collection constructor.
			awards = new System.Collections.Generic.Dictionary<int, float>(_awards_);
			rate = _rate_;
			newrecord = _newrecord_;
			get = new System.Collections.Generic.List<int>(_get_);
			getacc = new System.Collections.Generic.List<Acc>(_getacc_);
			left = new System.Collections.Generic.List<int>(_left_);
			leftacc = new System.Collections.Generic.List<Acc>(_leftacc_);
			threestar = _threestar_;
			threestargem = _threestargem_;
		}

		static ReturnFinishMatch()
		{
			// Runs once, before the type is first used, and registers a default-built instance
			// under PROTOCOL_TYPE.
			ReturnFinishMatch Instance = new ReturnFinishMatch();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, Instance);
		}

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{
			#region MANUAL_PART_ProtocolProcess
			UnityEngine.Debug.Log("Retrun Finish....." + result);
			MainStart.Loading(false, 0);
			// Racing stops on any reply, including failures, before the UI is reset and
			// GameMatch's exception check is stopped.
			GameMatch.isRacing = false;
			GameMatch.waiting.active = false;
			GameMatch.game_ui.transform.Find("Tips").active = false;
			GameMatch.game_ui.transform.Find("AlertTips").active = false;
			GameMatch.game_ui.GetComponentInChildren<GameMatch>().StopCheckException();
			if (result == 50000)
			{ // 50000 表示成功

				int score = 0;
				if (awards != null)
				{
					foreach (var kvp in awards)
					{
						// With unique keys there is at most one money entry; its value truncated
						// toward zero (88.9 gives 88) becomes the score carried by GAME_RESULT.
						switch ((global::AwardType)kvp.Key)
						{
						case global::AwardType.Award_Money:
							score = (int)kvp.Value;
							Singleton<GameUser>.Instance.FlushMoney((int)kvp.Value); 
							break;
						case global::AwardType.Award_Exp:
							UnityEngine.Debug.LogError("!!!!!!!!!!!");
							// Experience is applied to the vehicle currently on display.
							Singleton<GameUser>.Instance.m_currentDisplayVehicle.upExp((int)kvp.Value); 
							UnityEngine.Debug.LogError("!!!!!!!!!!!");
							break;
						}
					}
				}

				Singleton<GameUser>.Instance.starNum = rate;
				int star = 0;
				// A map with no entry reads as 0, so the stored best is the larger of rate and the
				// old value: old 1 and rate 3 store 3, old 3 and rate 2 keep 3.
				Singleton<GameUser>.Instance.mapStar.TryGetValue(Singleton<GameUser>.Instance.lastMapid, out star);
				star = rate > star ? rate : star;
				Singleton<GameUser>.Instance.mapStar[Singleton<GameUser>.Instance.lastMapid] = star;
				// The counter stops at 5: taskid 4 becomes 5 and one RequestUpdateTaskInfo is
				// sent, while at 5 or above nothing is incremented or sent.
				if (Singleton<GameUser>.Instance.taskid < 5)
				{
					Singleton<GameUser>.Instance.taskid++;
					MainStart.manager.SendProtocol(new gnet.RequestUpdateTaskInfo());
				}
				if (get != null)
				{
					foreach (var item in get)
					{
						UnityEngine.Debug.Log("get###" + item.ToString());
						FanpaiCard temp = new FanpaiCard(item, null);
						Singleton<GameUser>.Instance.fanpaiCards.Add(temp);
						// FanpaiDB's type string selects the grant: 1 money, 2 a part by id if a
						// slot is free, 7 gems, 8 one chip of the given quality and 9 one design
						// of the given id. Other types only record the card. A non-numeric string
						// makes int.Parse throw and ends Process.
						switch (int.Parse(FanpaiDB.GetType(item)))
						{
						case 1:
							Singleton<GameUser>.Instance.FlushMoney(int.Parse(FanpaiDB.GetValue(item)));
							break;

						case 2:
							if (Singleton<GameUser>.Instance.GetLeftAccSlot() > 0)
							{
								Singleton<GameUser>.Instance.InstallPart(int.Parse(FanpaiDB.GetValue(item)));
							}
							break;

						case 7:
							Singleton<GameUser>.Instance.FlushGem(int.Parse(FanpaiDB.GetValue(item)));
							break;
						case 8:
							int quality = int.Parse(FanpaiDB.GetValue(item));

							Singleton<GameUser>.Instance.FlushChip(quality, 1);
							break;
						case 9:
							int designId = int.Parse(FanpaiDB.GetValue(item));
							
							Singleton<GameUser>.Instance.FlushDesigns(designId, 1);
							break;
						}
					}
				}
				if (getacc != null)
				{
					foreach (var item in getacc)
					{
						UnityEngine.Debug.Log("getacc###" + item.ToString());
						// The Acc is installed directly, with no FanpaiDB lookup, when a slot is
						// free; the card is recorded even without one.
						FanpaiCard temp = new FanpaiCard(item.id, item);
						Singleton<GameUser>.Instance.fanpaiCards.Add(temp);
						if (Singleton<GameUser>.Instance.GetLeftAccSlot() > 0)
						{
							Singleton<GameUser>.Instance.InstallPart(item);
						}
					}
				}
				if (left != null)
				{
					// Left cards are appended to fanpaiCards in the order get, getacc, left,
					// leftacc, without any grant.
					foreach (var item in left)
					{
						UnityEngine.Debug.Log("leftCard###" + item.ToString());
						FanpaiCard temp = new FanpaiCard(item, null);
						Singleton<GameUser>.Instance.fanpaiCards.Add(temp);
					}
				}
				if (leftacc != null)
				{
					foreach (var item in leftacc)
					{
						UnityEngine.Debug.Log("leftacc######" + item.ToString());
						FanpaiCard temp = new FanpaiCard(item.id, item);
						Singleton<GameUser>.Instance.fanpaiCards.Add(temp);
					}
				}
				
				// Set before the dispatch and not cleared here, so any later non-success reply
				// returns early and leaves Tips hidden.
				GameMatch.successedResult = true;
				Messenger.DispatchEvent(GameMatch.GAME_RESULT, score, newrecord);


				//保存三星奖励信息
				ThreeStarAward.threeStar = threestar;
				ThreeStarAward.gemNum = threestargem;
			}
			else{
				if (GameMatch.successedResult)
				{
					return;
				}
				// With no earlier success, Tips is shown again after being hidden above.
				GameMatch.game_ui.transform.Find("Tips").active = true;
			}
			#endregion
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		public override object Clone()
		{
			// Uses the copying constructor: the clone owns new collections but shares the Acc
			// objects.
			return new ReturnFinishMatch(mid, result, awards, rate, newrecord, get, getacc, left, leftacc, threestar, threestargem);
		}
		
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			// Field order is the wire layout read back by unmarshal; the two three-star ints come
			// last, after the four count-prefixed lists.
			_os_.marshal(mid);
			_os_.marshal(result);
			_os_.marshal(awards.Count);
			foreach (System.Collections.Generic.KeyValuePair<int, float> _v_ in awards)
			{
				_os_.marshal(_v_.Key);
				_os_.marshal(_v_.Value);
			}
			_os_.marshal(rate);
			_os_.marshal(newrecord);
			_os_.marshal(get.Count);
			foreach (int _v_ in get)
			{
				_os_.marshal(_v_);
			}
			_os_.marshal(getacc.Count);
			foreach (Acc _v_ in getacc)
			{
				_os_.marshal(_v_);
			}
			_os_.marshal(left.Count);
			foreach (int _v_ in left)
			{
				_os_.marshal(_v_);
			}
			_os_.marshal(leftacc.Count);
			foreach (Acc _v_ in leftacc)
			{
				_os_.marshal(_v_);
			}
			_os_.marshal(threestar);
			_os_.marshal(threestargem);
			return _os_;
		}
		
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			mid = _os_.unmarshal_int();
			result = _os_.unmarshal_int();
			// The count is read once, and zero or a negative count reads nothing. Items are
			// appended to the existing collections, so this expects a fresh instance. A duplicate
			// award key throws from Dictionary.Add.
			for (int _size_=_os_.unmarshal_int(); _size_ > 0; --_size_)
			{
				int _k_;
				float _v_;
				_k_ = _os_.unmarshal_int();
				_v_ = _os_.unmarshal_float();
				awards.Add(_k_, _v_);
			}
			rate = _os_.unmarshal_int();
			newrecord = _os_.unmarshal_int();
			for (int _size_=_os_.unmarshal_int(); _size_ > 0; --_size_)
			{
				int _v_;
				_v_ = _os_.unmarshal_int();
				get.Add(_v_);
			}
			for (int _size_=_os_.unmarshal_int(); _size_ > 0; --_size_)
			{
				Acc _v_;
				_v_ = new Acc();
				_v_.unmarshal(_os_);
				getacc.Add(_v_);
			}
			for (int _size_=_os_.unmarshal_int(); _size_ > 0; --_size_)
			{
				int _v_;
				_v_ = _os_.unmarshal_int();
				left.Add(_v_);
			}
			for (int _size_=_os_.unmarshal_int(); _size_ > 0; --_size_)
			{
				Acc _v_;
				_v_ = new Acc();
				_v_.unmarshal(_os_);
				leftacc.Add(_v_);
			}
			// Read last, matching their place at the end of marshal.
			threestar = _os_.unmarshal_int();
			threestargem = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			// Exact runtime type match, with collections compared by Beans.Same.
			if (_o1_.GetType().Equals(typeof(ReturnFinishMatch)))
			{
				ReturnFinishMatch _o_ = (ReturnFinishMatch)_o1_;
				if (mid != _o_.mid) return false;
				if (result != _o_.result) return false;
				if (!GNET.Common.Beans.Same(awards, _o_.awards)) return false;
				if (rate != _o_.rate) return false;
				if (newrecord != _o_.newrecord) return false;
				if (!GNET.Common.Beans.Same(get, _o_.get)) return false;
				if (!GNET.Common.Beans.Same(getacc, _o_.getacc)) return false;
				if (!GNET.Common.Beans.Same(left, _o_.left)) return false;
				if (!GNET.Common.Beans.Same(leftacc, _o_.leftacc)) return false;
				if (threestar != _o_.threestar) return false;
				if (threestargem != _o_.threestargem) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			// Sums the fields Equals compares; overflow wraps in the default unchecked context.
			int _h_ = 0;
			_h_ += mid;
			_h_ += result;
			_h_ += GNET.Common.Beans.Hash(awards);
			_h_ += rate;
			_h_ += newrecord;
			_h_ += GNET.Common.Beans.Hash(get);
			_h_ += GNET.Common.Beans.Hash(getacc);
			_h_ += GNET.Common.Beans.Hash(left);
			_h_ += GNET.Common.Beans.Hash(leftacc);
			_h_ += threestar;
			_h_ += threestargem;
			return _h_;
		}
		
		public override string ToString()
		{
			// Collections are appended through their own ToString, and a comma also follows the
			// last field.
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(mid).Append(",");
			_sb_.Append(result).Append(",");
			_sb_.Append(awards).Append(",");
			_sb_.Append(rate).Append(",");
			_sb_.Append(newrecord).Append(",");
			_sb_.Append(get).Append(",");
			_sb_.Append(getacc).Append(",");
			_sb_.Append(left).Append(",");
			_sb_.Append(leftacc).Append(",");
			_sb_.Append(threestar).Append(",");
			_sb_.Append(threestargem).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
