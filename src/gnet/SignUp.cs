/*
 * Defines the sign-up request message: a Protocol subclass holding two ints, four text fields and
 * two shorts. Its static constructor registers it under type 65561 the first time the class is
 * used. marshal writes the fields to an OctetsStream in a fixed order, and unmarshal reads them
 * back in that same order, so the two must change together. Clone, Equals and GetHashCode all
 * cover every field, and ToString prints each text field only as its length.
 */
using System;
using System.Text;
using GNET;
using GNET.Common;
using GNET.IO;
using UnityEngine;


namespace gnet 
{
    public class SignUp : Protocol
    {
	    /// <summary>
	    /// Identifier used both for registration in the static constructor and as the value getType
	    /// returns.
	    /// </summary>
	    public static readonly int PROTOCOL_TYPE = 65561;
	    /// <summary>
	    /// Passed to the Protocol base constructor together with the type and PROTOCOL_PRIO.
	    /// </summary>
	    public static readonly int PROTOCOL_SIZE = 256;
	    public static readonly int PROTOCOL_PRIO = 1;
	
	    public int cid;
	    public int sid;
        public string account;
        public string password;
        public string email;
        public string identity;
        public short sex;
        public short age ;
	
	    /// <summary>
	    /// Starts every text field as an empty string rather than null, so Equals, GetHashCode and
	    /// ToString can call members on them right after construction or registration.
	    /// </summary>
	    public SignUp() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	    {
		    cid = (int)0;
		    sid = (int)0;
            account = string.Empty;
            password = string.Empty;
            email = string.Empty;
            identity = string.Empty;
            sex = 0;
            age = 0;

	    }
	
	    /// <summary>
	    /// string.Copy throws ArgumentNullException for a null argument, so all four text arguments
	    /// must be non-null.
	    /// </summary>
	    public SignUp(int _cid_, int _sid_, string _account_, string _password_, string _email_, string _identity_, short _sex_, short _age_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	    {
		    cid = _cid_;
		    sid = _sid_;
            account = string.Copy(_account_);
            password = string.Copy(_password_);
            email = string.Copy(_email_);
            identity = string.Copy(_identity_);
            sex = _sex_;
            age = _age_;
	    }
	
	    /// <summary>
	    /// Runs once, before the class is first used, and passes a default-built prototype to
	    /// Register under PROTOCOL_TYPE.
	    /// </summary>
	    static SignUp()
	    {
		    SignUp instance = new SignUp();
		    Register(PROTOCOL_TYPE, instance);
	    }
	
	    /// <summary>
	    /// Empty body, so receiving this message triggers no action inside this class.
	    /// </summary>
	    public override void Process(Manager manager, Session session)
	    {
	    }
	
	    public override int getType()
	    {
		    return PROTOCOL_TYPE;
	    }
	
	    public override System.Object Clone()
	    {
            return new SignUp(cid, sid, account, password, email, identity, sex, age);
	    }
	
	    /// <summary>
	    /// Wire order is cid, sid, the four strings as UTF-8, then sex and age as shorts; unmarshal
	    /// reads them in exactly this order.
	    /// </summary>
	    public override OctetsStream marshal(OctetsStream _os_)
	    {
		    _os_.marshal(cid);
		    _os_.marshal(sid);
            _os_.marshal(account, "UTF-8");
            _os_.marshal(password, "UTF-8");
            _os_.marshal(email, "UTF-8");
            _os_.marshal(identity, "UTF-8");
            _os_.marshal(sex);
            _os_.marshal(age);
		    return _os_;
	    }
	
	    public override OctetsStream unmarshal(OctetsStream _os_)
	    {
		    cid = (int)_os_.unmarshal_int();
		    sid = (int)_os_.unmarshal_int();
            account = _os_.unmarshal_String("UTF-8");
            password = _os_.unmarshal_String("UTF-8");
            email = _os_.unmarshal_String("UTF-8");
            identity = _os_.unmarshal_String("UTF-8");
            sex = (short)_os_.unmarshal_short();
            age = (short)_os_.unmarshal_short();
		    return _os_;
	    }
	
	    public override bool Equals(System.Object _o1_)
	    {
		    if (_o1_ == this)
			    return true;
		    if (_o1_ == null)
			    return false;
		    if (object.ReferenceEquals(_o1_.GetType(), this.GetType()))
		    {
                SignUp _o_ = (SignUp)_o1_;
			    if (cid != _o_.cid) return false;
			    if (sid != _o_.sid) return false;
			    if (!account.Equals(_o_.account)) return false;
			    if (!password.Equals(_o_.password)) return false;
			    if (!email.Equals(_o_.email)) return false;
			    if (!identity.Equals(_o_.identity)) return false;
			    if (sex != _o_.sex) return false;
			    if (age != _o_.age) return false;
			    return true;
		    }
		    else
			    return false;
	    }
	
	    /// <summary>
	    /// Sums the fields, with int addition wrapping in the default unchecked context; two
	    /// objects whose values merely swap between fields get the same hash, and Equals still
	    /// tells them apart.
	    /// </summary>
	    public override int GetHashCode()
	    {
		    int _h_ = 0;
		    _h_ += (int)cid;
		    _h_ += (int)sid;
		    _h_ += account.GetHashCode();
		    _h_ += password.GetHashCode();
		    _h_ += email.GetHashCode();
		    _h_ += identity.GetHashCode();
		    _h_ += (int)sex;
		    _h_ += (int)age;
		    return _h_;
	    }
	
	    /// <summary>
	    /// For cid 1, sid 2, account "abc", password "secret", empty email and identity, sex 1 and
	    /// age 20 this yields "(1,2,T3,T6,T0,T0,1,20,)", so no text content reaches the output.
	    /// </summary>
	    public override System.String ToString()
	    {
		    System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
		    _s_.Append("(");
		    _s_.Append((int)cid).Append(",");
		    _s_.Append((int)sid).Append(",");
		    _s_.Append("T").Append(account.Length).Append(",");
		    _s_.Append("T").Append(password.Length).Append(",");
		    _s_.Append("T").Append(email.Length).Append(",");
		    _s_.Append("T").Append(identity.Length).Append(",");
		    _s_.Append((int)sex).Append(",");
		    _s_.Append((int)age).Append(",");
		    _s_.Append(")");
		    return _s_.ToString();
	    }
    }


}
