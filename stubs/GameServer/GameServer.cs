// Stand-in for the game server: speaks the gnet protocol over TCP on 127.0.0.1, with the game's own
// protocol classes, framing and RC4. Accounts live in memory: the role, the garage, the mailbox,
// this month's sign-in, the daily quests and their activity awards, achievements, the guide step,
// the stars per map, the invitation codes; the server holds the gift codes and the marquee. The
// login handshake is coded by hand; the requests named here get replies built from that state and
// the config, and what they give is added to the account (a mail's, a sign-in day's, a gift
// code's, an invitation's, a quest level's; a part or car from a mail needs room for it; a sign-in
// make-up costs gems; no third-party account is ever bound, as the sign-in stand-ins sign no one
// in); the shop, the teams and friends and the rankings have their own files. Any other RequestX
// gets ReturnX with the request's same-named fields copied and the result set to the game's
// success code.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using GNET.Common;
using GNET.Common.Security;
using GNET.IO;
using gnet;
using Newtonsoft.Json.Linq;

namespace GameServerStandIn
{
	public partial class GameServer
	{
		public const int Success = 50000;
		public const int NoRole = 50039;
		/// <summary>Codes of this stand-in for a refused login or sign-up; data/ holds their text.</summary>
		public const int UnknownAccount = 50001;
		public const int WrongPassword = 50003;
		public const int AccountExists = 50005;
		/// <summary>The game's code for a player in no team.</summary>
		public const int NoTeam = 70004;
		/// <summary>The game's codes for a third-party account bound to none, a full bag and a full garage.</summary>
		public const int Unbound = (int)RetrunCode.FB_UNBINDING;
		public const int BagFull = 13009;
		public const int GarageFull = 13008;
		/// <summary>This server's id in the shipped server list.</summary>
		public const string ServerId = "1";

		public partial class Account
		{
			public string Password;
			public BasicRole Role = new BasicRole();
			public bool Named;
			public Vehicles Garage = new Vehicles();
			/// <summary>The chips and blueprint pieces held, and the racers' grades: sent with the garage.</summary>
			public RoleItems Items = new RoleItems();
			public GiftBean Gifts = new GiftBean();
			/// <summary>The mailbox: RequestMails lists the mails above the id asked for, RequestReadMail takes one out.</summary>
			public List<MH> Mails = new List<MH>();
			/// <summary>This month's sign-in: each day's award in order, the days signed, whether today is
			/// signed, the make-up days left and those made up; RequestSignIn signs today, else makes up a day.</summary>
			public List<SignInAwards> MonthAwards = new List<SignInAwards>();
			public int SignedDays;
			public bool SignedToday;
			public int MakeUpDays;
			public int MadeUp;
			/// <summary>The quests, pushed (Q_ReturnQuests) after the basic role when set; finished tasks and claimed awards are kept.</summary>
			public QuestsBean Quests;
			/// <summary>The award of each activity level of the daily quests (1 to 5), as RequestAwards gives it.</summary>
			public Dictionary<int, List<TelsavanHuaiDeLWYAward>> LevelAwards = new Dictionary<int, List<TelsavanHuaiDeLWYAward>>();
			/// <summary>Each achievement's progress by id; the config's achievements not listed are at 0.</summary>
			public Dictionary<string, int> Achievements = new Dictionary<string, int>();
			/// <summary>The guide step, the stars per map and the sweeps left, as the login reports them.</summary>
			public int TaskId;
			public Dictionary<int, int> MapStars = new Dictionary<int, int>();
			public int SweepTimes;
			/// <summary>Every protocol the player's client sent after logging in, in order.</summary>
			public ConcurrentQueue<Protocol> Sent = new ConcurrentQueue<Protocol>();
			/// <summary>Days logged on in a row: when set, the login is followed by NotifyLogonAwards.</summary>
			public int LogonDays;
			/// <summary>The player's invitation code, how many used it, and whether the player used another's.</summary>
			public string InviteCode;
			public int Invited;
			public bool UsedInvite;
		}

		readonly TcpListener listener;
		readonly ConcurrentDictionary<string, Account> accounts = new ConcurrentDictionary<string, Account>();
		int lastId;
		public int Port { get; private set; }
		/// <summary>Codes of this stand-in for a gift code or invitation code it does not hold; data/ holds their text.</summary>
		public const int BadCDKey = 50061;
		public const int BadInvitationCode = 50062;
		/// <summary>How many players one invitation code serves.</summary>
		public const int MaxInvites = 10;
		/// <summary>The gift codes (CDK) and their awards; each is taken once.</summary>
		public readonly ConcurrentDictionary<string, List<TelsavanHuaiDeLWYAward>> CDKeys = new ConcurrentDictionary<string, List<TelsavanHuaiDeLWYAward>>();
		/// <summary>The marquee message RequestSystemMessage gets (NotifySystemMessage), when set.</summary>
		public string SystemMessage;
		readonly ConcurrentDictionary<TcpClient, bool> links = new ConcurrentDictionary<TcpClient, bool>();

		readonly JObject config;

		/// <param name="port">0 picks a free port.</param>
		/// <param name="configFile">The game's config (Data_Config): a new player's first car is
		/// its first car, with that car's default parts.</param>
		public GameServer(int port, string configFile)
		{
			config = JObject.Parse(File.ReadAllText(configFile));
			// Every protocol registers itself in its static constructor; the game triggers them
			// through FakeClient's static constructor, and so does the server.
			RuntimeHelpers.RunClassConstructor(typeof(FakeClient.FakeClient).TypeHandle);
			listener = new TcpListener(IPAddress.Loopback, port);
		}

		/// <summary>An account with a named role, as a returning player has.</summary>
		public Account AddAccount(string name, string password, string nickname)
		{
			Account a = NewAccount(password);
			a.Role.nickname = nickname;
			a.Named = true;
			accounts[name] = a;
			return a;
		}

		Account NewAccount(string password)
		{
			Account a = new Account { Password = password };
			a.Role.id = Interlocked.Increment(ref lastId);
			JObject car = (JObject)config["car"][0];
			Vehicle v = new Vehicle { id = (int)car["id"], level = 1 };
			foreach (string part in ((string)car["defParts"]).Split('|'))
				v.accs.Add(++a.Garage.maxid, new Acc { id = int.Parse(part) });
			a.Garage.cars.Add(++a.Garage.maxid, v);
			a.Garage.defaultcar = a.Garage.maxid;
			a.Garage.carslot = 3;
			a.Garage.accslot.Add(0, 20);
			a.Garage.accslot.Add(1, 0);
			a.InviteCode = a.Role.id.ToString("x6");
			return a;
		}

		static long Now()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}

		public void Start()
		{
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			new Thread(Accept) { IsBackground = true, Name = "GameServer" }.Start();
		}

		/// <summary>Drops every client's link, as a lost network does.</summary>
		public void DropLinks()
		{
			foreach (TcpClient c in links.Keys)
				c.Close();
		}

		void Accept()
		{
			while (true)
			{
				TcpClient c;
				try { c = listener.AcceptTcpClient(); }
				catch (Exception) { return; }
				links[c] = true;
				Connection conn = new Connection(this, c);
				new Thread(conn.Run) { IsBackground = true, Name = "GameServer connection" }.Start();
			}
		}

		class Connection
		{
			readonly GameServer server;
			readonly TcpClient client;
			readonly NetworkStream stream;
			ARCFourSecurity isec;
			ARCFourSecurity osec;
			Account account;

			public Connection(GameServer server, TcpClient client)
			{
				this.server = server;
				this.client = client;
				stream = client.GetStream();
			}

			public void Run()
			{
				try
				{
					while (true)
					{
						byte[] head = Decrypt(Read(6));
						int size = head[2] | head[3] << 8 | head[4] << 16 | head[5] << 24;
						// No frame is this size: the stream is garbled, and the link ends as a closed one does.
						if (size < 0 || size > 1 << 24)
							throw new IOException("bad frame size " + size);
						byte[] frame = new byte[6 + size];
						Buffer.BlockCopy(head, 0, frame, 0, 6);
						Buffer.BlockCopy(Decrypt(Read(size)), 0, frame, 6, size);
						Protocol p = Protocol.Decode(new OctetsStream(new Octets(frame)));
						if (p != null)
							Handle(p);
					}
				}
				catch (IOException) { }
				catch (ObjectDisposedException) { }
				catch (Exception e)
				{
					// A request this stand-in can't read or answer ends its link, not the server.
					Console.WriteLine("game server: link dropped: " + e);
				}
				finally
				{
					client.Close();
					server.links.TryRemove(client, out _);
				}
			}

			byte[] Read(int count)
			{
				byte[] b = new byte[count];
				for (int n = 0; n < count; )
				{
					int r = stream.Read(b, n, count - n);
					if (r == 0)
						throw new IOException("closed");
					n += r;
				}
				return b;
			}

			byte[] Decrypt(byte[] b)
			{
				return isec == null ? b : isec.Update(new Octets(b)).getBytes();
			}

			void Send(Protocol p)
			{
				OctetsStream os = new OctetsStream();
				p.Encode(os);
				Octets o = osec == null ? os : osec.Update(os);
				byte[] b = o.getBytes();
				stream.Write(b, 0, b.Length);
			}

			static ARCFourSecurity RC4(Octets key)
			{
				ARCFourSecurity s = new ARCFourSecurity();
				s.SetParameter(key);
				return s;
			}

			void Handle(Protocol p)
			{
				Console.WriteLine("game server: " + p.GetType().Name);
				if (account != null)
					account.Sent.Enqueue(p);
				if (p is Response)
				{
					Response r = (Response)p;
					Account a;
					int result = Success;
					if (!server.accounts.TryGetValue(Encoding.ASCII.GetString(r.identity.getBytes()), out a))
						result = UnknownAccount;
					else if (a.Password != Encoding.ASCII.GetString(r.response.getBytes()))
						result = WrongPassword;
					else
						account = a;
					Send(new ReturnResponse { result = result });
				}
				else if (p is RequestKeyExchange)
				{
					// The client encrypts what follows with this key; its own key comes in
					// KeyExchange, and nothing is sent until then.
					Octets key = new Octets(RandomNumberGenerator.GetBytes(16));
					Send(new ReturnKeyExchange(Success, key));
					isec = RC4(key);
				}
				else if (p is KeyExchange)
				{
					osec = RC4(((KeyExchange)p).nonce);
				}
				else if (Unbound3rdParty(p) is Protocol unbound)
				{
					Send(unbound);
				}
				else if (account == null && !(p is SignUp) && !(p is RequestReconnection))
				{
					Console.WriteLine("game server: not logged in, " + p.GetType().Name + " ignored");
				}
				else if (p is RequestLogin)
				{
					Send(new ReturnLogin(account.Named ? Success : NoRole, Now(), account.Role.uuid));
					if (account.Named && account.LogonDays > 0)
						Send(new NotifyLogonAwards { result = Success, logdays = account.LogonDays });
					if (account.Named && account.WeekAward != null)
						Send(account.WeekAward);
				}
				else if (p is SignUp)
				{
					SignUp s = (SignUp)p;
					Account a = server.NewAccount(s.password);
					int result = server.accounts.TryAdd(s.account, a) ? Success : AccountExists;
					if (result == Success)
						account = a;
					Send(new ReturnSignUp { cid = s.cid, sid = s.sid, id = a.Role.id, result = result });
				}
				else if (p is RequestCreateRole)
				{
					account.Role.nickname = ((RequestCreateRole)p).name;
					account.Named = true;
					Send(new ReturnCreateRole { id = account.Role.id, result = Success, timestamp = Now() });
				}
				else if (p is RequestRoleInfo)
				{
					if (((RequestRoleInfo)p).flag == 0)
					{
						Send(new ReturnBasicRole { role = account.Role });
						if (account.Quests != null)
							Send(new Q_ReturnQuests(account.Quests));
					}
					else
						Send(new ReturnVehicleInfo { info = account.Garage, item = account.Items, gift = account.Gifts, stat = account.Stats });
				}
				else if (server.Social(account, p) is Protocol social)
				{
					// The teams, chat and friends (Social.cs): from the state kept for them.
					Send(social);
				}
				else if (p is RequestReconnection)
				{
					RequestReconnection r = (RequestReconnection)p;
					Account a;
					if (!server.accounts.TryGetValue(r.username ?? "", out a) || a.Password != r.password)
					{
						Send(new ReturnReconnection { result = a == null ? UnknownAccount : WrongPassword });
						return;
					}
					account = a;
					Octets key = new Octets(RandomNumberGenerator.GetBytes(16));
					Send(new ReturnReconnection { result = Success, nonce = key });
					isec = RC4(key);
				}
				else if (p is ModifyVehicle)
				{
					// No reply: the parts in adds go from the garage onto the car, then each in dels
					// leaves the car for the garage or, when in the garage, is thrown away.
					ModifyVehicle m = (ModifyVehicle)p;
					Vehicle car;
					if (account.Garage.cars.TryGetValue(m.vid, out car))
					{
						foreach (int aid in m.adds)
						{
							if (account.Garage.accs.ContainsKey(aid))
								car.accs[aid] = account.Garage.accs[aid];
							account.Garage.accs.Remove(aid);
						}
						foreach (int aid in m.dels)
						{
							if (car.accs.ContainsKey(aid))
								account.Garage.accs[aid] = car.accs[aid];
							else
								account.Garage.accs.Remove(aid);
							car.accs.Remove(aid);
						}
					}
				}
				else if (p is RequestRecycleItems)
				{
					// The recycled parts leave the garage; this stand-in pays 100 gold a part.
					RequestRecycleItems r = (RequestRecycleItems)p;
					foreach (int aid in r.items)
						account.Garage.accs.Remove(aid);
					account.Role.money += 100 * r.items.Count;
					Send(new ReturnRecycleItems { retcode = Success, money = 100 * r.items.Count });
				}
				else if (p is RequestDesign)
				{
					// The blueprint's item (config "Blueprint": bpType 2 a part, 4 a car) is made.
					ReturnDesign r = (ReturnDesign)Reply(p);
					foreach (JObject bp in server.config["Blueprint"])
					{
						if ((int)bp["id"] == r.id)
						{
							r.item_type = (int)bp["bpType"];
							r.item_id = (int)bp["itemId"];
							r.acc.id = r.item_id;
						}
					}
					Send(r);
				}
				else if (p is RequestMails)
				{
					ReturnMailNotify r = new ReturnMailNotify { result = Success };
					r.mails.AddRange(account.Mails.FindAll(m => m.id > ((RequestMails)p).mailid));
					Send(r);
				}
				else if (p is RequestReadMail)
				{
					// Read, a mail is taken out; one whose part or car has no room (the bag's free
					// slots, the garage's) is kept.
					int id = ((RequestReadMail)p).mailid;
					MH mail = account.Mails.Find(m => m.id == id);
					short free;
					account.Garage.accslot.TryGetValue(0, out free);
					int result = Success;
					if (mail != null && Gives(mail, AwardType.Award_Acc) && free <= 0)
						result = BagFull;
					else if (mail != null && Gives(mail, AwardType.Award_Vehicle) && account.Garage.carslot <= account.Garage.cars.Count)
						result = GarageFull;
					else if (mail != null)
					{
						account.Mails.Remove(mail);
						server.Give(account, mail);
					}
					Send(new ReturnReadMail { mailid = id, result = result });
				}
				else if (p is RequestGetSignInInfo)
				{
					Send(new ReturnGetSignInInfo { result = Success, month = DateTime.Now.Month, signinflag = account.SignedToday ? 1 : 0, signinday = account.SignedDays,
						supplementday = account.MakeUpDays, supplementedday = account.MadeUp, signinawards = new List<SignInAwards>(account.MonthAwards) });
				}
				else if (p is RequestSignIn)
				{
					// Today's day, or else a make-up day, is signed: the next day's award is given. A
					// make-up costs 10 gems and 5 more for each one made up, as the sign-in screen asks.
					if (account.SignedDays >= account.MonthAwards.Count)
					{
						Send(Reply(p));
						return;
					}
					if (!account.SignedToday)
						account.SignedToday = true;
					else
					{
						int result = Charge(account, 0, 10 + 5 * account.MadeUp);
						if (result != Success)
						{
							Send(new ReturnSignIn { result = result });
							return;
						}
						account.MakeUpDays--;
						account.MadeUp++;
					}
					SignInAwards award = account.MonthAwards[account.SignedDays++];
					Acc acc = new Acc { id = award.id };
					server.Give(account, award.flag, award.id, 1, acc);
					Send(new ReturnSignIn { result = Success, flag = award.flag, id = award.id, acc = acc });
				}
				else if (p is Q_FinishQuest)
				{
					foreach (int tid in ((Q_FinishQuest)p).tids)
					{
						if (account.Quests != null && account.Quests.daily.status.ContainsKey(tid))
							account.Quests.daily.status[tid].value = -1f;
						Send(new Q_ReturnFinishQuest { tid = tid, result = Success, rewards = "" });
					}
				}
				else if (p is RequestAwards)
				{
					// The level's award: parts come as parts, gold and gems as amounts by award type.
					int level = ((RequestAwards)p).index;
					if (account.Quests != null)
						account.Quests.daily.awards[level] = 1;
					ReturnAwards r = new ReturnAwards();
					List<TelsavanHuaiDeLWYAward> awards;
					if (account.LevelAwards.TryGetValue(level, out awards))
					{
						foreach (TelsavanHuaiDeLWYAward award in awards)
						{
							server.Give(account, award);
							if (award.award_type == (int)AwardType.Award_Acc)
								r.accs.Add(new Acc { id = award.id });
							else
								r.awards[award.award_type] = award.num;
						}
					}
					Send(r);
				}
				else if (p is RequestThaiGetUserId)
				{
					ReturnThaiGetUserId r = (ReturnThaiGetUserId)Reply(p);
					r.userid = account.Role.id;
					Send(r);
				}
				else if (p is RequestThaiGetServerCode)
				{
					Send(new ReturnThaiGetServerCode(Success, ServerId));
				}
				else if (p is RequestUserAchievementInfo)
				{
					// Only the achievements the account has progress on; the game counts the rest as 0.
					ReturnUserAchievementInfo r = new ReturnUserAchievementInfo { result = Success };
					foreach (KeyValuePair<string, int> a in account.Achievements)
						r.availablestatistics[a.Key] = a.Value;
					Send(r);
				}
				else if (p is RequestSystemMessage)
				{
					if (server.SystemMessage != null)
						Send(new NotifySystemMessage(server.SystemMessage));
				}
				else if (p is RequestCDKey)
				{
					List<TelsavanHuaiDeLWYAward> awards;
					ReturnCDKey r = new ReturnCDKey { result = BadCDKey };
					if (server.CDKeys.TryRemove(((RequestCDKey)p).cdkey, out awards))
					{
						r.result = Success;
						r.awards.AddRange(awards);
						awards.ForEach(award => server.Give(account, award));
					}
					Send(r);
				}
				else if (p is RequestInvitationCode)
				{
					Send(new ReturnInvitationCode(Success, account.InviteCode, MaxInvites, account.Invited, account.UsedInvite ? 1 : 0));
				}
				else if (p is RequestUseInvitationCode)
				{
					string code = ((RequestUseInvitationCode)p).use_code;
					Account host = null;
					foreach (Account a in server.accounts.Values)
						if (a != account && string.Equals(a.InviteCode, code, StringComparison.OrdinalIgnoreCase))
							host = a;
					int result = host == null || account.UsedInvite || host.Invited >= MaxInvites ? BadInvitationCode : Success;
					if (result == Success)
					{
						host.Invited++;
						account.UsedInvite = true;
						server.Give(account, (int)AwardType.Award_Gem, int.Parse(server.SystemProperty(2)));
					}
					Send(new ReturnUseInvitationCode { result = result });
				}
				else if (p is RequestGetTaskInfo)
				{
					Send(new ReturnGetTaskInfo { result = Success, taskid = account.TaskId });
				}
				else if (p is RequestUpdateTaskInfo)
				{
					// The client moved on one guide step.
					account.TaskId++;
					Send(Reply(p));
				}
				else if (p is RequestUserMatchRate)
				{
					Send(new ReturnUserMatchRate(account.MapStars, account.SweepTimes));
				}
				else if (server.Shop(account, p, Now()) is Protocol bought)
				{
					// The shop's requests (Shop.cs): what a purchase costs and what it gives.
					Send(bought);
				}
				else if (server.Ranking(account, p, Now()) is Protocol ranked)
				{
					// The races, the rankings, the boss and the event races (Ranking.cs).
					Send(ranked);
				}
				else
				{
					Protocol reply = Reply(p);
					if (reply != null)
						Send(reply);
				}
			}
		}

		/// <summary>
		/// The refusal of a third-party check, login or binding (Facebook, GoPlay), or null when p is
		/// none: no third-party account is bound here, whether or not the player is logged in.
		/// </summary>
		static Protocol Unbound3rdParty(Protocol p)
		{
			switch (p)
			{
				case RequestGetBindingStatus _: return new ReturnGetBindingStatus(Unbound);
				case RequestThirdPartyLogin _: return new ReturnThirdPartyLogin(Unbound);
				case RequestThirdPartyBinding _: return new ReturnThirdPartyBinding(Unbound);
				case RequestThaiFbLogin _: return new ReturnThaiFbLogin { result = Unbound };
				case RequestThaiMergeFb _: return new ReturnThaiMergeFb(Unbound);
				case RequestGtokenLogin _: return new ReturnGtokenLogin { result = Unbound };
			}
			return null;
		}

		/// <summary>
		/// Gives a read mail's awards (types 0, 2 and 3): its '|'-joined "type:value" entries, a part's
		/// properties after a '$' as '#'-joined "key:value".
		/// </summary>
		void Give(Account a, MH mail)
		{
			if (mail.mailtype != 0 && mail.mailtype != 2 && mail.mailtype != 3)
				return;
			foreach (string entry in mail.content.Split('|'))
			{
				string[] one = entry.Split('$');
				string[] item = one[0].Split(':');
				int type, value;
				if (item.Length != 2 || !int.TryParse(item[0], out type) || !int.TryParse(item[1], out value))
					continue;
				Acc part = null;
				if (one.Length > 1)
					part = new Acc { id = value, property = one[1].Split('#').Select(e => e.Split(':')).ToDictionary(e => int.Parse(e[0]), e => float.Parse(e[1], CultureInfo.InvariantCulture)) };
				Give(a, type, value, 1, part);
			}
		}

		/// <summary>Gives an award of a list (a gift code's, a level's): num of gold, gems, AP, stamina or exp, else num of the item id, a part as its acc when it names one.</summary>
		void Give(Account a, TelsavanHuaiDeLWYAward award)
		{
			bool amount = Array.IndexOf(new[] { AwardType.Award_Money, AwardType.Award_Gem, AwardType.Award_Ap, AwardType.Award_Sp, AwardType.Award_Exp }, (AwardType)award.award_type) >= 0;
			Give(a, award.award_type, amount ? award.num : award.id, award.num, award.acc.id != 0 ? award.acc : null);
		}

		/// <summary>Whether the mail gives an award of the type (its content's "type:value" entries).</summary>
		static bool Gives(MH mail, AwardType type)
		{
			return (mail.mailtype == 0 || mail.mailtype == 3) && Array.Exists(mail.content.Split('|'), e => e.Split('$')[0].Split(':')[0] == ((int)type).ToString());
		}

		/// <summary>
		/// RequestX gets ReturnX (Q_RequestX and Q_X get Q_ReturnX): the request's same-named
		/// fields copied, the result set to the success code, the rest left default.
		/// </summary>
		public static Protocol Reply(Protocol request)
		{
			Type rt = request.GetType();
			string name = rt.Name;
			if (name.StartsWith("Request"))
				name = "Return" + name.Substring("Request".Length);
			else if (name.StartsWith("Q_Request"))
				name = "Q_Return" + name.Substring("Q_Request".Length);
			else if (name.StartsWith("Q_"))
				name = "Q_Return" + name.Substring("Q_".Length);
			else
				return null;
			Type t = rt.Assembly.GetType(rt.Namespace + "." + name);
			if (t == null || !typeof(Protocol).IsAssignableFrom(t))
				return null;
			Protocol reply = (Protocol)Activator.CreateInstance(t);
			foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				FieldInfo from = rt.GetField(f.Name, BindingFlags.Public | BindingFlags.Instance);
				if (from != null && from.FieldType == f.FieldType)
					f.SetValue(reply, from.GetValue(request));
			}
			FieldInfo result = t.GetField("result", BindingFlags.Public | BindingFlags.Instance);
			if (result != null && result.FieldType == typeof(int))
				result.SetValue(reply, Success);
			return reply;
		}
	}
}
