/*
 * Carries a result code plus two ints, rank and num, and passes them to the resource tab view.
 * marshal and unmarshal use the same three-int layout: result, rank, num. Process clears the
 * loading indicator. On success it looks for a Zhankuang component at 'ziyuantab' under
 * GameStart.CDMPanel and, if one is found, calls SetResourceRank with this message. On failure it
 * shows the server text for the code.
 */
using System;
using System.Text;
using GNET.Common;

namespace gnet
{
	/// <summary>
	/// 资源排名返回
	/// </summary>
	public class ReturnResourceRank : GNET.IO.Protocol
	{
		/// <summary>
		/// 协议类型
		/// </summary>
		public static readonly int PROTOCOL_TYPE = 131275;

		/// <summary>
		/// size最大值
		/// </summary>
		public static readonly int PROTOCOL_SIZE = 256;

		/// <summary>
		/// 协议优先级
		/// </summary>
		public static readonly int PROTOCOL_PRIO = 1;

		public int result;
		/// <summary>
		/// Not read in Process; rank and num reach the view only through the message handed to
		/// SetResourceRank.
		/// </summary>
		public int rank;
		public int num;

		///
		/// 默认构造函数
		///
		public ReturnResourceRank() : base(ReturnResourceRank.PROTOCOL_TYPE, ReturnResourceRank.PROTOCOL_SIZE, ReturnResourceRank.PROTOCOL_PRIO)
		{
			result = 0;
			rank = 0;
			num = 0;
		}
		/// <summary>
		/// 用指定值构造的协议
		/// </summary>
		public ReturnResourceRank(int _result_, int _rank_, int _num_) : base(ReturnResourceRank.PROTOCOL_TYPE, ReturnResourceRank.PROTOCOL_SIZE, ReturnResourceRank.PROTOCOL_PRIO)
		{
			this.result = _result_;
			this.rank = _rank_;
			this.num = _num_;
		}

		/// <summary>
		/// 注册协议
		/// </summary>
		static ReturnResourceRank()
		{
			ReturnResourceRank _proto_ = new ReturnResourceRank();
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
				Zhankuang zhankuang = FuckUtils.FetchControl<Zhankuang>(GameStart.CDMPanel.transform, "ziyuantab");
				// If no Zhankuang is found at that path, the reply is dropped without any message.
				if (null != zhankuang)
				{
					zhankuang.SetResourceRank(this);
				}
			}
			else
			{
				// Only failures show text; a success gives no popup.
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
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
			return new ReturnResourceRank(result, rank, num);
		}

		/// <summary>
		/// 协议参数的系列化
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			// Three fixed ints keep this message small; the order must match unmarshal exactly.
			_os_.marshal(result);
			_os_.marshal(rank);
			_os_.marshal(num);
			return _os_;
		}

		/// <summary>
		/// 协议参数的系列反化
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
			rank = _os_.unmarshal_int();
			num = _os_.unmarshal_int();
			return _os_;
		}

		/// <summary>
		/// 协议是否相等的判断
		/// </summary>
		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			if (_o1_.GetType().Equals(typeof(ReturnResourceRank))) 
			{
				ReturnResourceRank _o_ = (ReturnResourceRank)_o1_;
				if (result != _o_.result) return false;
				if (rank != _o_.rank) return false;
				if (num != _o_.num) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// 求协议的hashcode
		/// </summary>
		public override int GetHashCode() 
		{
			// Plain sum of the fields, e.g. result 0, rank 3, num 40 gives 43; rank 4, num 39 also
			// gives 43, so different messages can share a hash while Equals still tells them
			// apart.
			int _hash_ = 0;
			_hash_ += (int)result;
			_hash_ += (int)rank;
			_hash_ += (int)num;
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
			_sb_.Append(num).Append(",");
			// Result, rank and num are each followed by a comma before the closing bracket, e.g.
			// "(0,3,40,)".
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
