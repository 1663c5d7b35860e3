// Stand-in for the game server's races against the others: this week's daily race (its map, its
// condition, each player's record), each map's best times, the league, the boss (its cooldown and
// the prizes of its reward boxes) and the timed event races on offer. A ranking lists the accounts
// of this server, best first: the fastest time, or in the league the highest score.
using System.Collections.Generic;
using System.Linq;
using GNET.IO;
using gnet;

namespace GameServerStandIn
{
	public partial class GameServer
	{
		/// <summary>This week's daily race: its map, and its condition (a RisaitiaojianType and its limit).</summary>
		public int DailyMap = 1;
		public int DailyCondition;
		public float DailyLimit;
		/// <summary>The boss of the day (a BossDialog id).</summary>
		public int Boss = 1;
		/// <summary>The timed event races on offer, and each one's award tiers by its id.</summary>
		public readonly List<ActivityAward> Activities = new List<ActivityAward>();
		public readonly Dictionary<int, Dictionary<int, ActivityAwardInfos>> ActivityAwards = new Dictionary<int, Dictionary<int, ActivityAwardInfos>>();

		public partial class Account
		{
			/// <summary>Best race times by map id (the daily race's under map id + 1000): the rankings list them.</summary>
			public Dictionary<int, float> Times = new Dictionary<int, float>();
			/// <summary>The daily race's record as ReturnDailyRankInfo carries it: 1 best time, 2 best score, 4 races, 5 wins, 7 races left.</summary>
			public Dictionary<int, float> Daily = new Dictionary<int, float>();
			/// <summary>The league: the phase (0 the first), the score, the races and the wins.</summary>
			public int Phase, Scores, Challenges, Wins;
			/// <summary>Last week's daily-race award: when set, the login is followed by SendWeekAward.</summary>
			public SendWeekAward WeekAward;
			/// <summary>When the boss was last raced (unix seconds, 0 never), and the prizes its reward boxes hold, in the order they are opened.</summary>
			public long BossTime;
			public Queue<ReturnOpenAward> Boxes = new Queue<ReturnOpenAward>();
		}

		/// <summary>A map's ranking: the accounts (of those given, else all) with a time on it, fastest first.</summary>
		List<Rank> Ranks(int map, IEnumerable<Account> among = null)
		{
			return (among ?? accounts.Values).Where(a => a.Times.ContainsKey(map)).OrderBy(a => a.Times[map]).ThenBy(a => a.Role.id)
				.Select(a => new Rank(a.Role.id, a.Role.nickname, 0, a.Times[map], TeamName(a))).ToList();
		}

		static string TeamName(Account a)
		{
			return a.Team == null ? "" : a.Team.Name;
		}

		/// <summary>The account's place (from 1) in a map's ranking, 0 when it has no time there.</summary>
		int Place(Account a, int map)
		{
			return Ranks(map).FindIndex(r => r.uid == a.Role.id) + 1;
		}

		/// <summary>The reply to a ranking, boss or event request, or null when p is none.</summary>
		Protocol Ranking(Account a, Protocol p)
		{
			switch (p)
			{
				case RequestDailyRankInfo _:
					return new ReturnDailyRankInfo(DailyMap, DailyCondition, DailyLimit, a.Daily, Ranks(DailyMap + 1000));
				case RequestRanks r:
					return new ReturnRanks(r.mapid, Ranks(r.mapid));
				case RequestFriendRanking r:
					return new ReturnFriendRanking(r.mapid, Ranks(r.mapid, a.Friends.Concat(new[] { a })));
				case RequestViewPeer r:
				{
					Account peer = accounts.Values.FirstOrDefault(x => x.Role.id == r.uid);
					if (peer == null)
						return new ReturnViewPeer { result = UnknownAccount };
					return new ReturnViewPeer(Success, peer.Phase, Place(peer, DailyMap + 1000), peer.Scores, peer.Garage, peer.Gifts.gifts);
				}
				case RequestRankResult _:
				{
					List<Account> phase = accounts.Values.Where(x => x.Phase == a.Phase).OrderByDescending(x => x.Scores).ThenBy(x => x.Role.id).ToList();
					List<PhaseItemBean> all = phase.Select(x => new PhaseItemBean(x.Role.id, x.Role.nickname, x.Wins, x.Scores, TeamName(x))).ToList();
					return new ReturnRankResult(a.Phase, phase.IndexOf(a), a.Scores, a.Challenges, a.Wins, all);
				}
				case RequestOpenBoss _:
					return new ReturnOpenBoss { bossid = Boss, lasttime = (int)a.BossTime };
				case RequestReduceCooling _:
					a.BossTime = 0;
					return new ReturnReduceCooling { result = Success };
				case RequestOpenAward _:
				{
					// A box with no prize set opens empty.
					ReturnOpenAward r = a.Boxes.Count > 0 ? (ReturnOpenAward)a.Boxes.Dequeue().Clone() : new ReturnOpenAward();
					r.result = Success;
					return r;
				}
				case RequestGetActivityInfo _:
					return new ReturnGetActivityInfo { result = Success, activityinfo = new List<ActivityAward>(Activities) };
				case RequestActionRank r:
				{
					float time;
					a.Times.TryGetValue(r.mapid, out time);
					return new ReturnActionRank { result = Success, rank = Place(a, r.mapid), time = time };
				}
				case RequestFinishActivityMatch r when r.result != 0:
				{
					// A finished event race: a best time on the event's map is kept.
					ReturnFinishActivityMatch f = (ReturnFinishActivityMatch)Reply(p);
					ActivityAward ev = Activities.Find(x => x.activityid == r.aid);
					float best;
					if (ev != null && (!a.Times.TryGetValue(ev.activitymapid, out best) || r.time < best))
					{
						a.Times[ev.activitymapid] = r.time;
						f.newrecord = 1;
					}
					return f;
				}
				case RequestActivityAward r:
				{
					Dictionary<int, ActivityAwardInfos> tiers;
					ActivityAwards.TryGetValue(r.actionid, out tiers);
					return new ReturnActivityAward { result = Success, activityaward = tiers ?? new Dictionary<int, ActivityAwardInfos>() };
				}
			}
			return null;
		}
	}
}
