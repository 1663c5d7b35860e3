/*
 * Carries the server's reply to a ten-draw egg request: a status code, a list of Award items and a
 * list of Acc items. The static constructor registers one prototype under PROTOCOL_TYPE. unmarshal
 * fills an instance in the same order marshal writes it: result, award count and awards, then acc
 * count and accs. Process then drives the shop UI. On success it hides the egg panel's center part
 * and hands this object to the ten-draw panel; otherwise it shows the error text for the code.
 */
namespace gnet
{

	using System.Collections.Generic;
	using UnityEngine;

	public class ReturnTenEggs : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 131183; //协议类型

		public static readonly int PROTOCOL_SIZE = 65535; //协议大小
		public static readonly int PROTOCOL_PRIO = 1; //协议优先级

		/// <summary>
		/// Runs once, before the type is first used, and registers a default-constructed instance
		/// under PROTOCOL_TYPE.
		/// </summary>
		static ReturnTenEggs()
		{
			ReturnTenEggs instance = new ReturnTenEggs();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, instance);
		}

		public List<Award> get;/*award*/ //得到的物品信息
		public List<Acc> getacc;/*acc*/ //得到的物品信息

		public int result;

		//构造函数
		public ReturnTenEggs()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = 0;

			get = new List<Award>();
			getacc = new List<Acc>();
		}

		//构造函数
		public ReturnTenEggs(int _result_, List<Award> _get_, List<Acc> _getacc_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = _result_;
			// The list copy constructors give this object its own lists, but the Award and Acc
			// elements are still shared with the caller. Clone's lists can therefore be reordered
			// or resized independently, while changes to an item show in both.
			get = new List<Award>(_get_);
			getacc = new List<Acc>(_getacc_);
		}

		public override string ToString()
		{
			System.Text.StringBuilder _s = new System.Text.StringBuilder();
			_s.Append("(");
			_s.Append(this.result).Append(",");
			_s.Append(this.get).Append(",");
			_s.Append(this.getacc).Append(",");

			_s.Append(")");
			return _s.ToString();
		}

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{
			MainStart.Loading(false, 0);		
			//反馈信息
			if (this.result == (int)StatusCode.TARGET_SUCCESS)
			{
                GameStart.shangchengPanel.transform.Find("niudanpanel/niudanfenyePanel/center_part").gameObject.SetActive(false);
                UIPanel panel = FuckUtils.FetchControl<UIPanel>(GameStart.shangchengPanel.transform, "niudanpanel/shilianchou");
				if (null != panel)
				{
					panel.gameObject.SetActive(true);
					// SendMessage calls a SetTenEggs method on the components of the panel's
					// GameObject, passing this protocol with both lists.
					panel.SendMessage("SetTenEggs", this);
				}

				foreach (Award ad in get)
				{
					Debug.Log("get:" + ad);
				}

				foreach (Acc ww in getacc)
				{
					Debug.Log("acc:" + ww.id);
				}
			}
			else
			{
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(this.result), null);
			}
		}

		// 一般测试用（返回当前对象的类型），实现请参照并保持统一
		public override int getType()
		{
			return ReturnTenEggs.PROTOCOL_TYPE;
		}

		//获取一个类对象的副本
		//可以通过这个副本信息恢复原物
		public override object Clone()
		{
			return new ReturnTenEggs(this.result, this.get, this.getacc);
		}

		//获取一个OctetsStream的包信息并写入_os_中
		//Override ：使每个值关联合并为一个新的OctetsStream
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(this.result);
			// Each list is written as its count followed by its elements, and unmarshal reads them
			// back in exactly this order, so the two sides must change together.
			_os_.marshal(this.get.Count);
			foreach (Award _v_ in this.get)
			{
				_os_.marshal((GNET.Common.Marshal)_v_);
			}
			_os_.marshal(this.getacc.Count);
			foreach (Acc _v_ in this.getacc)
			{
				_os_.marshal((GNET.Common.Marshal)_v_);
			}

			return _os_;
		}

		//Override: 将Package分解
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			this.result = _os_.unmarshal_int();
			{
				int _size_ = _os_.unmarshal_int();
				// Add appends, so the lists must start empty to hold only what arrived. A count of
				// 0 or below reads nothing. A count of 3 passes the test at 3, 2 and 1 and stops
				// at 0, reading three Awards.
				while (_size_-- > 0)
				{
					Award _v_ = new Award();
					_v_.unmarshal(_os_);
					this.get.Add(_v_);
				}
			}
			{
				int _size_ = _os_.unmarshal_int();
				while (_size_-- > 0)
				{
					Acc _v_ = new Acc();
					_v_.unmarshal(_os_);
					this.getacc.Add(_v_);
				}
			}

			return _os_;
		}

		// Test comparison
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}

			// The exact-type test means an instance of a subclass is never equal to this one.
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnTenEggs)))
			{
				ReturnTenEggs _o_ = (ReturnTenEggs)_o1_;
				if (this.result != _o_.result) { return false; }

				if (!GNET.Common.Beans.Same(this.get, _o_.get)) { return false; }
				if (!GNET.Common.Beans.Same(this.getacc, _o_.getacc)) { return false; }

				return true;
			}

			else return false;
		}

		// Return the hash code
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.result;

			_h_ += GNET.Common.Beans.Hash(this.get);
			_h_ += GNET.Common.Beans.Hash(this.getacc);

			return _h_;
		}
	}
}
