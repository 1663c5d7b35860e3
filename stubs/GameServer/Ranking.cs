// Stand-in for the game server's races: a race's start (a race against a player gets the player's
// last record on the map to race) and its finish (the map's award and a card per star from the
// config, the stars by place, the best time per map with the new-record flag, the map stats as the
// game keys them, the daily race's record), a sweep (the map's award as a race gives it), this
// week's daily race, each map's best times and the event races' apart, the league, the boss (its
// cooldown, a finished race's award of the boss's map, its reward boxes drawn from the config's
// BossPrize) and the timed event races on offer. A ranking lists the accounts of this server, best
// first: the fastest time, or in the league the highest score. What a race, a sweep or a box wins
// is added to the account (the exp to the car raced), as in the shop.
using System;
using System.Collections.Generic;
using System.Linq;
using GNET.IO;
using gnet;
using Newtonsoft.Json.Linq;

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
			/// <summary>Best race times by map id (the daily race's under map id + 1000), and the event races' apart: the rankings list them.</summary>
			public Dictionary<int, float> Times = new Dictionary<int, float>();
			public Dictionary<int, float> EventTimes = new Dictionary<int, float>();
			/// <summary>The daily race's record as ReturnDailyRankInfo carries it: 1 best time, 2 best score, 4 races, 5 wins, 7 races left.</summary>
			public Dictionary<int, float> Daily = new Dictionary<int, float> { { 1, 0 }, { 2, 0 }, { 4, 0 }, { 5, 0 }, { 7, 0 } };
			/// <summary>The map of the race last started (the daily race's as map id + 1000), and the car raced or swept: it gets the exp won.</summary>
			public int RaceMap;
			public int RaceCar;
			/// <summary>The map stats a finish adds to, as GameUser.AddStat keys them (map id + 2000): sent with the garage.</summary>
			public StatBean Stats = new StatBean();
			/// <summary>The last record (RequestFinishMatch.data) of a race on each map.</summary>
			public Dictionary<int, string> Records = new Dictionary<int, string>();
			/// <summary>The league: the phase (0 the first), the score, the races and the wins.</summary>
			public int Phase, Scores, Challenges, Wins;
			/// <summary>Last week's daily-race award: when set, the login is followed by SendWeekAward.</summary>
			public SendWeekAward WeekAward;
			/// <summary>When the boss was last challenged (unix seconds, 0 never).</summary>
			public long BossTime;
		}

		/// <summary>A map's ranking (maptype 1 the event race's): the accounts (of those given, else all) with a time on it, fastest first.</summary>
		List<Rank> Ranks(int map, int maptype = 0, IEnumerable<Account> among = null)
		{
			Func<Account, Dictionary<int, float>> times = x => maptype == 1 ? x.EventTimes : x.Times;
			return (among ?? accounts.Values).Where(a => times(a).ContainsKey(map)).OrderBy(a => times(a)[map]).ThenBy(a => a.Role.id)
				.Select(a => new Rank(a.Role.id, a.Role.nickname, 0, times(a)[map], TeamName(a))).ToList();
		}

		static string TeamName(Account a)
		{
			return a.Team == null ? "" : a.Team.Name;
		}

		/// <summary>The account's place (from 1) in a map's ranking, 0 when it has no time there.</summary>
		int Place(Account a, int map, int maptype = 0)
		{
			return Ranks(map, maptype).FindIndex(r => r.uid == a.Role.id) + 1;
		}

		/// <summary>Keeps the time when it is the first or the best on the map: 1 (a new record), else 0.</summary>
		static int Best(Dictionary<int, float> times, int map, float time)
		{
			float best;
			if (times.TryGetValue(map, out best) && best <= time)
				return 0;
			times[map] = time;
			return 1;
		}

		/// <summary>A map's award (config mapM: money and exp), keyed as the game's AwardType.</summary>
		Dictionary<int, float> Award(int map)
		{
			JToken row = Row(config["mapM"], map);
			return new Dictionary<int, float> { { 1, row == null ? 0 : (float)row["money"] }, { 5, row == null ? 0 : (float)row["exp"] } };
		}

		/// <summary>Cards drawn at random from the config's prizes (jiangchi ids).</summary>
		List<int> Cards(int count)
		{
			JArray prizes = (JArray)config["jiangchi"];
			return Enumerable.Range(0, count).Select(i => (int)prizes[Random.Shared.Next(prizes.Count)]["id"]).ToList();
		}

		/// <summary>Gives a map's award and the cards won (a jiangchi's type and value).</summary>
		void Give(Account a, Dictionary<int, float> awards, List<int> cards)
		{
			foreach (KeyValuePair<int, float> award in awards)
				Give(a, award.Key, (int)award.Value);
			foreach (JToken card in cards.Select(id => Row(config["jiangchi"], id)))
				Give(a, (int)card["type"], int.Parse((string)card["value"]));
		}

		/// <summary>A box's award as the boss's box screen keys it (gnet.AwardType): gold, gems, a chip, a car, a blueprint piece.</summary>
		static readonly Dictionary<int, AwardType> BoxAwards = new Dictionary<int, AwardType> { { 11, AwardType.Award_Money }, { 12, AwardType.Award_Gem },
			{ 13, AwardType.Award_Chip }, { 14, AwardType.Award_Vehicle }, { 24, AwardType.Award_Design } };

		/// <summary>The last records on the map of the given players, '|'-joined as a start reply's data carries its rivals.</summary>
		static string Rivals(int map, IEnumerable<Account> players)
		{
			return string.Join("|", players.Where(x => x.Records.ContainsKey(map)).Take(3).Select(x => x.Records[map]));
		}

		/// <summary>The reply to a race, ranking, boss or event request, or null when p is none.</summary>
		Protocol Ranking(Account a, Protocol p, long now)
		{
			switch (p)
			{
				case RequestStartMatch r:
				{
					// Against a player (uid), the player's last record on the map is raced.
					a.RaceMap = r.flag == 2 ? r.mapid + 1000 : r.mapid;
					a.RaceCar = r.vid;
					ReturnStartMatch s = (ReturnStartMatch)Reply(p);
					s.data = Rivals(r.mapid, accounts.Values.Where(x => x.Role.id == r.uid));
					return s;
				}
				case RequestStart4Match r:
				{
					// Three others' last records on the map make the four-car race.
					a.RaceMap = r.flag == 2 ? r.mapid + 1000 : r.mapid;
					a.RaceCar = r.vid;
					ReturnStart4Match s = (ReturnStart4Match)Reply(p);
					s.data = Rivals(r.mapid, accounts.Values.Where(x => x != a).OrderBy(x => x.Role.id));
					return s;
				}
				case RequestFinishMatch r when r.result != 0:
				{
					// Result 1 a win, 2 second of two, 10 + the place of four: three stars for the
					// first place, one fewer a place below, at least one; a card a star, the rest of
					// the twelve shown.
					int map = a.RaceMap % 1000;
					ReturnFinishMatch f = new ReturnFinishMatch { mid = r.mid, result = Success, awards = Award(map) };
					f.rate = Math.Max(1, 4 - (r.result > 10 ? r.result - 10 : r.result));
					f.newrecord = Best(a.Times, a.RaceMap, r.time);
					f.get = Cards(f.rate);
					f.left = Cards(12 - f.rate);
					Give(a, f.awards, f.get);
					new GameUser { m_stat = a.Stats }.AddStat(map, r.result, r.score, r.time);
					int stars;
					a.MapStars.TryGetValue(map, out stars);
					a.MapStars[map] = Math.Max(stars, f.rate);
					if (!string.IsNullOrEmpty(r.data))
						a.Records[map] = r.data;
					if (a.RaceMap > 1000)
					{
						Dictionary<int, float> d = a.Daily;
						d[1] = a.Times[a.RaceMap];
						d[2] = Math.Max(d[2], r.score);
						d[4]++;
						d[5] += r.result == 1 ? 1 : 0;
						d[7] = Math.Max(0, d[7] - 1);
					}
					return f;
				}
				case RequestSweepMatch r:
				{
					int stars;
					a.MapStars.TryGetValue(r.mapid, out stars);
					a.RaceCar = r.vid;
					ReturnSweepMatch s = new ReturnSweepMatch(Success, Award(r.mapid), Cards(stars), new List<Acc>());
					Give(a, s.awards, s.get);
					return s;
				}
				case RequestDailyRankInfo _:
					return new ReturnDailyRankInfo(DailyMap, DailyCondition, DailyLimit, a.Daily, Ranks(DailyMap + 1000));
				case RequestRanks r:
					return new ReturnRanks(r.mapid, Ranks(r.mapid, r.maptype));
				case RequestFriendRanking r:
					return new ReturnFriendRanking(r.mapid, Ranks(r.mapid, r.maptype, a.Friends.Concat(new[] { a })));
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
				case RequestChallengeBoss _:
					a.BossTime = now;
					return new ReturnChallengeBoss { result = Success };
				case RequestChallengeBossResult r:
				{
					// A finished race gets the boss map's (mid) award; an unfinished one none,
					// which the game takes to its boxes' screen, where it notes the race unfinished.
					ReturnChallengeBossResult c = new ReturnChallengeBossResult { result = Success };
					if (r.challengebossresult != 0)
						c.awards = Award(r.mid);
					a.RaceCar = r.vid;
					Give(a, c.awards, new List<int>());
					return c;
				}
				case RequestReduceCooling _:
					a.BossTime = 0;
					return new ReturnReduceCooling { result = Success };
				case RequestOpenAward _:
				{
					JArray prizes = (JArray)config["BossPrize"];
					JToken prize = prizes[Random.Shared.Next(prizes.Count)];
					AwardType award;
					if (BoxAwards.TryGetValue((int)prize["award"], out award))
						Give(a, (int)award, (int)prize["value"]);
					return new ReturnOpenAward { result = Success, award = (int)prize["award"], value = (int)prize["value"] };
				}
				case RequestGetActivityInfo _:
					return new ReturnGetActivityInfo { result = Success, activityinfo = new List<ActivityAward>(Activities) };
				case RequestActionRank r:
				{
					float time;
					a.EventTimes.TryGetValue(r.mapid, out time);
					return new ReturnActionRank { result = Success, rank = Place(a, r.mapid, 1), time = time };
				}
				case RequestFinishActivityMatch r when r.result != 0:
				{
					// A finished event race: a best time on the event's map is kept.
					ReturnFinishActivityMatch f = (ReturnFinishActivityMatch)Reply(p);
					ActivityAward ev = Activities.Find(x => x.activityid == r.aid);
					if (ev != null)
						f.newrecord = Best(a.EventTimes, ev.activitymapid, r.time);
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
