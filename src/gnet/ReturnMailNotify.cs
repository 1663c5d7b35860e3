/*
 * Handles a server message carrying a result code and a list of MH records, and keeps the mail
 * grid and the mail badge in step with it. Unmarshal reads the result and then a count-prefixed MH
 * list, and marshal writes the same order. Process refreshes the grid only when result is 50000.
 * It then always recounts the grid's mailitem children to drive the badge label,
 * topbarpanel.mailState and the topbar's FlushMark message.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace gnet
{
	public class ReturnMailNotify : GNET.IO.Protocol
	{
		public int result;
		public System.Collections.Generic.List<MH> mails;

		public ReturnMailNotify()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = 0;
			mails = new System.Collections.Generic.List<MH>();
		}

		public ReturnMailNotify(int _result_, System.Collections.Generic.List<MH> _mails_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = _result_;
			// Copies the list, so later adds or removes on the caller's list do not show here; the
			// MH elements themselves are shared.
			mails = new System.Collections.Generic.List<MH>(_mails_);
		}

		/// <summary>
		/// Static field initializers run before this body, so PROTOCOL_TYPE already holds its value
		/// when the prototype instance is registered.
		/// </summary>
		static ReturnMailNotify()
		{
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, new ReturnMailNotify());
		}

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{
			MainStart.Loading(false);
			if (result == 50000) {
				mailgridview gv = FuckUtils.FetchControl<mailgridview> (GameStart.mailPanel.transform, "mailbox/mailsv/mailgrid");
				if (gv != null) {
					gv.Clear ();
					GameObject eachprefeb = gv.prefeb;
					if (eachprefeb == null) {
						Debug.LogError ("mailbox/mailsv/mailgrid structure error.");
						// Returning here also skips the badge update below, leaving the previous
						// count on screen.
						return;
					}
					gv.Add (mails);
				}
			}
				
			// Counting runs whatever the result, so the badge follows the grid's current children.
			// For example, three children named mailitem give the label "3", a visible tips parent
			// and mailState 1; zero hides the parent and sets mailState 0.
			UIGrid grid = FuckUtils.FetchControl<UIGrid> (GameStart.mailPanel.transform, "mailbox/mailsv/mailgrid");
			int count = 0;
			if (grid.transform != null) {
				foreach (Transform childtran in grid.transform) {
					if (childtran.gameObject.name.Contains ("mailitem")) {
						count++;	
					}
				}
			}
			UILabel label = FuckUtils.FetchControl<UILabel>(GameStart.menuPanel.transform, "Sprite/youjian/tips/Label");
			if (count > 0) {
				label.transform.parent.gameObject.SetActive (true);
				label.text = count.ToString ();
				topbarpanel.mailState = 1;
				GameStart.topbar.SendMessage("FlushMark");
			} else {
				label.transform.parent.gameObject.SetActive (false);
				topbarpanel.mailState = 0;
				GameStart.topbar.SendMessage("FlushMark");
			}

		}

		public static readonly int PROTOCOL_TYPE =  131101;

		public static readonly int PROTOCOL_SIZE =  65535;

		public static readonly int PROTOCOL_PRIO =  1;

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public override object Clone()
		{
			return new ReturnMailNotify(result,mails);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(result);
			_os_.marshal(mails.Count);
			foreach (MH _v_ in mails)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}

		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
			// Each MH is appended to the existing list, so unmarshalling into an instance that
			// already holds mails keeps them; a count of zero or less reads nothing.
			for (int _size_ = _os_.unmarshal_int(); _size_ > 0; --_size_)
			{
				MH _v_ = new MH();
				_v_.unmarshal(_os_);
				mails.Add(_v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			if (_o1_.GetType() == typeof(ReturnMailNotify))
			{
				ReturnMailNotify _o_ = (ReturnMailNotify)_o1_;
				if (result != _o_.result) return false;
				if (!GNET.Common.Beans.Same(mails, _o_.mails)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += result;
			_h_ += GNET.Common.Beans.Hash(mails);
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(result).Append(",");
			_s_.Append(mails).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}
}
