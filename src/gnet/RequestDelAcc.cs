/*
 * Carries a list of integer ids, aids, as a registered protocol message. The static constructor
 * registers a default prototype. marshal writes the count followed by each id, and unmarshal reads
 * a count and then that many ints. The list constructor copies its argument, so Clone yields an
 * instance with its own list. Equals and GetHashCode delegate list comparison and hashing to
 * Beans.
 */
using System;
using System.Text;
using System.Collections.Generic;
using GNET.Common;
using GNET.IO;

namespace gnet
{
	public class RequestDelAcc : Protocol 
	{
		public static readonly int PROTOCOL_TYPE = 131177;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public List<int> aids;

		public RequestDelAcc() 
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			aids = new List<int>();
		}

		public RequestDelAcc(List<int> _aids_) 
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			aids = new List<int>(_aids_);
		}

		static RequestDelAcc() 
		{ 
			RequestDelAcc instance = new RequestDelAcc(); 
			Protocol.Register(PROTOCOL_TYPE, instance); 
		} 

		public override void Process(Manager manager, Session session) 
		{
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public override Object Clone()
		{
			return new RequestDelAcc(aids);
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(aids.Count);
			foreach (int _v_ in aids)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}

		/// <summary>
		/// Entries are appended to whatever aids already holds rather than replacing it; a count of
		/// zero or less adds nothing.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			for (int _n_ = _os_.unmarshal_int(); _n_ > 0; _n_--)
			{
				int _v_ = _os_.unmarshal_int();
				aids.Add(_v_);
			}
			return _os_;
		}

		public override bool Equals(Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			if (_o1_.GetType() == typeof(RequestDelAcc))
			{
				RequestDelAcc _o_ = (RequestDelAcc) _o1_;
				if (!Beans.Same(aids, _o_.aids)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _hc_ = 0;
			_hc_ += Beans.Hash(aids);
			return _hc_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// Appending a List<int> uses its default ToString, which gives the type name rather
			// than the ids.
			_sb_.Append(aids).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
