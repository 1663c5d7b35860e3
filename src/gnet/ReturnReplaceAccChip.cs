/*
 * Carries the server's answer to a request that uses up several items and yields one new one, and
 * applies that answer to the local inventory. The static constructor registers a default instance
 * under PROTOCOL_TYPE. marshal and unmarshal share one wire order: result, then a count-prefixed
 * accidlist, then newaccid. On success, Process lowers by one the count in the user's designs
 * dictionary for each listed id, raises the count for newaccid by one and dispatches an update
 * event. On failure it shows the server text for the code, and both paths end by clearing the
 * loading indicator.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GNET.Common;

namespace gnet
{
	/// <summary>
	/// 回收不同配件返回
	/// </summary>
	public class ReturnReplaceAccChip : GNET.IO.Protocol
	{
		/// <summary>
		/// 协议类型
		/// </summary>
		public static readonly int PROTOCOL_TYPE = 131266;

		/// <summary>
		/// size最大值
		/// </summary>
		public static readonly int PROTOCOL_SIZE = 65535;

		/// <summary>
		/// 协议优先级
		/// </summary>
		public static readonly int PROTOCOL_PRIO = 1;

		/// <summary>
		/// Compared with ErrorCode.ERR_SUCCESS in Process; any other value is passed to
		/// ServerCodeDB.GetCodeInfo for display.
		/// </summary>
		public int result;
		/// <summary>
		/// Ids whose counts Process lowers by one per occurrence, so a repeated id is lowered
		/// repeatedly, e.g. [5, 5] takes designs[5] from 3 to 1.
		/// </summary>
		public List<int> accidlist;
		/// <summary>
		/// Id whose count Process raises by one, after adding it with count 0 if it is absent.
		/// </summary>
		public int newaccid;

		///
		/// 默认构造函数
		///
		public ReturnReplaceAccChip() : base(ReturnReplaceAccChip.PROTOCOL_TYPE, ReturnReplaceAccChip.PROTOCOL_SIZE, ReturnReplaceAccChip.PROTOCOL_PRIO)
		{
			result = 0;
			accidlist = new List<int>();
			newaccid = 0;
		}
		/// <summary>
		/// 用指定值构造的协议
		/// </summary>
		public ReturnReplaceAccChip(int _result_, List<int> _accidlist_, int _newaccid_) : base(ReturnReplaceAccChip.PROTOCOL_TYPE, ReturnReplaceAccChip.PROTOCOL_SIZE, ReturnReplaceAccChip.PROTOCOL_PRIO)
		{
			this.result = _result_;
			// Copies the list so later changes to the caller's list do not reach this message;
			// Clone depends on this to return an independent list.
			this.accidlist = new List<int>(_accidlist_);
			this.newaccid = _newaccid_;
		}

		/// <summary>
		/// 注册协议
		/// </summary>
		static ReturnReplaceAccChip()
		{
			ReturnReplaceAccChip _proto_ = new ReturnReplaceAccChip();
			// Registering a default instance lets incoming messages carrying PROTOCOL_TYPE be
			// matched to this class; it runs once, when the class is first touched.
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, _proto_);
		}

		/// <summary>
		/// 协议被接收到时候的逻辑
		/// </summary>
		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{
            if (result == (int)ErrorCode.ERR_SUCCESS)
            {
                for (int i = 0; i < accidlist.Count; i++)
                {
                    // Ids not present in designs are skipped rather than added, so no count is
                    // created below zero from nothing.
                    if (Singleton<GameUser>.Instance.m_item.designs.ContainsKey(accidlist[i]))
                        Singleton<GameUser>.Instance.m_item.designs[accidlist[i]]--;
                }
                // Ensures the key exists so the increment below cannot throw KeyNotFoundException;
                // a new id goes 0 to 1.
                if (!Singleton<GameUser>.Instance.m_item.designs.ContainsKey(newaccid))
                    Singleton<GameUser>.Instance.m_item.designs.Add(newaccid, 0);
                Singleton<GameUser>.Instance.m_item.designs[newaccid]++;
                // Dispatched only after all counts have changed, so listeners that read designs
                // see the final values.
                Messenger.DispatchEvent("DUIHUANMODULE_UPDATEVIEW");//通知界面显示
            }
            else
            {
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
            }
			// Sits outside both branches so the loading indicator is cleared whatever the result.
			MainStart.Loading(false);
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
			return new ReturnReplaceAccChip(result, accidlist, newaccid);
		}

		/// <summary>
		/// 协议参数的系列化
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(result);
			// The count goes before the elements so unmarshal knows how many ints to read before
			// newaccid.
			_os_.marshal(accidlist.Count);
			foreach (int _v_ in accidlist)
			{
				_os_.marshal(_v_);
			}
			_os_.marshal(newaccid);
			return _os_;
		}

		/// <summary>
		/// 协议参数的系列反化
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
			// Reads the count, then that many ints; a count of zero or less reads none. Entries
			// are added to whatever accidlist already holds.
			for (int _size_ = _os_.unmarshal_int(); _size_ > 0; --_size_)
			{
				int _v_ = _os_.unmarshal_int();
				accidlist.Add(_v_);
			}
			newaccid = _os_.unmarshal_int();
			return _os_;
		}

		/// <summary>
		/// 协议是否相等的判断
		/// </summary>
		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			if (_o1_.GetType().Equals(typeof(ReturnReplaceAccChip))) 
			{
				ReturnReplaceAccChip _o_ = (ReturnReplaceAccChip)_o1_;
				if (result != _o_.result) return false;
				if (!Beans.Same(accidlist, _o_.accidlist)) return false;
				if (newaccid != _o_.newaccid) return false;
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
			// Sum of the field hashes, so equal messages get equal hashes.
			_hash_ += (int)Beans.Hash(accidlist);
			_hash_ += (int)newaccid;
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
			// Appending a List uses its ToString, which gives the type name rather than the
			// elements.
			_sb_.Append(accidlist).Append(",");
			_sb_.Append(newaccid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
