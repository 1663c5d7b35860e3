/*
 * Carries the server's reply to a boss challenge and applies it to the match UI. The static
 * constructor registers a blank prototype under PROTOCOL_TYPE, and unmarshal reads the fields in
 * the order marshal writes them before Process acts. Process always closes the loading, waiting
 * and tip views and stops the exception check. Only result 50000 goes further: it keeps the
 * instance in rcbr, then either adds experience and opens the result panel or, when there are no
 * awards, raises BOSS_CARD.
 */
namespace gnet
{
	using GNET.Common;
	using System;
	using System.Collections.Generic;
	using System.Text;
	using UnityEngine;

	///
	/// pvpboss结果返回
	/// 协议对应的id是：851974
	///
	public class ReturnChallengeBossResult : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 851974; // 协议类型

		///
		/// 默认的构造函数
		///
		public ReturnChallengeBossResult()
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = 0;
			this.awards = new Dictionary<int, float>();
			this.award1 = 0;
			this.award2 = 0;
			this.award3 = 0;
		}

		/// <summary>
		/// Holds the last reply that reached the 50000 branch of Process. Each such reply
		/// overwrites it, and nothing here clears it.
		/// </summary>
		public static ReturnChallengeBossResult rcbr;

		///
		/// 带有所有成员变量表的构造函数
		///
		public ReturnChallengeBossResult(int _result_, Dictionary<int, float> _awards_, int _award1_, int _award2_, int _award3_)
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = _result_;
			// The Dictionary copy constructor copies the entries, so later changes to the caller's
			// map do not reach this instance. A null map throws ArgumentNullException.
			this.awards = new Dictionary<int, float>(_awards_);
			this.award1 = _award1_;
			this.award2 = _award2_;
			this.award3 = _award3_;
		}

		public static readonly int PROTOCOL_SIZE = 65535; // 协议大小
		public static readonly int PROTOCOL_PRIO = 1; // 协议优先级

		///
		/// 初始化部分协议域数据
		///
		static ReturnChallengeBossResult()
		{
			// 设置协议类型到协议池。
			ReturnChallengeBossResult instance__ = new ReturnChallengeBossResult();
			// All static field initializers, PROTOCOL_SIZE and PROTOCOL_PRIO included, run before
			// this body, so the prototype gets their real values.
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, instance__);
		}

		///
		/// 协议处理器, 派发到游戏管理器,
		/// 游戏管理器提供健壮性保证。
		///   游戏中一般继承GNET.IO.Manager来实现游戏管理器,
		///   然后统一到这里处理协议。
		///
		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{
			MainStart.Loading(false,0);
			DailyHYDView.UpdateDaily(ST_type.ST_DAILY_46,1);
			GameMatch.waiting.active = false;
			GameMatch.game_ui.transform.Find("Tips").active = false;
			GameMatch.game_ui.transform.Find("AlertTips").active = false;
			GameMatch.game_ui.GetComponentInChildren<GameMatch>().StopCheckException();
			if (result == 50000) {
				Debug.Log("boss result");
				rcbr = this;
				if (awards.Count != 0) {
					Debug.Log("boss result");
					// Key 5 must be present, because indexing a missing key throws
					// KeyNotFoundException. The cast truncates toward zero, so 12.7 gives 12
					// experience.
					GameUser.Instance.m_currentDisplayVehicle.upExp((int)awards[5]);
					GameMatch.game_ui.transform.Find ("bossresultPanel").active = true;
					bossResultClick boss_award_panel = GameMatch.game_ui.transform.Find ("bossresultPanel").GetComponent<bossResultClick> ();
					if (boss_award_panel != null) {
						boss_award_panel.showResult ();
					}
				}else{
					GameMatch.successedResult = true;
					Messenger.DispatchEvent<ReturnChallengeBossResult>(GameMatch.BOSS_CARD,this);
				}
			}
		}

		///
		/// 获取协议的类型
		///
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		///
		/// 拷贝当前协议实例
		///
		public override System.Object Clone()
		{
			// 深度拷贝自己并返回。
			return new ReturnChallengeBossResult(result, awards, award1, award2, award3);
		}

		///
		/// 编码
		///
		/// <param name="_os_">存储编码结果的数据流</param>
		/// <returns>存储编码结果的数据流</returns>
		///
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(this.result);
			// The count goes first so unmarshal knows how many key/value pairs follow. The pairs
			// are written in whatever order the dictionary yields them.
			_os_.marshal(this.awards.Count);
			foreach(KeyValuePair<int, float> e in this.awards) {
				_os_.marshal(e.Key);
				_os_.marshal(e.Value);
			}
			_os_.marshal(this.award1);
			_os_.marshal(this.award2);
			_os_.marshal(this.award3);
			return _os_;
		}

		///
		/// 解码
		///
		/// <param name="_os_">提供被解码数据的数据流</param>
		/// <returns>提供被解码数据的数据流</returns>
		///
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			this.result = _os_.unmarshal_int();
			// A zero or negative count reads no pairs. Pairs are added to the existing map, so a
			// repeated key throws ArgumentException; on a fresh instance the map starts empty.
			for (int i_awards_ = _os_.unmarshal_int(); i_awards_ > 0; --i_awards_) {
				int _k_ = _os_.unmarshal_int();
				float _v_ = _os_.unmarshal_float();
				this.awards.Add(_k_, _v_);
			}
			this.award1 = _os_.unmarshal_int();
			this.award2 = _os_.unmarshal_int();
			this.award3 = _os_.unmarshal_int();
			return _os_;
		}

		///
		/// 比较协议各成员变量数据是否一致
		///
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			if(object.ReferenceEquals(_o1_.GetType(), typeof(ReturnChallengeBossResult))) {
				ReturnChallengeBossResult _o_ = (ReturnChallengeBossResult)_o1_;
				if(this.result != _o_.result) return false; 
				if(!Beans.Same(this.awards, _o_.awards)) return false; 
				if(this.award1 != _o_.award1) return false; 
				if(this.award2 != _o_.award2) return false; 
				if(this.award3 != _o_.award3) return false; 
				return true;
			}
			return false;
		}

		///
		/// 计算协议各成员变量数据的hash(快速计算)
		///
		public override int GetHashCode()
		{
			int _h_ = 0;
			// This is a plain sum that wraps on overflow, so award1 3 with award2 5 and award1 5
			// with award2 3 give the same hash.
			_h_ += this.result;
			_h_ += Beans.Hash(this.awards);
			_h_ += this.award1;
			_h_ += this.award2;
			_h_ += this.award3;
			return _h_;
		}

		///
		/// 打印所有成员变量的内容表示数值用括号包裹以逗号分割,字符串用双引号包裹
		///
		public override System.String ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.result).Append(",");
			// This appends the dictionary's default ToString, which is its type name rather than
			// its entries.
			_sb_.Append(this.awards).Append(",");
			_sb_.Append(this.award1).Append(",");
			_sb_.Append(this.award2).Append(",");
			_sb_.Append(this.award3).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int result; //返回结果 
		public Dictionary<int,float> awards; //奖品 
		public int award1; //排行第一获得奖券
		public int award2; //排行第二获得奖券
		public int award3; //排行第三获得奖券
	}
}
