/*
 * Defines a message carrying two integers, index and chat_id, and registers a prototype under its
 * type code with the Protocol registry. Both fields travel through an OctetsStream in declaration
 * order. Equals, GetHashCode and ToString all cover both fields.
 */
namespace gnet
{
	using Protocol		= GNET.IO.Protocol;
	using Manager		= GNET.IO.Manager;
	using Session		= GNET.IO.Session;
	using OctetsStream	= GNET.Common.OctetsStream;
	using System;

    public class RequestGetChat : Protocol
    {
		public static readonly int PROTOCOL_TYPE = 131207;

		public static readonly int PROTOCOL_SIZE = 32;

		public static readonly int PROTOCOL_PRIO = 1;

		public int index;
		public int chat_id;

		static RequestGetChat()
		{
			RequestGetChat obj = new RequestGetChat();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, obj);
		}

		public RequestGetChat() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			index	= 0;
			chat_id	= 0;
		}

		public RequestGetChat(int _index_, int _chat_id_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			index	= _index_;
			chat_id	= _chat_id_;
		}

		public override void Process(Manager manager, Session session)				
		{
			// Do Nothing
		}

        public override int getType() { return PROTOCOL_TYPE; }

		public override System.Object Clone()
		{
			return new RequestGetChat(this.index, this.chat_id);
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(index);
			_os_.marshal(chat_id);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			index						= _os_.unmarshal_int();
			chat_id						= _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			if (System.Object.ReferenceEquals(_o1_.GetType(), typeof(RequestGetChat)))
			{
				RequestGetChat _o_ = (RequestGetChat)_o1_;
				if (index != _o_.index) return false;
				if (chat_id != _o_.chat_id) return false;
				return true;
			}

			return false;
		}
		/// <summary>
		/// Adds the two fields, so index 2 with chat_id 7 and index 7 with chat_id 2 both hash to
		/// 9. Such collisions are allowed, because unequal objects may share a hash while equal
		/// ones always match. The sum wraps on overflow unless checked arithmetic is on.
		/// </summary>
		public override int GetHashCode()
        {
			int _h_ = 0;
			_h_ += index;
			_h_ += chat_id;
			return _h_;
        }
		/// <summary>
		/// Each value is followed by a comma, so the example above prints as (2,7,).
		/// </summary>
		public override string ToString()
        {
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(index).Append(",");
			_s_.Append(chat_id).Append(",");
			_s_.Append(")");
			return _s_.ToString();
        }
	}
}
