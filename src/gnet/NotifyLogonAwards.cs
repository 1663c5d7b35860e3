/*
 * Protocol that carries login-reward data: a result code, a count of login days and a map from int
 * keys to float values. It registers a prototype under its type id. marshal writes the map as a
 * count followed by key/value pairs, and unmarshal reads it back in that order. On arrival,
 * Process opens the reward panel and passes the whole protocol to it through Unity's SendMessage.
 */
using System;
using System.Text;
using System.Collections.Generic;
using GNET.IO;
using GNET.Common;

namespace gnet
{
	/// <content>
	/// 登录奖励通知
	/// </content>
	
	public class NotifyLogonAwards : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 0x20026;
		public static readonly int PROTOCOL_SIZE = 0xFFFF;
		public static readonly int PROTOCOL_PRIO = 0x1;
		static NotifyLogonAwards() 
		{
			NotifyLogonAwards inst_ = new NotifyLogonAwards();
			Register(PROTOCOL_TYPE, inst_);
		}
		
		
		
		///
		/// <content> 默认构造函数.
		/// 
		/// </content>
		///
		public NotifyLogonAwards():base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = (int)0;
			logdays = (int)0;
			awards = new Dictionary<int,float>();
		}
		
		///
		/// <content> 初始化构造函数.
		/// 
		/// </content>
		///
		public NotifyLogonAwards(int _result_,int _logdays_,Dictionary<int,float> _awards_):base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = (int)_result_;
			logdays = (int)_logdays_;
			// The Dictionary copy constructor copies the entries, so the caller's map can change
			// later without affecting this protocol.
			awards = new Dictionary<int,float>(_awards_);
		}

		public override void Process (GNET.IO.Manager manager, GNET.IO.Session session) {
			// The panel is opened first, and only then is its object checked for a logonaward
			// component.
			GameStart.TransmitDlg (GameStart.logonawardPanel);
			UnityEngine.GameObject obj = GameStart.logonawardPanel.gameObject;
			
			logonaward lo = obj.GetComponent<logonaward>();
			// Without a logonaward component the panel still opens but receives no data. With one,
			// SendMessage calls "Run" on the object's scripts and passes this protocol.
			if(lo != null)
			{
				obj.SendMessage("Run",this);
			}			
		}

		///
		/// <content>用来创建子类的实例.</content>
		///
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public override Object Clone()
		{
			return new NotifyLogonAwards(result, logdays, awards);
		}
		
		///
		/// <content>将数据semantics及其子类的数据semantics写入outputStream.</content>
		///
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(result);
			_os_.marshal(logdays);
			// Wire body: int result, int logdays, then the count and, for each entry, an int key
			// and a float value. For example, result 0, logdays 3 and {1: 2.5} give 0, 3, 1, 1,
			// 2.5.
			_os_.marshal(awards.Count);
			foreach (KeyValuePair<int,float> _pair_ in awards)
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
			result = _os_.unmarshal_int();
			logdays = _os_.unmarshal_int();
			{
				int _size_ = _os_.unmarshal_int();
				// Pairs are added with Dictionary.Add, which throws ArgumentException if the
				// stream repeats a key. Entries are added to the existing map, so a fresh instance
				// is expected.
				while (_size_-- > 0)
				{
					int _k_ = _os_.unmarshal_int();
					float _v_ = _os_.unmarshal_float();
					awards.Add(_k_, _v_);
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
			if (Object.ReferenceEquals(_o1_.GetType(), typeof(NotifyLogonAwards)))
			{
				NotifyLogonAwards _o_ = (NotifyLogonAwards)_o1_;
				if (result != _o_.result) return false;
				if (logdays != _o_.logdays) return false;
				// Both scalars must match exactly, and the maps are compared through Beans.Same.
				if (!Beans.Same(awards, _o_.awards)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
	    {
	        int _h_ = 0;
	        _h_ += result;
	        _h_ += logdays;
	        // Adds result, logdays and the hash of the map, so equal instances give the same sum.
	        _h_ += Beans.Hash(awards);
	        return _h_;
	    }
		public override String ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			_sb_.Append(logdays).Append(",");
			_sb_.Append(awards).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		///
		/// <content> 以下是用户自定义数据.</content>
		///
		
		public int result;
		public int logdays;
		public Dictionary<int,float> awards;
	}
	
}
