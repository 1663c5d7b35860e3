/*
 * Carries boss screen data: a boss id, a reward video and map, a BossInfo per boss keyed by boss
 * id, and timing and count values. Process hands bossinfos to GameUser.allBossInfo. When
 * Utils.showBoss is set, it also switches to the boss view and asks the boss panel to build its UI
 * from this message. Marshal and unmarshal share one order: three ints, a count-prefixed run of
 * key and BossInfo pairs, then lasttime, laststat and totalime.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace gnet
{
	public class ReturnOpenBoss : GNET.IO.Protocol
	{
		public int bossid;// EBossID
		public int video;// 奖励的视频
		public int map;// 奖励的地图
		public System.Collections.Generic.Dictionary<int, BossInfo> bossinfos;// Key:EBossID
		public int lasttime;//上次请求当天剩余时间（秒）
		public int laststat;//上次检查时的状态
		public int totalime;//一共可挑战次数

		public ReturnOpenBoss()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			bossid = 0;
			video = 0;
			map = 0;
			bossinfos = new System.Collections.Generic.Dictionary<int, BossInfo>();
			lasttime = 0;
			laststat = 0;
			totalime = 0;
		}

		public ReturnOpenBoss(int _bossid_, int _video_, int _map_, System.Collections.Generic.Dictionary<int, BossInfo> _bossinfos_, int _lasttime_, int _laststat_, int _totalime_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			bossid = _bossid_;
			video = _video_;
			map = _map_;
			// The dictionary is copied, but the BossInfo values are the same objects as in the
			// argument.
			bossinfos = new System.Collections.Generic.Dictionary<int, BossInfo>(_bossinfos_);
			lasttime = _lasttime_;
			laststat = _laststat_;
			totalime = _totalime_;
		}

		static ReturnOpenBoss()
		{
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, new ReturnOpenBoss());
		}

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{
			MainStart.Loading(false);
			Debug.Log("bossinfos:" + bossinfos.Count);
			// This stores the message's own dictionary, not a copy, so GameUser and this message
			// share one instance.
			Singleton<GameUser>.Instance.allBossInfo = bossinfos;
            
			if (Utils.showBoss) {
                // The view is switched first and the panel is sent initBossUI afterwards; with
                // showBoss false the boss data is stored but no view changes.
                GameStart.Transmit(ViewIndex.BOSSVIEW, null, true);
				GameStart.bossPanel.SendMessage("initBossUI",this);
			}
		}

		public static readonly int PROTOCOL_TYPE =  851970;

		public static readonly int PROTOCOL_SIZE =  65535;

		public static readonly int PROTOCOL_PRIO =  1;

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public override object Clone()
		{
			return new ReturnOpenBoss(bossid,video,map,bossinfos,lasttime,laststat,totalime);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(bossid);
			_os_.marshal(video);
			_os_.marshal(map);
			_os_.marshal(bossinfos.Count);
			foreach (System.Collections.Generic.KeyValuePair<int, BossInfo> _v_ in bossinfos)
			{
				_os_.marshal(_v_.Key);
				_os_.marshal(_v_.Value);
			}
			_os_.marshal(lasttime);
			_os_.marshal(laststat);
			_os_.marshal(totalime);
			return _os_;
		}

		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			bossid = _os_.unmarshal_int();
			video = _os_.unmarshal_int();
			map = _os_.unmarshal_int();
			// Each pair is read as an int key followed by a BossInfo. Dictionary.Add throws on a
			// repeated key, and pairs are added to any already present.
			for (int _size_ = _os_.unmarshal_int(); _size_ > 0; --_size_)
			{
				int _k_ = _os_.unmarshal_int();
				BossInfo _v_ = new BossInfo();
				_v_.unmarshal(_os_);
				bossinfos.Add(_k_, _v_);
			}
			lasttime = _os_.unmarshal_int();
			laststat = _os_.unmarshal_int();
			totalime = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			if (_o1_.GetType() == typeof(ReturnOpenBoss))
			{
				ReturnOpenBoss _o_ = (ReturnOpenBoss)_o1_;
				if (bossid != _o_.bossid) return false;
				if (video != _o_.video) return false;
				if (map != _o_.map) return false;
				if (!GNET.Common.Beans.Same(bossinfos, _o_.bossinfos)) return false;
				if (lasttime != _o_.lasttime) return false;
				if (laststat != _o_.laststat) return false;
				if (totalime != _o_.totalime) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// The hash adds every int field and the dictionary hash; int addition wraps on
			// overflow in the default unchecked context rather than throwing.
			int _h_ = 0;
			_h_ += bossid;
			_h_ += video;
			_h_ += map;
			_h_ += GNET.Common.Beans.Hash(bossinfos);
			_h_ += lasttime;
			_h_ += laststat;
			_h_ += totalime;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(bossid).Append(",");
			_s_.Append(video).Append(",");
			_s_.Append(map).Append(",");
			_s_.Append(bossinfos).Append(",");
			_s_.Append(lasttime).Append(",");
			_s_.Append(laststat).Append(",");
			_s_.Append(totalime).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}
}
