/*
 * Carries the player's vehicle-related state as four beans: Vehicles, GiftBean, StatBean and
 * RoleItems. Each bean marshals and unmarshals itself, and this class only fixes their order:
 * info, gift, stat, item. Process logs the arrival time and hands the whole message to
 * GameUser.LoadChiefFromServer. Copies made through Clone or the field constructor clone each
 * bean.
 */
using System;

namespace gnet
{
    public class ReturnVehicleInfo : GNET.IO.Protocol
	{
        public static readonly int PROTOCOL_TYPE = 131076;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1;

        static ReturnVehicleInfo()
        {
            ReturnVehicleInfo p = new ReturnVehicleInfo();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, p);
        }

        public Vehicles info;
        public GiftBean gift;
        public StatBean stat;
        public RoleItems item;
        public ReturnVehicleInfo() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            // Empty beans are created because unmarshal fills existing objects in place and never
            // assigns new ones.
            info = new Vehicles();
            gift = new GiftBean();
            stat = new StatBean();
            item = new RoleItems();
        }

        public ReturnVehicleInfo( Vehicles _info_, GiftBean _gift_, StatBean _stat_, RoleItems _item_ ) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            // Every argument is dereferenced, so none may be null. Each cast assumes that bean's
            // Clone returns its own type.
            info = (Vehicles)_info_.Clone();
            gift = (GiftBean)_gift_.Clone();
            stat = (StatBean)_stat_.Clone();
            item = (RoleItems)_item_.Clone();
        }

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
        {
            // realtimeSinceStartup is the number of seconds since the application started. It
            // stamps when this reply was handled.
            UnityEngine.Debug.Log("===================== receive ReturnVehicleInfo at:" + UnityEngine.Time.realtimeSinceStartup);
            Singleton<GameUser>.Instance.LoadChiefFromServer(this);
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public override System.Object Clone()
        {
            // Passing the fields to the cloning constructor gives the copy its own bean instances.
            return new ReturnVehicleInfo(info, gift, stat, item);
        }

        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
        {
            // The bean order here must match unmarshal, because each bean's bytes follow the
            // previous one directly.
            _os_.marshal(info);
            _os_.marshal(gift);
            _os_.marshal(stat);
            _os_.marshal(item);
            return _os_;
        }

        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
        {
            // Decoding writes into the beans created by the constructor. Reading the same instance
            // twice therefore depends on how each bean's unmarshal treats existing content.
            info.unmarshal(_os_);
            gift.unmarshal(_os_);
            stat.unmarshal(_os_);
            item.unmarshal(_os_);
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this)
                return true;
            if (_o1_ == null)
                return false;
            if (System.Object.ReferenceEquals(_o1_.GetType(), typeof(ReturnVehicleInfo)))
            {
                ReturnVehicleInfo _o_ = (ReturnVehicleInfo)_o1_;
                if (!info.Equals(_o_.info)) return false;
                if (!gift.Equals(_o_.gift)) return false;
                if (!stat.Equals(_o_.stat)) return false;
                if (!item.Equals(_o_.item)) return false;
                return true;
            }
            return false; 
        }

        public override int GetHashCode() 
        {
            int _h_ = 0;
            // The result is the sum of the four bean hashes, which wraps on overflow.
            _h_ += info.GetHashCode();
            _h_ += gift.GetHashCode();
            _h_ += stat.GetHashCode();
            _h_ += item.GetHashCode();
            return _h_;
        }

        public override System.String ToString()
        {
            System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
            _s_.Append("(");
            // Append(object) uses each bean's own ToString.
            _s_.Append(info).Append(",");
            _s_.Append(gift).Append(",");
            _s_.Append(stat).Append(",");
            _s_.Append(item).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }
    }
}
