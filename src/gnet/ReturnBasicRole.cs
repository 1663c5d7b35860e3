/*
 * Carries a BasicRole record and an int leftgametime, and its Process drives a step in the login
 * flow on the shared GameUser. When GameUser's Status is OFFLINE, it resets the user and sends
 * RequestRoleInfo with flag 1, followed by RequestUserAchievementInfo. Otherwise it has the
 * manager send its cached protocols. In both cases the received data is then loaded into GameUser
 * through LoadBasicFromServer.
 */
namespace gnet{
using System;


using UnityEngine;

// protocol ReturnBasicRole
public class ReturnBasicRole : GNET.IO.Protocol
{
	public static readonly int PROTOCOL_TYPE = 131074; // 0x20002
	public static readonly int PROTOCOL_SIZE = 65535;
	public static readonly int PROTOCOL_PRIO = 1;

	public BasicRole role;
	public int leftgametime;

	public ReturnBasicRole () : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
		// The default constructor creates a BasicRole, because unmarshal fills the existing role
		// in place and would have nothing to fill without it.
		role = new BasicRole();
		leftgametime=0;
	}

	public ReturnBasicRole 
	(
		 BasicRole _role_
		,int _leftgametime_
	) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
		// Cloning the role keeps this message from sharing the caller's BasicRole object.
		role = (BasicRole)_role_.Clone();
		leftgametime = _leftgametime_;
	}

	static ReturnBasicRole()
	{
		// register protocol type instance.
		ReturnBasicRole stub = new ReturnBasicRole();
		GNET.IO.Protocol.Register(PROTOCOL_TYPE, stub);
	}

	// process function
	public override void Process(GNET.IO.Manager manager, GNET.IO.Session session) 
	{

		// Status is checked before LoadBasicFromServer runs, so the branch depends on the state
		// left by earlier traffic, not on this message.
		if(Singleton<GameUser>.Instance.Status == UserStatus.OFFLINE){
			// Reset runs before the requests and before the final load, so the data loaded at the
			// end is not wiped by it.
			Singleton<GameUser>.Instance.Reset();
			RequestRoleInfo	protocol = new RequestRoleInfo();	//	create protocol instance.
			protocol.flag	= 1;	//	pass parameters
			MainStart.manager.SendProtocol(protocol);
			MainStart.manager.SendProtocol(new RequestUserAchievementInfo());
		}else{
			// Any status other than OFFLINE takes this path, skipping the reset and the fresh
			// requests.
			MainStart.manager.SendAllCacheProtocol();
		}
		// This runs after either branch, so the received role is applied whether or not the user
		// was offline.
		Singleton<GameUser>.Instance.LoadBasicFromServer(this);
	}

	// return protocol type.
	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	// duplicate and return inner fields
	public override object Clone()
	{
		return new ReturnBasicRole(role, leftgametime);
	}

	public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
	{
		// The role is written first and leftgametime second; unmarshal depends on this order.
		_os_.marshal(role);
		_os_.marshal(leftgametime);
		return _os_; // return same object, it's a trick.
	}

	public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
	{
		role.unmarshal(_os_);
		leftgametime = _os_.unmarshal_int();
		return _os_; // return same object, it's a trick.
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
		{
			return true;
		}
		else if (_o1_ != null && _o1_.GetType().Equals(typeof(ReturnBasicRole)))
		{
			ReturnBasicRole _o_ = (ReturnBasicRole)_o1_;
			if (!role.Equals(_o_.role)) return false;
			if (leftgametime != _o_.leftgametime) return false;
			return true;
		} else 
		{
			return false; 
		} 
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		// The role's own hash is added to leftgametime; the sum may wrap without error.
		_h_ += this.role.GetHashCode();
		_h_ += this.leftgametime;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
		_s_.Append("("); 
		_s_.Append(this.role).Append(",");
		_s_.Append(this.leftgametime).Append(",");
		_s_.Append(")"); 
		return _s_.ToString(); 
	}
}
}
