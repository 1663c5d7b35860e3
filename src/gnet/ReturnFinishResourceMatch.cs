/*
 * Carries the server's reply to a finished resource match. The reply holds awards plus win,
 * resource and TP counts, with no card lists. Process copies the three counts into GameUser on
 * every reply, then resets the waiting UI. On the success code it raises the last map's best star
 * count, grants money and experience, and raises GAME_RESULT with the money score and a record
 * value of 0. marshal and unmarshal share one fixed field order, with flag written as a short.
 */
namespace gnet
{
	public class ReturnFinishResourceMatch : GNET.IO.Protocol
	{
		public static readonly new int PROTOCOL_TYPE = 131246;
		public static readonly new int PROTOCOL_SIZE = 65535;
		public static readonly new int PROTOCOL_PRIO = 1;
		#pragma warning disable 414
		public int mid;
		public int result;
		public System.Collections.Generic.Dictionary<int, float> awards;
		public short flag;
		public int rate;
		public int wincount;
		public int sourcenum;
		public int tpnum;
		#pragma warning restore 414

		//Constructor:
		public ReturnFinishResourceMatch()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			mid = 0;
			result = 0;
			awards = new System.Collections.Generic.Dictionary<int, float>();
			flag = 0;
			rate = 0;
			wincount = 0;
			sourcenum = 0;
			tpnum = 0;
		}

		//Constructor with param:
		public ReturnFinishResourceMatch(int _mid_, int _result_, System.Collections.Generic.Dictionary<int, float> _awards_, short _flag_, int _rate_, int _wincount_, int _sourcenum_, int _tpnum_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			mid = _mid_;
			result = _result_;
			awards = new System.Collections.Generic.Dictionary<int, float>(_awards_);
			flag = _flag_;
			rate = _rate_;
			wincount = _wincount_;
			sourcenum = _sourcenum_;
			tpnum = _tpnum_;
		}

		static ReturnFinishResourceMatch()
		{
			ReturnFinishResourceMatch Instance = new ReturnFinishResourceMatch();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, Instance);
		}

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{
			#region MANUAL_PART_ProtocolProcess
			UnityEngine.Debug.Log("Retrun Finish....." + result);
			MainStart.Loading(false, 0);
			// These three counts are stored before the result check, so they change on failed
			// replies too.
			Singleton<GameUser>.Instance.lastGetResouces = sourcenum;
			Singleton<GameUser>.Instance.lastTP = tpnum;
			Singleton<GameUser>.Instance.last3win = wincount;
			GameMatch.waiting.active = false;
			GameMatch.game_ui.transform.Find("Tips").active = false;
			GameMatch.game_ui.transform.Find("AlertTips").active = false;
			GameMatch.game_ui.GetComponentInChildren<GameMatch>().StopCheckException();
			if (result == 50000)
			{ // 50000 表示成功

				int score = 0;

				// starNum takes this run's rate; the map's stored best becomes the larger of rate
				// and the old value, or of rate and 0 for an unknown map (old 2 and rate 1 keep
				// 2).
				Singleton<GameUser>.Instance.starNum = rate;
				int newStar = 0;
				Singleton<GameUser>.Instance.mapStar.TryGetValue(Singleton<GameUser>.Instance.lastMapid, out newStar);
				newStar = rate > newStar ? rate : newStar;
				Singleton<GameUser>.Instance.mapStar[Singleton<GameUser>.Instance.lastMapid] = newStar;

				if (awards != null)
				{
					foreach (var kvp in awards)
					{
						// At most one money entry can exist; its value truncated toward zero (45.5
						// gives 45) is the score that GAME_RESULT carries.
						switch ((global::AwardType)kvp.Key)
						{
						case global::AwardType.Award_Money:
							score = (int)kvp.Value;
							Singleton<GameUser>.Instance.FlushMoney((int)kvp.Value); 
							break;
						case global::AwardType.Award_Exp:
							UnityEngine.Debug.LogError("!!!!!!!!!!!");
							Singleton<GameUser>.Instance.m_currentDisplayVehicle.upExp((int)kvp.Value); 
							UnityEngine.Debug.LogError("!!!!!!!!!!!");
							break;
						}
					}
				}

				// Set before the dispatch and not cleared here, so a later non-success reply
				// returns early without showing Tips.
				GameMatch.successedResult = true;
				// The second argument is fixed at 0 here, since this message has no newrecord
				// field.
				Messenger.DispatchEvent(GameMatch.GAME_RESULT, score, 0);
			}
			else{
				if (GameMatch.successedResult)
				{
					return;
				}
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
			// Goes through the copying constructor, so the clone's awards dictionary is its own.
			return new ReturnFinishResourceMatch(mid,result,awards,flag,rate,wincount,sourcenum,tpnum);
		}
		
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			// Wire order is mid, result, the count-prefixed awards, then flag and four ints;
			// unmarshal must read exactly this order.
			_os_.marshal(mid);
			_os_.marshal(result);
			_os_.marshal(awards.Count);
			foreach (System.Collections.Generic.KeyValuePair<int, float> _v_ in awards)
			{
				_os_.marshal(_v_.Key);
				_os_.marshal(_v_.Value);
			}
			_os_.marshal(flag);
			_os_.marshal(rate);
			_os_.marshal(wincount);
			_os_.marshal(sourcenum);
			_os_.marshal(tpnum);

			return _os_;
		}
		
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			mid = _os_.unmarshal_int();
			result = _os_.unmarshal_int();
			// A count of zero or below reads no pairs. Pairs are added to the existing dictionary,
			// so this expects a fresh instance, and a repeated key throws from Dictionary.Add.
			for (int _size_=_os_.unmarshal_int(); _size_ > 0; --_size_)
			{
				int _k_;
				float _v_;
				_k_ = _os_.unmarshal_int();
				_v_ = _os_.unmarshal_float();
				awards.Add(_k_, _v_);
			}
			// flag is read with unmarshal_short to match the short written by marshal.
			flag = _os_.unmarshal_short();
			rate = _os_.unmarshal_int();
			wincount = _os_.unmarshal_int();
			sourcenum = _os_.unmarshal_int();
			tpnum = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			// Requires the exact runtime type; awards are compared with Beans.Same.
			if (_o1_.GetType().Equals(typeof(ReturnFinishResourceMatch)))
			{
				ReturnFinishResourceMatch _o_ = (ReturnFinishResourceMatch)_o1_;
				if (mid != _o_.mid) return false;
				if (result != _o_.result) return false;
				if (!GNET.Common.Beans.Same(awards, _o_.awards)) return false;
				if (flag != _o_.flag) return false;
				if (rate != _o_.rate) return false;
				if (wincount != _o_.wincount) return false;
				if (sourcenum != _o_.sourcenum) return false;
				if (tpnum != _o_.tpnum) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			// Sums the fields Equals compares, with flag widened to int; overflow wraps in the
			// default unchecked context.
			int _h_ = 0;
			_h_ += mid;
			_h_ += result;
			_h_ += GNET.Common.Beans.Hash(awards);
			_h_ += flag;
			_h_ += rate;
			_h_ += wincount;
			_h_ += sourcenum;
			_h_ += tpnum;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(mid).Append(",");
			_sb_.Append(result).Append(",");
			_sb_.Append(awards).Append(",");
			_sb_.Append(flag).Append(",");
			_sb_.Append(rate).Append(",");
			_sb_.Append(wincount).Append(",");
			_sb_.Append(sourcenum).Append(",");
			_sb_.Append(tpnum).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
