/*
 * Carries a tid, an int result code and a UTF-8 rewards string, written and read in that order. On
 * receipt, Process always calls MainStart.Loading(false, 0) first. It then passes tid to the
 * DailyHYDView on GameStart.dailyHYDPanel, but only when result is 50000 and that panel is not
 * null. rewards travels on the wire but Process never reads it.
 */
namespace gnet {
using System;
using GNET.IO;
using GNET.Common;
public class Q_ReturnFinishQuest : GNET.IO.Protocol {
	public static readonly int PROTOCOL_TYPE = 262150;
	public static readonly int PROTOCOL_SIZE = 65535;
	public static readonly int PROTOCOL_PRIO = 1;

	static Q_ReturnFinishQuest() {
		// Register Protocol
		Q_ReturnFinishQuest proto = new Q_ReturnFinishQuest( );
		GNET.IO.Protocol.Register( PROTOCOL_TYPE, proto );
	}

	public int tid;
	public int result;
	public string rewards;
	
	public Q_ReturnFinishQuest() : base( PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) { 
		tid = 0;
		result = 0;
		rewards = string.Empty;
	}

	public Q_ReturnFinishQuest( int _tid_, int _result_, string _rewards_ ) : base( PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) { 
		tid = _tid_;
		result = _result_;
		// string.Copy throws ArgumentNullException on null, so callers must pass a non-null
		// rewards string; an empty one is fine.
		rewards = string.Copy(_rewards_);
	}

	public override void Process( GNET.IO.Manager manager, GNET.IO.Session session ) {
        // This call runs for every reply, whatever the result code, before the check below.
        MainStart.Loading(false, 0);
		// Any other result, for example 0, stops after the Loading call above. When dailyHYDPanel
		// is null, the handler is skipped even for 50000.
		if(result == 50000 && GameStart.dailyHYDPanel != null){
            DailyHYDView dailyView = GameStart.dailyHYDPanel.GetComponent<DailyHYDView>();
            dailyView.DailyFinishHandle(tid);
		}
	}

	public override int getType() { 
		return PROTOCOL_TYPE; 
	}

	public override Object Clone() { 
		return new Q_ReturnFinishQuest( tid, result, rewards ); 
	}

	public override GNET.Common.OctetsStream marshal( GNET.Common.OctetsStream _os_ ) { 
		_os_.marshal(tid);
		_os_.marshal(result);
		_os_.marshal(rewards, "UTF-8");
		return _os_; 
	}

	public override GNET.Common.OctetsStream unmarshal( GNET.Common.OctetsStream _os_ ) { 
		tid = (int)_os_.unmarshal_int();
		result = (int)_os_.unmarshal_int();
		rewards = _os_.unmarshal_String("UTF-8");
		return _os_; 
	}

	public override bool Equals( Object _o1_ ) { 
		if (_o1_ == this)
			return true;
		if (_o1_ == null)
			return false;
		
		if ( _o1_.GetType( ).Equals(typeof(Q_ReturnFinishQuest)) ) {
			Q_ReturnFinishQuest _o_ = (Q_ReturnFinishQuest)_o1_;
			if ( tid != _o_.tid ) return false;
			if ( result != _o_.result ) return false;
			if ( !rewards.Equals(_o_.rewards) ) return false;
			return true;
		}
		return false;
	}
    public override int GetHashCode()
    {
        int hc = 0;
        hc += this.tid;
        hc += this.result;
        hc += this.rewards.GetHashCode();
        return hc;
    }

	public override String ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder( );
		_sb_.Append("(");
		_sb_.Append(tid).Append(",");
		_sb_.Append(result).Append(",");
		// Rewards appear only as T plus their length. For example, tid 3, result 50000 and rewards
		// "ab" print (3,50000,T2,).
		_sb_.Append("T").Append(rewards.Length).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

} // Q_ReturnFinishQuest
}
