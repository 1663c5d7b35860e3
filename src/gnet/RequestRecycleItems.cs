/*
 * Protocol message carrying a list of ints, sent as an int count followed by that many ints. The
 * static constructor registers a default instance under PROTOCOL_TYPE, and Clone copies the list
 * through the list constructor.
 */
namespace gnet {
	using System;
	using System.Text;
	using System.Collections.Generic;

	public class RequestRecycleItems : GNET.IO.Protocol
	{

		public static readonly new int PROTOCOL_TYPE = 131142;

		public static readonly int PROTOCOL_SIZE = 65535;

		public static readonly int PROTOCOL_PRIO = 1;

		public List<int> items;


		public RequestRecycleItems() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			items = new List<System.Int32>();
		}

		public RequestRecycleItems(List<int> _items_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			// Copies the elements into a new list, so later changes to the caller's list do not
			// reach this instance; a null argument throws.
			items = new List<System.Int32>(_items_);
		}

		static RequestRecycleItems()
		{
			RequestRecycleItems p = new RequestRecycleItems();
			Register(PROTOCOL_TYPE, p);
		}

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public override object Clone()
		{
			return new RequestRecycleItems(items);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(this.items.Count);
			foreach (System.Int32 _v_ in items)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}

		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			// Reads the count, then that many ints, appending to the current list rather than
			// replacing it; a count of 0 or less reads nothing more. For example, a count of 2
			// followed by 10 and 20 adds [10, 20].
			for (int _n_ = _os_.unmarshal_int(); _n_ > 0; _n_--)
			{
				System.Int32 _v_; _v_ = _os_.unmarshal_int();
				items.Add(_v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			if (Object.ReferenceEquals(_o1_.GetType(), typeof(RequestRecycleItems)))
			{
				RequestRecycleItems _o_ = (RequestRecycleItems)_o1_;
				if (!GNET.Common.Beans.Same(items, _o_.items)) return false;
				return true;
			}

			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += GNET.Common.Beans.Hash(items);
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			// Appends the list's own ToString, which List<int> does not override, so the type name
			// is printed rather than the elements.
			_s_.Append(items).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

	}
}
