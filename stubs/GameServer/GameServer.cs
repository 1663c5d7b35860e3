// Stand-in for the game server: speaks the gnet protocol over TCP on 127.0.0.1, with the game's own
// protocol classes, framing and RC4. Accounts live in memory. Each request gets its reply: the login
// handshake is coded by hand; any other RequestX gets ReturnX with the request's same-named fields
// copied and the result set to the game's success code. No game rules beyond that.
using System;
using System.Collections.Concurrent;
using System.IO;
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
	public class GameServer
	{
		public const int Success = 50000;
		public const int NoRole = 50039;
		/// <summary>Codes of this stand-in for a refused login or sign-up; data/ holds their text.</summary>
		public const int UnknownAccount = 50001;
		public const int WrongPassword = 50003;
		public const int AccountExists = 50005;
		/// <summary>The game's code for a player in no team.</summary>
		public const int NoTeam = 70004;

		public class Account
		{
			public string Password;
			public BasicRole Role = new BasicRole();
			public bool Named;
			public Vehicles Garage = new Vehicles();
		}

		readonly TcpListener listener;
		readonly ConcurrentDictionary<string, Account> accounts = new ConcurrentDictionary<string, Account>();
		int lastId;
		public int Port { get; private set; }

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
			return a;
		}

		public void Start()
		{
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			new Thread(Accept) { IsBackground = true, Name = "GameServer" }.Start();
		}

		public void Stop()
		{
			listener.Stop();
		}

		void Accept()
		{
			while (true)
			{
				TcpClient c;
				try { c = listener.AcceptTcpClient(); }
				catch (Exception) { return; }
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
				finally { client.Close(); }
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

			static long Now()
			{
				return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			}

			void Handle(Protocol p)
			{
				Console.WriteLine("game server: " + p.GetType().Name);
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
				else if (account == null && !(p is SignUp) && !(p is RequestReconnection))
				{
					Console.WriteLine("game server: not logged in, " + p.GetType().Name + " ignored");
				}
				else if (p is RequestLogin)
				{
					Send(new ReturnLogin(account.Named ? Success : NoRole, Now(), account.Role.uuid));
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
						Send(new ReturnBasicRole { role = account.Role });
					else
						Send(new ReturnVehicleInfo { info = account.Garage });
				}
				else if (p is RequestGetTeamInfo)
				{
					ReturnGetTeamInfo r = (ReturnGetTeamInfo)Reply(p);
					r.result = NoTeam;
					Send(r);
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
				else
				{
					Protocol reply = Reply(p);
					if (reply != null)
						Send(reply);
				}
			}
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
