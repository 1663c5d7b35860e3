// Stand-in for the game server's teams, chat and friends: the teams (their members, the leader
// first, the players asking to join, the notice), each chat channel's messages (0 the world, else a
// team's id), each player's friends, the players asking to be friends and the gifts (given today,
// waiting, each worth this stand-in's gold), the team resource match (each player's tickets and
// resources: a team's are its members', ranked among the teams holding any; the config's first map)
// and the team store (the goods without an unlock condition are open; today's offers are goods of
// the store, new ones for the gems of system property 77; what is bought there is charged and kept).
// A team costs its price; a leader sees how many ask to join.
using System;
using System.Collections.Generic;
using GNET.IO;
using gnet;
using Newtonsoft.Json.Linq;

namespace GameServerStandIn
{
	public partial class GameServer
	{
		/// <summary>This stand-in's gifts a player may give a day, a team's size and a new team's level.</summary>
		public const int GiftsADay = 5;
		public const int TeamSize = 20;
		public const int TeamLevel = 1;
		/// <summary>This stand-in's gold in a friend's gift, a player's resource match tickets, and a ticket's gems when none is left.</summary>
		public const int GiftGold = 100;
		public const int TicketsADay = 3;
		public const int TicketGem = 10;

		readonly List<Team> teams = new List<Team>();
		readonly Dictionary<int, List<ChatInfos>> chats = new Dictionary<int, List<ChatInfos>>();
		int lastTeamId;

		public partial class Account
		{
			/// <summary>The player's team, friends, the players asking to be friends, the gifts left
			/// to give today and the gifts waiting from each friend.</summary>
			public Team Team;
			public List<Account> Friends = new List<Account>();
			public List<Account> FriendRequests = new List<Account>();
			public int GiftsToGive = GiftsADay;
			public Dictionary<Account, int> GiftsFrom = new Dictionary<Account, int>();
			/// <summary>When the player last gave each friend a gift (unix seconds).</summary>
			public Dictionary<Account, long> GaveAt = new Dictionary<Account, long>();
			/// <summary>The resource match: the tickets left and the resources won.</summary>
			public int Tickets = TicketsADay;
			public int Resources;
			/// <summary>Today's offers of the team store: the goods (a TeamStoreAll id) in each slot.</summary>
			public Dictionary<int, int> Offers = new Dictionary<int, int>();
		}

		/// <summary>A team: its members (the first leads), the players asking to join, its notice.</summary>
		public class Team
		{
			public int Id;
			public string Name;
			public string Image;
			public string Notice = "";
			public List<Account> Members = new List<Account>();
			public List<Account> Applicants = new List<Account>();
		}

		/// <summary>
		/// Teams, chat and friends: what a reply must show of what the requests changed, kept on
		/// the accounts and teams. Null for any other request.
		/// </summary>
		Protocol Social(Account account, Protocol p)
		{
			if (account == null)
				return null;
			lock (teams)
			{
				Team team = account.Team;
				if (p is RequestGetTeamInfo)
				{
					ReturnGetTeamInfo r = (ReturnGetTeamInfo)Reply(p);
					if (team == null)
						r.result = NoTeam;
					else
					{
						TeamInfo t = Info(team);
						r.teamid = t.teamid;
						r.teamname = t.teamname;
						r.teamimage = t.teamimage;
						r.teamlevel = t.teamlevel;
						r.teammember = t.teammember;
						r.teammax = t.teammax;
						r.list = Members(team, team.Members);
						r.team_notice = team.Notice;
					}
					return r;
				}
				else if (p is RequestCarTeamList)
				{
					// 1 lists every team, 2 those whose name holds the text, 3 those the player asked to join.
					ReturnCarTeamList r = (ReturnCarTeamList)Reply(p);
					foreach (Team t in teams)
					{
						if (r.gettype == 1 || r.gettype == 2 && t.Name.Contains(((RequestCarTeamList)p).teamname) || r.gettype == 3 && t.Applicants.Contains(account))
							r.teamlist.Add(Info(t));
					}
					return r;
				}
				else if (p is RequestCreateCarTeam)
				{
					// A team costs the gold of system property 55 and the gems of 56.
					RequestCreateCarTeam c = (RequestCreateCarTeam)p;
					int result = Charge(account, int.Parse(SystemProperty(55)), int.Parse(SystemProperty(56)));
					if (result != Success)
						return new ReturnCreateCarTeam { result = result };
					Team t = new Team { Id = ++lastTeamId, Name = c.teamname, Image = c.teamimage };
					teams.Add(t);
					Join(t, account);
					return Reply(p);
				}
				else if (p is RequestAddCarTeam)
				{
					Team t = TeamOf(((RequestAddCarTeam)p).teamid);
					if (t != null && !t.Applicants.Contains(account))
						t.Applicants.Add(account);
					return Reply(p);
				}
				else if (p is RequestCancelAddCarTeam)
				{
					Team t = TeamOf(((RequestCancelAddCarTeam)p).teamid);
					if (t != null)
						t.Applicants.Remove(account);
					return Reply(p);
				}
				else if (p is RequestGetAddTeamList)
				{
					ReturnGetAddTeamList r = (ReturnGetAddTeamList)Reply(p);
					Team t = TeamOf(((RequestGetAddTeamList)p).teamid);
					if (t != null)
						r.list = Members(t, t.Applicants);
					return r;
				}
				else if (p is RequestAcceptTeamMem)
				{
					// 1 takes the applicant in, 0 turns it away.
					RequestAcceptTeamMem q = (RequestAcceptTeamMem)p;
					Team t = TeamOf(q.teamid);
					Account a = ByUid(q.uid);
					if (t != null && t.Applicants.Remove(a) && q.accepttype == 1 && a.Team == null)
						Join(t, a);
					return Reply(p);
				}
				else if (p is RequestExitTeam)
				{
					// A member leaves or is put out; the last one out ends the team.
					RequestExitTeam q = (RequestExitTeam)p;
					Team t = TeamOf(q.teamid);
					Account a = ByUid(q.uid);
					if (t != null && t.Members.Remove(a))
					{
						a.Team = null;
						if (t.Members.Count == 0)
							teams.Remove(t);
					}
					return Reply(p);
				}
				else if (p is RequestGetTeamMemList)
				{
					ReturnGetTeamMemList r = (ReturnGetTeamMemList)Reply(p);
					Team t = TeamOf(((RequestGetTeamMemList)p).teamid);
					if (t != null)
						r.list = Members(t, t.Members);
					return r;
				}
				else if (p is RequestReplaceLead)
				{
					Team t = TeamOf(((RequestReplaceLead)p).teamid);
					Account a = ByUid(((RequestReplaceLead)p).uid);
					if (t != null && t.Members.Remove(a))
						t.Members.Insert(0, a);
					return Reply(p);
				}
				else if (p is RequestUpDateTeamNotice)
				{
					Team t = TeamOf(((RequestUpDateTeamNotice)p).team_id);
					if (t != null)
						t.Notice = ((RequestUpDateTeamNotice)p).team_notice;
					return Reply(p);
				}
				else if (p is RequestGetTeamLv)
				{
					ReturnGetTeamLv r = (ReturnGetTeamLv)Reply(p);
					r.teamlv = TeamLevel;
					return r;
				}
				else if (p is RequestTeamRank)
				{
					// The teams in the order they were made, none scored yet.
					ReturnTeamRank r = (ReturnTeamRank)Reply(p);
					foreach (Team t in teams)
					{
						TeamInfo i = Info(t);
						r.ranks.Add(new gnet.TeamRank { uid = t.Id, name = t.Name, teamname = t.Name, teamimage = t.Image, teammember = i.teammember, teammax = i.teammax });
					}
					r.rank = teams.IndexOf(team) + 1;
					return r;
				}
				else if (p is RequestTeamMemberRank)
				{
					ReturnTeamMemberRank r = (ReturnTeamMemberRank)Reply(p);
					Team t = TeamOf(((RequestTeamMemberRank)p).teamid);
					if (t != null)
					{
						foreach (Account a in t.Members)
							r.ranks.Add(new gnet.TeamRank { uid = a.Role.id, name = a.Role.nickname });
					}
					return r;
				}
				else if (p is RequestGetTeamRed)
				{
					return new ReturnGetTeamRed(team != null && team.Members[0] == account ? team.Applicants.Count : 0);
				}
				else if (p is RequestGetResourceInfo)
				{
					// Races of type 6 only (matchflag 0: no boss holds resources here).
					Team t = TeamOf(((RequestGetResourceInfo)p).teamid);
					if (t == null)
						return new ReturnGetResourceInfo { result = NoTeam };
					return new ReturnGetResourceInfo { result = Success, teamnum = Resources(t), selfnum = account.Resources, mapid = (int)config["mapM"][0]["id"],
						ticketsnum = account.Tickets, rank = ResourceRanks().IndexOf(t) + 1, ticketsbuygem = TicketGem };
				}
				else if (p is RequestResourceRank)
				{
					return new ReturnResourceRank(Success, ResourceRanks().IndexOf(team) + 1, teams.Count);
				}
				else if (p is RequestResourcemRank)
				{
					Team t = TeamOf(((RequestResourcemRank)p).teamid);
					List<Team> ranked = ResourceRanks();
					return new ReturnResourcemRank(Success, ranked.IndexOf(t) + 1, t == null ? 0 : Resources(t), ranked.ConvertAll(r =>
						new gnet.TeamRank { uid = r.Id, name = r.Name, teamname = r.Name, teamimage = r.Image, teammember = r.Members.Count, teammax = TeamSize, score = Resources(r) }));
				}
				else if (p is RequestResourceMemberRank)
				{
					Team t = TeamOf(((RequestResourceMemberRank)p).teamid);
					ReturnResourceMemberRank r = new ReturnResourceMemberRank { result = Success };
					if (t != null)
						r.ranks = t.Members.ConvertAll(a => new gnet.TeamRank { uid = a.Role.id, name = a.Role.nickname, teamname = t.Name, score = a.Resources });
					return r;
				}
				else if (p is RequestGetMatchType || p is RequestRefreshUser)
				{
					// The resource match races a player of another team (type 6, picked from at
					// most three, the newest teams' first); this stand-in has no boss to race (type 5).
					// A race takes a ticket, or with none left the gems of one (the reply's tickets are
					// those held when asked, as the client reads them).
					List<MatchUser> peers = new List<MatchUser>();
					for (int i = teams.Count - 1; i >= 0; i--)
					{
						foreach (Account a in teams[i].Members)
						{
							if (teams[i] != team && peers.Count < 3)
								peers.Add(new MatchUser { uid = a.Role.id, nickname = a.Role.nickname, teamname = teams[i].Name });
						}
					}
					if (p is RequestRefreshUser)
						return new ReturnRefreshUser(Success, peers);
					int tickets = account.Tickets;
					int result = tickets > 0 ? Success : Charge(account, 0, TicketGem);
					if (tickets > 0)
						account.Tickets--;
					return new ReturnGetMatchType { result = result, matchtype = 6, matchlist = peers, tickets = tickets };
				}
				else if (p is RequestGetLockCommodity)
				{
					// The team store's goods with no unlock condition are open.
					ReturnGetLockCommodity r = (ReturnGetLockCommodity)Reply(p);
					foreach (JObject g in config["TeamStoreAll"])
					{
						if ((int)g["unlockType"] == 0)
							r.commoditylist.Add((int)g["id"]);
					}
					return r;
				}
				else if (p is RequestGetSpecialCommodity)
				{
					// 1 shows today's offers, made on the first ask; 2 makes new ones for the gems
					// of system property 77. Each open slot (NoSale) gets goods of the store at random.
					ReturnGetSpecialCommodity r = (ReturnGetSpecialCommodity)Reply(p);
					if (r.commoditytype == 2)
						r.result = Charge(account, 0, int.Parse(SystemProperty(77)));
					if (r.result == Success && (r.commoditytype == 2 || account.Offers.Count == 0))
					{
						JArray goods = (JArray)config["TeamStoreAll"];
						foreach (JObject slot in config["NoSale"])
						{
							if ((int)slot["unlockType"] == 0)
								account.Offers[(int)slot["index"]] = (int)goods[Random.Shared.Next(goods.Count)]["id"];
						}
					}
					r.commodity = new Dictionary<int, int>(account.Offers);
					return r;
				}
				else if (p is RequestBuyCommodity)
				{
					// The goods' gold and gems are charged, and the goods (itemType, as an award type)
					// kept; a part bought comes with the reply.
					ReturnBuyCommodity r = (ReturnBuyCommodity)Reply(p);
					JToken g = Row(config["TeamStoreAll"], r.commodityid);
					if (g == null)
						r.result = NoItem;
					else if ((r.result = Charge(account, (int)g["money"], (int)g["gem"])) == Success)
					{
						if ((int)g["itemType"] == (int)AwardType.Award_Acc)
							r.acc.id = (int)g["itemId"];
						Give(account, (int)g["itemType"], (int)g["itemId"], 1, r.acc);
					}
					return r;
				}
				else if (p is RequestAddChat)
				{
					RequestAddChat q = (RequestAddChat)p;
					Channel(q.chat_id).Add(new ChatInfos { nick = account.Role.nickname, text = q.chat_text });
					return Reply(p);
				}
				else if (p is RequestGetChat)
				{
					// The messages after the index the client last got; the reply's index is the last one's.
					ReturnGetChat r = (ReturnGetChat)Reply(p);
					List<ChatInfos> all = Channel(r.chat_id);
					for (int i = Math.Max(r.index + 1, 0); i < all.Count; i++)
						r.chats.Add(all[i]);
					r.index = all.Count - 1;
					return r;
				}
				else if (p is RequestGetFriendList)
				{
					ReturnGetFriendList r = (ReturnGetFriendList)Reply(p);
					r.givegifttime = account.GiftsToGive;
					foreach (Account f in account.Friends)
					{
						int gifts;
						long gave;
						account.GiftsFrom.TryGetValue(f, out gifts);
						account.GaveAt.TryGetValue(f, out gave);
						r.friendlist.Add(new FriendInfo { frienduid = f.Role.id, nickname = f.Role.nickname, receivetime = gifts, lastsendday = (int)gave });
					}
					return r;
				}
				else if (p is RequestAddFriend)
				{
					// The named player is asked; no such player gets the unknown-account code.
					Account a = ByNick(((RequestAddFriend)p).nickname);
					ReturnAddFriend r = (ReturnAddFriend)Reply(p);
					if (a == null)
						r.result = UnknownAccount;
					else if (a != account && !a.Friends.Contains(account) && !a.FriendRequests.Contains(account))
						a.FriendRequests.Add(account);
					return r;
				}
				else if (p is RequestGetAddFriendList)
				{
					ReturnGetAddFriendList r = (ReturnGetAddFriendList)Reply(p);
					foreach (Account a in account.FriendRequests)
						r.friendlist.Add(a.Role.nickname);
					return r;
				}
				else if (p is RequestAcceptFriend)
				{
					// flag 1 accepts the player asking, 0 declines.
					RequestAcceptFriend q = (RequestAcceptFriend)p;
					Account a = account.FriendRequests.Find(f => f.Role.nickname == q.nickname);
					if (a != null && account.FriendRequests.Remove(a) && q.flag == 1)
					{
						account.Friends.Add(a);
						a.Friends.Add(account);
					}
					return Reply(p);
				}
				else if (p is RequestDelFriend)
				{
					Account a = account.Friends.Find(f => f.Role.nickname == ((RequestDelFriend)p).nickname);
					if (a != null)
					{
						account.Friends.Remove(a);
						a.Friends.Remove(account);
					}
					return Reply(p);
				}
				else if (p is RequestGiveGift)
				{
					Account a = ByUid(((RequestGiveGift)p).frienduid);
					int gifts;
					if (a != null)
					{
						account.GiftsToGive--;
						account.GaveAt[a] = Now();
						a.GiftsFrom.TryGetValue(account, out gifts);
						a.GiftsFrom[account] = gifts + 1;
					}
					return Reply(p);
				}
				else if (p is RequestAcceptGift)
				{
					// A gift waiting from the friend is taken: its gold (none waiting gets the unknown-item code).
					Account a = ByUid(((RequestAcceptGift)p).frienduid);
					int gifts;
					if (a == null || !account.GiftsFrom.TryGetValue(a, out gifts) || gifts <= 0)
						return new ReturnAcceptGift { result = NoItem };
					account.GiftsFrom[a] = gifts - 1;
					Give(account, (int)AwardType.Award_Money, GiftGold);
					return new ReturnAcceptGift { result = Success, goodtype = (int)AwardType.Award_Money, count = GiftGold };
				}
			}
			return null;
		}

		/// <summary>A team's resources: its members'.</summary>
		static int Resources(Team t)
		{
			int sum = 0;
			foreach (Account a in t.Members)
				sum += a.Resources;
			return sum;
		}

		/// <summary>The teams holding resources, the most first.</summary>
		List<Team> ResourceRanks()
		{
			List<Team> ranked = teams.FindAll(t => Resources(t) > 0);
			ranked.Sort((x, y) => Resources(y).CompareTo(Resources(x)));
			return ranked;
		}

		Team TeamOf(int id)
		{
			return teams.Find(t => t.Id == id);
		}

		List<ChatInfos> Channel(int id)
		{
			List<ChatInfos> c;
			if (!chats.TryGetValue(id, out c))
				chats[id] = c = new List<ChatInfos>();
			return c;
		}

		static TeamInfo Info(Team t)
		{
			return new TeamInfo(t.Id, t.Name, t.Image, TeamLevel, t.Members.Count, TeamSize);
		}

		/// <summary>The players as team members: office 1 is the leader's.</summary>
		static List<TeamMem> Members(Team t, List<Account> players)
		{
			return players.ConvertAll(a => new TeamMem { uid = a.Role.id, nickname = a.Role.nickname, office = t.Members.IndexOf(a) == 0 ? 1 : 2 });
		}

		void Join(Team t, Account a)
		{
			a.Team = t;
			t.Members.Add(a);
			foreach (Team other in teams)
				other.Applicants.Remove(a);
		}

		Account ByUid(int uid)
		{
			foreach (Account a in accounts.Values)
			{
				if (a.Role.id == uid)
					return a;
			}
			return null;
		}

		Account ByNick(string nickname)
		{
			foreach (Account a in accounts.Values)
			{
				if (a.Role.nickname == nickname)
					return a;
			}
			return null;
		}
	}
}
