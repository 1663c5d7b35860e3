/*
 * Carries a QuestsBean. On receipt, it installs that bean as the quest data on the GameUser
 * singleton and then calls CheckDailyTask on the DailyHyd component found under the menu panel.
 * unmarshal fills the bean created by the constructor in place, so that same instance is the one
 * handed to the singleton.
 */
namespace gnet {
using System;
using GNET.IO;
using GNET.Common;
public class Q_ReturnQuests : GNET.IO.Protocol {
	public static readonly int PROTOCOL_TYPE = 262146;
	public static readonly int PROTOCOL_SIZE = 65535;
	public static readonly int PROTOCOL_PRIO = 1;

	static Q_ReturnQuests() {
		// Register Protocol
		Q_ReturnQuests proto = new Q_ReturnQuests( );
		GNET.IO.Protocol.Register( PROTOCOL_TYPE, proto );
	}

	public QuestsBean quests;

	public Q_ReturnQuests() : base( PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) { 
		quests = new QuestsBean();
	}

	public Q_ReturnQuests( QuestsBean _quests_ ) : base( PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) { 
		// The argument is cloned, so a message built this way does not share the caller's bean.
		quests = (QuestsBean)_quests_.Clone();
	}

	public override void Process( GNET.IO.Manager manager, GNET.IO.Session session ) {
        // This stores the message's own instance, not a clone, so the singleton and this message
        // share one QuestsBean. The assignment happens before CheckDailyTask runs.
        Singleton<GameUser>.Instance.m_quest = quests;
		// There is no null check here. GameStart.menuPanel and a child at Sprite/huoyuedu with a
		// DailyHyd component must all exist when this arrives, or the call chain throws.
		DailyHyd dailyHyd = GameStart.menuPanel.transform
			.Find("Sprite/huoyuedu").GetComponent<DailyHyd>();
		dailyHyd.CheckDailyTask();
	}

	public override int getType() { 
		return PROTOCOL_TYPE; 
	}

	public override Object Clone() { 
		return new Q_ReturnQuests( quests ); 
	}

	public override GNET.Common.OctetsStream marshal( GNET.Common.OctetsStream _os_ ) { 
		_os_.marshal(quests);
		return _os_; 
	}

	public override GNET.Common.OctetsStream unmarshal( GNET.Common.OctetsStream _os_ ) { 
		quests.unmarshal( _os_ );
		return _os_; 
	}

	public override bool Equals( Object _o1_ ) { 
		if (_o1_ == this)
			return true;
		if (_o1_ == null)
			return false;
		
		if ( _o1_.GetType( ).Equals(typeof(Q_ReturnQuests)) ) {
			Q_ReturnQuests _o_ = (Q_ReturnQuests)_o1_;
			if ( !quests.Equals(_o_.quests) ) return false;
			return true;
		}
		return false;
	}
    public override int GetHashCode()
    {
        int hc = 0;
        hc += this.quests.GetHashCode();
        return hc;
    }

	public override String ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder( );
		_sb_.Append("(");
		_sb_.Append(quests).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

} // Q_ReturnQuests
}
