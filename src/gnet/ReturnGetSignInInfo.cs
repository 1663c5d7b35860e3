/*
 * Decodes the sign-in reply (month, flags, day counts and a list of SignInAwards) and, on success,
 * opens the sign-in panel and fills it from this message. The award list is sent as a count
 * followed by each SignInAwards marshalled in turn. unmarshal builds a fresh element per entry
 * before decoding into it. Process shares state with QianDaoPanel through its static buqianCount
 * and hands the whole message to the panel's SetData.
 */
using System;
using System.Text;
using System.Collections.Generic;
using GNET.Common;
using GNET.IO;
using UnityEngine;

namespace gnet {
	public class ReturnGetSignInInfo : Protocol {
		public static readonly new int PROTOCOL_TYPE= 131151;
		public static readonly new int PROTOCOL_SIZE = 65535;
		public static readonly new int PROTOCOL_PRIO = 1;
		
		// protocol fileds:
		public int result;
		public int month;
		public int signinflag;
		public int signinday;
		public int supplementday;
		public int supplementedday;
		public List<SignInAwards> signinawards;
		
		public ReturnGetSignInInfo() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
			result = 0;
			month = 0;
			signinflag = 0;
			signinday = 0;
			supplementday = 0;
			supplementedday = 0;
			signinawards = new List<SignInAwards>();
		}
		
		public ReturnGetSignInInfo( int _result_, int _month_, int _signinflag_, int _signinday_, int _supplementday_, int _supplementedday_, List<SignInAwards> _signinawards_ ) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
			this.result = _result_;
			this.month = _month_;
			this.signinflag = _signinflag_;
			this.signinday = _signinday_;
			this.supplementday = _supplementday_;
			this.supplementedday = _supplementedday_;
			// Copies the list itself but not its SignInAwards elements, so Clone's result shares
			// the award objects with the original.
			this.signinawards = new List<SignInAwards>(_signinawards_);
		}
		
		static ReturnGetSignInInfo() {
			ReturnGetSignInInfo temp = new ReturnGetSignInInfo();
			Protocol.Register(PROTOCOL_TYPE, temp);
		}
		
		public override void Process(Manager manager, Session session) {
			// Loading is cleared here on success; ShowError clears it on an error reply.
			if (result == 50000) {
				MainStart.Loading (false);
				Debug.Log ("ReturnGetSignInInfo. "+signinflag);
				// A signinflag of -1 ends processing after the loading indicator is cleared and
				// the log line written, so the panel is neither shown nor updated.
				if (signinflag == -1) {
					return;
				}
				UIPlayTween up = GameStart.qiandaoPanel.GetComponent<UIPlayTween>();
				Transform sv = GameStart.qiandaoPanel.transform.Find("sv");	
				// The scroll view stays hidden while the panel's tween plays. The delegate added
				// below shows it again, and resets its position and clip offset, only once the
				// tween's onFinished fires.
				sv.gameObject.SetActive(false);
				
				// Position and clip offset are restored together when the view reappears, putting
				// it back at (0,186,0) with clipOffset (0,-224) whatever scroll state it had
				// before.
				EventDelegate.Add(up.onFinished, delegate() {
					sv.gameObject.SetActive(true);
					sv.localPosition = new Vector3(0,186,0);
					sv.GetComponent<UIPanel>().clipOffset = new Vector2(0,-224);
				});
				
				GameStart.TransmitDlg(GameStart.qiandaoPanel);
				// buqianCount is a static on QianDaoPanel and is assigned before SetData runs, so
				// SetData and any other reader see this reply's supplementedday.
				QianDaoPanel.buqianCount = supplementedday;
				GameStart.qiandaoPanel.GetComponent<QianDaoPanel>().SetData(this);
				
			}else{
				MainStart.ShowError (ServerCodeDB.GetCodeInfo (result), null);
			} 
		}
		
		public override int getType() {
			return PROTOCOL_TYPE;
		}
		
		public override object Clone() {
			return new ReturnGetSignInInfo( result, month, signinflag, signinday, supplementday, supplementedday, signinawards );
		}
		
		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal( result );
			_os_.marshal( month );
			_os_.marshal( signinflag );
			_os_.marshal( signinday );
			_os_.marshal( supplementday );
			_os_.marshal( supplementedday );
			_os_.marshal( signinawards.Count );
			foreach ( SignInAwards _v_ in signinawards )
				_os_.marshal( _v_ );
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_) {
			result = _os_.unmarshal_int();
			month = _os_.unmarshal_int();
			signinflag = _os_.unmarshal_int();
			signinday = _os_.unmarshal_int();
			supplementday = _os_.unmarshal_int();
			supplementedday = _os_.unmarshal_int();
			// A count of zero or less leaves signinawards as it was; each decoded award is
			// appended after any already present.
			for (int _n_ = _os_.unmarshal_int(); _n_ > 0; --_n_) {
				SignInAwards _v_ = new SignInAwards();
				_v_.unmarshal(_os_);
				signinawards.Add( _v_ );
			}
			return _os_;
		}
		
		public override bool Equals(object _o1_) {
			if (_o1_ == this) {
				return true;
			} else if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnGetSignInInfo))) {
				ReturnGetSignInInfo _o_ = (ReturnGetSignInInfo)_o1_;
				if (result != _o_.result) return false;
				if (month != _o_.month) return false;
				if (signinflag != _o_.signinflag) return false;
				if (signinday != _o_.signinday) return false;
				if (supplementday != _o_.supplementday) return false;
				if (supplementedday != _o_.supplementedday) return false;
				if (!Beans.Same(signinawards, _o_.signinawards)) return false;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Sums the six ints with the Beans.Hash value of the award list.
		/// </summary>
		public override int GetHashCode() {
			int _hash_ = 0;
			_hash_ += result;
			_hash_ += month;
			_hash_ += signinflag;
			_hash_ += signinday;
			_hash_ += supplementday;
			_hash_ += supplementedday;
			_hash_ += Beans.Hash(signinawards);
			return _hash_;
		}
		
		public override string ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			_sb_.Append(month).Append(",");
			_sb_.Append(signinflag).Append(",");
			_sb_.Append(signinday).Append(",");
			_sb_.Append(supplementday).Append(",");
			_sb_.Append(supplementedday).Append(",");
			_sb_.Append(signinawards).Append(",");
			return _sb_.Append(")").ToString();
		}
	}
}
