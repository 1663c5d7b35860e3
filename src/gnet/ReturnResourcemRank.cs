/*
 * Delivers a rank, a score and a TeamRank list, and hands the whole message to a ranking grid. The
 * wire order is result, rank, score, then a count-prefixed list in which each TeamRank encodes and
 * decodes itself. Process clears the loading indicator. On success it fetches a
 * TeamResourcesRankGrid at 'ziyuantab/zhankuan/sv' under GameStart.CDMPanel and stores this
 * message in the grid's mReturnResourcemRank field. Other results change nothing further.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GNET.Common;

namespace gnet
{
	/// <summary>
	/// db=关卡、db=pve关卡总能力排行,返回
	/// </summary>
	public class ReturnResourcemRank : GNET.IO.Protocol
	{
		/// <summary>
		/// 协议类型
		/// </summary>
		public static readonly int PROTOCOL_TYPE = 131238;

		/// <summary>
		/// size最大值
		/// </summary>
		public static readonly int PROTOCOL_SIZE = 65535;

		/// <summary>
		/// 协议优先级
		/// </summary>
		public static readonly int PROTOCOL_PRIO = 1;

		public int result;
		/// <summary>
		/// A single rank value sent alongside the list, kept separate from the rank fields of the
		/// entries in ranks.
		/// </summary>
		public int rank;
		/// <summary>
		/// Decoded between rank and the list count; moving it would shift every later read.
		/// </summary>
		public int score;
		public List<TeamRank> ranks;

		///
		/// 默认构造函数
		///
		public ReturnResourcemRank() : base(ReturnResourcemRank.PROTOCOL_TYPE, ReturnResourcemRank.PROTOCOL_SIZE, ReturnResourcemRank.PROTOCOL_PRIO)
		{
			result = 0;
			rank = 0;
			score = 0;
			ranks = new List<TeamRank>();
		}
		/// <summary>
		/// 用指定值构造的协议
		/// </summary>
		public ReturnResourcemRank(int _result_, int _rank_, int _score_, List<TeamRank> _ranks_) : base(ReturnResourcemRank.PROTOCOL_TYPE, ReturnResourcemRank.PROTOCOL_SIZE, ReturnResourcemRank.PROTOCOL_PRIO)
		{
			this.result = _result_;
			this.rank = _rank_;
			this.score = _score_;
			this.ranks = new List<TeamRank>(_ranks_);
		}

		/// <summary>
		/// 注册协议
		/// </summary>
		static ReturnResourcemRank()
		{
			ReturnResourcemRank _proto_ = new ReturnResourcemRank();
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
                // Same path as the ReturnResourceMemberRank handler, but a different component
                // type is fetched from it.
                TeamResourcesRankGrid zhankuanGrid = FuckUtils.FetchControl<TeamResourcesRankGrid>(GameStart.CDMPanel.transform, "ziyuantab/zhankuan/sv");
                // The grid keeps a reference to this message, not a copy of its fields.
                zhankuanGrid.mReturnResourcemRank = this;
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
			// Goes through the value constructor, which builds a new list for the clone.
			return new ReturnResourcemRank(result, rank, score, ranks);
		}

		/// <summary>
		/// 协议参数的系列化
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(result);
			_os_.marshal(rank);
			_os_.marshal(score);
			// The count precedes the entries so the reading loop knows when to stop.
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
			rank = _os_.unmarshal_int();
			score = _os_.unmarshal_int();
			// Reads the count, then creates one TeamRank per step that fills itself from the
			// stream; a count of zero or less adds none.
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
			if (_o1_.GetType().Equals(typeof(ReturnResourcemRank))) 
			{
				ReturnResourcemRank _o_ = (ReturnResourcemRank)_o1_;
				if (result != _o_.result) return false;
				if (rank != _o_.rank) return false;
				if (score != _o_.score) return false;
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
			_hash_ += (int)rank;
			_hash_ += (int)score;
			// The list's hash joins the sum of the three ints, e.g. result 0, rank 2, score 100
			// contributes 102 before the list term.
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
			_sb_.Append(rank).Append(",");
			_sb_.Append(score).Append(",");
			// A List appends through its ToString, which gives the type name rather than the
			// entries.
			_sb_.Append(ranks).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
