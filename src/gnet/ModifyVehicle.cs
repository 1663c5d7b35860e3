/*
 * Protocol carrying a vehicle id together with two lists of ints labelled adds and dels. It
 * registers a prototype under its type id and allows bodies up to 0xFFFF. marshal writes each list
 * as a count followed by its items, and unmarshal reads them back in the same order. Process is
 * empty, so this class only defines the message format, copying, equality and hashing.
 */
using System;
using System.Text;
using System.Collections.Generic;
using GNET.IO;
using GNET.Common;

namespace gnet
{
	public class ModifyVehicle : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 0x20008;
		public static readonly int PROTOCOL_SIZE = 0xFFFF;
		public static readonly int PROTOCOL_PRIO = 0x1;
		static ModifyVehicle() 
		{
			ModifyVehicle inst_ = new ModifyVehicle();
			Register(PROTOCOL_TYPE, inst_);
		}
		
		
		
		///
		/// <content> 默认构造函数.
		/// 
		/// </content>
		///
		public ModifyVehicle():base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			vid = (int)0;
			adds = new List<int>();
			dels = new List<int>();
		}
		
		///
		/// <content> 初始化构造函数.
		/// 
		/// </content>
		///
		public ModifyVehicle(int _vid_,List<int> _adds_,List<int> _dels_):base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			vid = (int)_vid_;
			// List copy constructors copy the elements, so later changes to the caller's lists do
			// not reach this protocol.
			adds = new List<int>(_adds_);
			dels = new List<int>(_dels_);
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
			return new ModifyVehicle(vid, adds, dels);
		}
		
		///
		/// <content>将数据semantics及其子类的数据semantics写入outputStream.</content>
		///
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(vid);
			// Each list is written as its count followed by its ints. For vid 7, adds [1,2] and
			// dels [] the body is 7, 2, 1, 2, 0.
			_os_.marshal(adds.Count);
			foreach (int _v_ in adds)
			{
				_os_.marshal(_v_);
			}
			_os_.marshal(dels.Count);
			foreach (int _v_ in dels)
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
			vid = _os_.unmarshal_int();
			{
				int _size_ = _os_.unmarshal_int();
				// A count of zero or less reads no items. Items are appended to adds, so the list
				// must start empty, as it does after the default constructor.
				while (_size_-- > 0)
				{
					int _v_ = _os_.unmarshal_int();
					adds.Add(_v_);
				}
			}
			{
				// The dels count comes directly after the last adds item, matching the order used
				// in marshal.
				int _size_ = _os_.unmarshal_int();
				while (_size_-- > 0)
				{
					int _v_ = _os_.unmarshal_int();
					dels.Add(_v_);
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
			if (Object.ReferenceEquals(_o1_.GetType(), typeof(ModifyVehicle)))
			{
				ModifyVehicle _o_ = (ModifyVehicle)_o1_;
				if (vid != _o_.vid) return false;
				// List contents are compared through Beans.Same, and the vid must match exactly.
				if (!Beans.Same(adds, _o_.adds)) return false;
				if (!Beans.Same(dels, _o_.dels)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
	    {
	        int _h_ = 0;
	        _h_ += vid;
	        // The hash is the sum of vid and the two list hashes, so it depends on all three
	        // fields.
	        _h_ += Beans.Hash(adds);
	        _h_ += Beans.Hash(dels);
	        return _h_;
	    }
		public override String ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(vid).Append(",");
			_sb_.Append(adds).Append(",");
			_sb_.Append(dels).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		///
		/// <content> 以下是用户自定义数据.</content>
		///
		
		public int vid;
		public List<int> adds;
		public List<int> dels;
	}
	
}
