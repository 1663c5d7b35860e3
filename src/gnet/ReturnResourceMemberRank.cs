/*
 * Delivers a list of TeamRank entries with a result code and hands it to a ranking grid in the
 * resource tab. unmarshal reads result and a count-prefixed list in which each entry decodes its
 * own fields from the stream. Process clears the loading indicator. On success it fetches the
 * TeamMemberResourcesRankGrid at 'ziyuantab/zhankuan/sv' under GameStart.CDMPanel and stores this
 * whole message in the grid's mReturnResourceMemberRank field. With any other result nothing
 * further happens.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GNET.Common;

namespace gnet
{
	/// <summary>
	/// 成员能量排行榜
	/// </summary>
	public class ReturnResourceMemberRank : GNET.IO.Protocol
	{
		/// <summary>
		/// 协议类型
		/// </summary>
		public static readonly int PROTOCOL_TYPE = 131240;

		/// <summary>
		/// size最大值
		/// </summary>
		public static readonly int PROTOCOL_SIZE = 65535;

		/// <summary>
		/// 协议优先级
		/// </summary>
		public static readonly int PROTOCOL_PRIO = 1;

		/// <summary>
		/// Only ERR_SUCCESS leads to the grid update; other values produce no message.
		/// </summary>
		public int result;
		/// <summary>
		/// Entries are kept in the order they arrive on the wire.
		/// </summary>
		public List<TeamRank> ranks;

		///
		/// 默认构造函数
		///
		public ReturnResourceMemberRank() : base(ReturnResourceMemberRank.PROTOCOL_TYPE, ReturnResourceMemberRank.PROTOCOL_SIZE, ReturnResourceMemberRank.PROTOCOL_PRIO)
		{
			result = 0;
			ranks = new List<TeamRank>();
		}
		/// <summary>
		/// 用指定值构造的协议
		/// </summary>
		public ReturnResourceMemberRank(int _result_, List<TeamRank> _ranks_) : base(ReturnResourceMemberRank.PROTOCOL_TYPE, ReturnResourceMemberRank.PROTOCOL_SIZE, ReturnResourceMemberRank.PROTOCOL_PRIO)
		{
			this.result = _result_;
			// Builds a new list from the given one, so adding or removing items in the caller's
			// list later does not affect this message.
			this.ranks = new List<TeamRank>(_ranks_);
		}

		/// <summary>
		/// 注册协议
		/// </summary>
		static ReturnResourceMemberRank()
		{
			ReturnResourceMemberRank _proto_ = new ReturnResourceMemberRank();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, _proto_);
		}

		/// <summary>
		/// 协议被接收到时候的逻辑
		/// </summary>
		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{
			MainStart.Loading(false);
			if (result == (int)ErrorCode.ERR_SUCCESS)
			{
                // ReturnResourcemRank fetches a different grid type from this same path, so the
                // two replies feed components on one scroll view object.
                TeamMemberResourcesRankGrid zhankuanGrid = FuckUtils.FetchControl<TeamMemberResourcesRankGrid>(GameStart.CDMPanel.transform, "ziyuantab/zhankuan/sv");
                // The grid receives this message itself rather than a copy of its fields.
                zhankuanGrid.mReturnResourceMemberRank = this;
			}
			else
			{
			}
		}

		/// <summary>
		/// 获取协议类型
		/// </summary>
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		/// <summary>
		/// 进行自身的深度克隆
		/// </summary>
		public override object Clone() 
		{
			return new ReturnResourceMemberRank(result, ranks);
		}

		/// <summary>
		/// 协议参数的系列化
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(result);
			// The count precedes the entries, and each TeamRank is written by the stream's marshal
			// overload for it.
			_os_.marshal(ranks.Count);
			foreach (TeamRank _v_ in ranks)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}

		/// <summary>
		/// 协议参数的系列反化
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
			// Each entry is created fresh and fills itself from the stream; a count of zero or
			// less adds nothing to ranks.
			for (int _size_ = _os_.unmarshal_int(); _size_ > 0; --_size_)
			{
				TeamRank _v_ = new TeamRank();
				_v_.unmarshal(_os_);
				ranks.Add(_v_);
			}
			return _os_;
		}

		/// <summary>
		/// 协议是否相等的判断
		/// </summary>
		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			if (_o1_.GetType().Equals(typeof(ReturnResourceMemberRank))) 
			{
				ReturnResourceMemberRank _o_ = (ReturnResourceMemberRank)_o1_;
				if (result != _o_.result) return false;
				if (!Beans.Same(ranks, _o_.ranks)) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// 求协议的hashcode
		/// </summary>
		public override int GetHashCode() 
		{
			int _hash_ = 0;
			_hash_ += (int)result;
			// Adds the list's hash to result, so two messages with equal lists and codes hash
			// alike.
			_hash_ += (int)Beans.Hash(ranks);
			return _hash_;
		}

		/// <summary>
		/// 把协议按照字符串方式输出
		/// </summary>
		public override string ToString() 
		{
			StringBuilder _sb_ = new StringBuilder(); 
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			_sb_.Append(ranks).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
