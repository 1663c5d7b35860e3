/*
 * Handles the server's answer to a boss challenge request. On 50000, Process marks the match as a
 * boss match and picks the AI data and road for the current boss and goodwill level. It then
 * starts the match coroutine and deducts sp by a system property value. Any other code shows its
 * error text and hides the waiting panel. The loading indicator is cleared first either way.
 */
namespace gnet
{
	using System;
	using GNET.IO;
	using GNET.Common;
	using System.Text;
	
	public class ReturnChallengeBoss : Protocol
	{
		public static readonly int PROTOCOL_TYPE = 851972;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		
		public int result;
		
		static ReturnChallengeBoss()
		{
			ReturnChallengeBoss instance = new ReturnChallengeBoss();
			Protocol.Register(PROTOCOL_TYPE, instance);
		}
		
		public ReturnChallengeBoss() 
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = 0;
		}

		public ReturnChallengeBoss(int _result_) 
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = _result_;
		}

		public override void Process(Manager manager, Session session)
		{
			MainStart.Loading(false, 0);
			UnityEngine.Debug.Log("Retrun Finish....."+result);
			if (result == 50000)
			{
				GameMatch.isBoss = true;
				int index = bossEvent.goodWillLv;
				// Level 5 reuses index 4, so goodWillLv 5 selects the fifth road entry, the same
				// one as level 4. Other levels are used unchanged as the index.
				if(bossEvent.goodWillLv == 5)
				{
					index = 4;
				}

				string AIData = BossDataDB.GetData(bossEvent.bossIndex , index);
				int sceneId = bossEvent.mapid;
				
				string [] road_index = bossEvent.roadIndex.Split('|');
				
				// roadIndex is a '|'-separated list. An index past its end or a non-numeric entry
				// throws here, before the match starts.
				int road_id = int.Parse(road_index[index]);
				
				Utils.rm.StartCoroutine(StartMatch.Start(sceneId,road_id ,  AIData,-1));
				string limitSp =  SystemPropertyDB.getValue(18);
				// Deducts the integer stored under property 18, after the match coroutine has been
				// started.
				Singleton<GameUser>.Instance.ForceFlushSp(-int.Parse(limitSp));
			}
			else
			{
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
				MainStart.waitingPanel.gameObject.SetActive(false);
				return;
			}
		
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public override Object Clone()
		{
			return new ReturnChallengeBoss(result);
		}
		
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.result);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(Object _o1_)
		{
			if (_o1_ == this) return true;
			else if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnChallengeBoss)))
			{
				ReturnChallengeBoss _o_ = (ReturnChallengeBoss)_o1_;
				if (result != _o_.result) return false;
				return true;
			} 
			else return false;
		}
		
		public override int GetHashCode()
		{
			int _hc = 0;
			_hc += result;
			return _hc;
		}

		public override String ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
