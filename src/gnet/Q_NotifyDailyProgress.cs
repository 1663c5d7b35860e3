/*
 * Protocol carrying an int id and a map from int keys to float values. It registers a prototype
 * under its type id and allows bodies up to 0xFFFF. marshal writes the id, then the map's count
 * and each key/value pair, and unmarshal reads them back in the same order. Process is empty, so
 * handling a received instance is left to other code.
 */
using System;
using System.Text;
using System.Collections.Generic;
using GNET.IO;
using GNET.Common;

namespace gnet
{
	/// <content>
	/// 通知每日任务进度
	/// </content>
	
	public class Q_NotifyDailyProgress : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 0x4000A;
		public static readonly int PROTOCOL_SIZE = 0xFFFF;
		public static readonly int PROTOCOL_PRIO = 0x1;
		static Q_NotifyDailyProgress() 
		{
			Q_NotifyDailyProgress inst_ = new Q_NotifyDailyProgress();
			Register(PROTOCOL_TYPE, inst_);
		}
		
		
		
		///
		/// <content> 默认构造函数.
		/// 
		/// </content>
		///
		public Q_NotifyDailyProgress():base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			id = (int)0;
			tasks = new Dictionary<int,float>();
		}
		
		///
		/// <content> 初始化构造函数.
		/// 
		/// </content>
		///
		public Q_NotifyDailyProgress(int _id_,Dictionary<int,float> _tasks_):base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			id = (int)_id_;
			// The Dictionary copy constructor copies the entries, so Clone returns an instance
			// whose map is independent of the source's.
			tasks = new Dictionary<int,float>(_tasks_);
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
			return new Q_NotifyDailyProgress(id, tasks);
		}
		
		///
		/// <content>将数据semantics及其子类的数据semantics写入outputStream.</content>
		///
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(id);
			// Wire body for id 2 and {5: 0.5} is 2, 1, 5, 0.5: the id, the count, then each int
			// key followed by its float value.
			_os_.marshal(tasks.Count);
			foreach (KeyValuePair<int,float> _pair_ in tasks)
			{
				_os_.marshal(_pair_.Key);
				_os_.marshal(_pair_.Value);
			}
			return _os_;
		}
		
		///
		/// <content>从inputStream读取semantics及其子类的数据semantics，覆盖semantics中原来的内容.</content>
		///
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			id = _os_.unmarshal_int();
			{
				int _size_ = _os_.unmarshal_int();
				// A count of zero or less adds nothing. Dictionary.Add throws ArgumentException if
				// the stream repeats a key or the map already holds it.
				while (_size_-- > 0)
				{
					int _k_ = _os_.unmarshal_int();
					float _v_ = _os_.unmarshal_float();
					tasks.Add(_k_, _v_);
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
			if (Object.ReferenceEquals(_o1_.GetType(), typeof(Q_NotifyDailyProgress)))
			{
				Q_NotifyDailyProgress _o_ = (Q_NotifyDailyProgress)_o1_;
				if (id != _o_.id) return false;
				// The id must match exactly, and the maps are compared through Beans.Same.
				if (!Beans.Same(tasks, _o_.tasks)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
	    {
	        int _h_ = 0;
	        _h_ += id;
	        // Sums the id and the map hash, so instances that compare equal produce the same hash.
	        _h_ += Beans.Hash(tasks);
	        return _h_;
	    }
		public override String ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(id).Append(",");
			_sb_.Append(tasks).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		///
		/// <content> 以下是用户自定义数据.</content>
		///
		
		public int id;
		public Dictionary<int,float> tasks;
	}
	
}
