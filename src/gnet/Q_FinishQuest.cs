/*
 * Protocol carrying one list of int ids, which marshal writes as a count followed by the ids. It
 * registers a prototype under its type id and allows bodies up to 0xFFFF. Process is empty, so on
 * the client this class only defines the list's serialization, cloning, equality and hash.
 */
using System;
using System.Text;
using System.Collections.Generic;
using GNET.IO;
using GNET.Common;

namespace gnet
{
	/// <content>
	/// 客户端任务协议
	/// </content>
	
	public class Q_FinishQuest : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 0x40005;
		public static readonly int PROTOCOL_SIZE = 0xFFFF;
		public static readonly int PROTOCOL_PRIO = 0x1;
		static Q_FinishQuest() 
		{
			Q_FinishQuest inst_ = new Q_FinishQuest();
			Register(PROTOCOL_TYPE, inst_);
		}
		
		
		
		///
		/// <content> 默认构造函数.
		/// 
		/// </content>
		///
		public Q_FinishQuest():base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			tids = new List<int>();
		}
		
		///
		/// <content> 初始化构造函数.
		/// 
		/// </content>
		///
		public Q_FinishQuest(List<int> _tids_):base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			// The list copy constructor copies the ids, so Clone and callers do not share the same
			// list.
			tids = new List<int>(_tids_);
		}
				
		public override void Process (GNET.IO.Manager manager, GNET.IO.Session session) {}
		
		///
		/// <content>用来创建子类的实例.</content>
		///
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public override Object Clone()
		{
			return new Q_FinishQuest(tids);
		}
		
		///
		/// <content>将数据semantics及其子类的数据semantics写入outputStream.</content>
		///
		public override OctetsStream marshal(OctetsStream _os_)
		{
			// For tids [10, 20] the body is 2, 10, 20. An empty list writes only a count of 0.
			_os_.marshal(tids.Count);
			foreach (int _v_ in tids)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}
		
		///
		/// <content>从inputStream读取semantics及其子类的数据semantics，覆盖semantics中原来的内容.</content>
		///
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			{
				int _size_ = _os_.unmarshal_int();
				// A count of zero or less reads nothing. Ids are appended to tids, so unmarshal
				// expects the empty list a new instance starts with.
				while (_size_-- > 0)
				{
					int _v_ = _os_.unmarshal_int();
					tids.Add(_v_);
				}
			}
			return _os_;
		}
		
		public override Boolean Equals(Object _o1_)
		{
			if (_o1_ == this)
			   return true;
			if (_o1_ == null)
			   return false;
			if (Object.ReferenceEquals(_o1_.GetType(), typeof(Q_FinishQuest)))
			{
				Q_FinishQuest _o_ = (Q_FinishQuest)_o1_;
				// Equality depends only on the id list, compared through Beans.Same.
				if (!Beans.Same(tids, _o_.tids)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
	    {
	        int _h_ = 0;
	        // The hash is just the hash of the list, matching the single field that Equals
	        // compares.
	        _h_ += Beans.Hash(tids);
	        return _h_;
	    }
		public override String ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(tids).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		///
		/// <content> 以下是用户自定义数据.</content>
		///
		
		public List<int> tids;
	}
	
}
