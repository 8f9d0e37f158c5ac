// The plain stand-in for the game's server: listener, frames and the packet handler table.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
	/// <summary>Answers one packet: the reply's data, or null for no reply.</summary>
	public delegate JsonObject Handler(Session s, JsonObject req);

	/// <summary>Marks a static <see cref="Handler"/>-shaped method in this assembly as the answer to a packet code.</summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public class PacketAttribute : Attribute
	{
		public readonly int code;
		public PacketAttribute(int code) { this.code = code; }
	}

	/// <summary>One connected client.</summary>
	public class Session
	{
		public Server server;
		public long iUserSeq;
		public Account account;
		internal TcpClient tcp;
		internal StreamWriter writer;

		public void Bind(Account a) { account = a; iUserSeq = a == null ? 0 : a.iUserSeq; }

		/// <summary>Writes one frame to this client.</summary>
		public void Push(int code, JsonObject data)
		{
			string line = new JsonObject { ["code"] = code, ["data"] = data }.ToJsonString();
			lock (this)
			{
				try { writer.Write(line + "\n"); writer.Flush(); }
				catch (IOException) { }
				catch (ObjectDisposedException) { }
			}
		}
	}

	public static class Reply
	{
		public static JsonObject Ok() { return new JsonObject { [Keys.result] = Codes.SUCCESS }; }
		public static JsonObject Error(int code) { return new JsonObject { [Keys.result] = code }; }
	}

	/// <summary>Readers that take a number or numeric text; a missing or unreadable field gives the default.</summary>
	public static class JsonRead
	{
		public static long Long(this JsonObject o, string key, long def = 0)
		{
			JsonNode n = o == null ? null : o[key];
			if (n == null) return def;
			string text = n.GetValueKind() == JsonValueKind.String ? n.GetValue<string>() : n.ToJsonString();
			if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long l)) return l;
			if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) return (long)d;
			if (n.GetValueKind() == JsonValueKind.True) return 1;
			return def;
		}
		public static int Int(this JsonObject o, string key, int def = 0) { return (int)o.Long(key, def); }
		public static string Str(this JsonObject o, string key, string def = "")
		{
			JsonNode n = o == null ? null : o[key];
			if (n == null) return def;
			return n.GetValueKind() == JsonValueKind.String ? n.GetValue<string>() : n.ToJsonString();
		}
		public static JsonObject Obj(this JsonObject o, string key) { return o == null ? null : o[key] as JsonObject; }
		public static JsonArray Arr(this JsonObject o, string key) { return o == null ? null : o[key] as JsonArray; }
	}

	public class Server
	{
		static readonly Dictionary<int, Handler> found = Scan();
		readonly Dictionary<int, Handler> handlers = new Dictionary<int, Handler>(found);
		readonly List<Session> sessions = new List<Session>();
		/// <summary>Held while a handler runs, so handlers never race each other over accounts.</summary>
		public readonly object sync = new object();
		public readonly Accounts accounts;
		public int Port { get; private set; }
		TcpListener listener;

		public Server(string seedPath = null)
		{
			accounts = new Accounts(seedPath ?? Path.Combine(AppContext.BaseDirectory, "accounts.json"));
		}

		static Dictionary<int, Handler> Scan()
		{
			var map = new Dictionary<int, Handler>();
			foreach (Type t in typeof(Server).Assembly.GetTypes())
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					foreach (PacketAttribute p in m.GetCustomAttributes<PacketAttribute>())
					{
						if (map.ContainsKey(p.code))
							throw new InvalidOperationException("packet " + p.code + " has two handlers: " + t.Name + "." + m.Name);
						map[p.code] = (Handler)Delegate.CreateDelegate(typeof(Handler), m);
					}
			return map;
		}

		/// <summary>Replaces the answer to one code on this server only.</summary>
		public void On(int code, Handler h) { lock (sync) handlers[code] = h; }

		public int Start(int port = 0)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			new Thread(AcceptLoop) { IsBackground = true, Name = "GameServer accept" }.Start();
			return Port;
		}

		public void Stop()
		{
			listener?.Stop();
			Session[] all;
			lock (sessions) all = sessions.ToArray();
			foreach (Session s in all) s.tcp.Close();
		}

		public Session[] Sessions() { lock (sessions) return sessions.ToArray(); }

		/// <summary>Pushes a frame to every connected client the filter accepts (null: all).</summary>
		public void Broadcast(Func<Session, bool> filter, int code, JsonObject data)
		{
			foreach (Session s in Sessions())
				if (filter == null || filter(s))
					s.Push(code, (JsonObject)data.DeepClone());
		}

		void AcceptLoop()
		{
			try
			{
				while (true)
				{
					TcpClient tcp = listener.AcceptTcpClient();
					tcp.NoDelay = true;
					var s = new Session { server = this, tcp = tcp, writer = new StreamWriter(tcp.GetStream(), new UTF8Encoding(false)) };
					lock (sessions) sessions.Add(s);
					new Thread(() => Serve(s)) { IsBackground = true, Name = "GameServer client" }.Start();
				}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
			catch (InvalidOperationException) { }
		}

		void Serve(Session s)
		{
			try
			{
				var reader = new StreamReader(s.tcp.GetStream(), new UTF8Encoding(false));
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					if (line.Trim().Length == 0) continue;
					JsonObject frame = null;
					try { frame = JsonNode.Parse(line) as JsonObject; } catch (JsonException) { }
					if (frame == null || frame["code"] == null)
					{
						Console.Error.WriteLine("GameServer: bad frame " + line);
						continue;
					}
					int code = frame.Int("code");
					JsonObject reply = Dispatch(s, code, frame.Obj("data") ?? new JsonObject());
					if (reply != null) s.Push(code, reply);
				}
			}
			catch (IOException) { }
			catch (ObjectDisposedException) { }
			finally
			{
				lock (sessions) sessions.Remove(s);
				s.tcp.Close();
			}
		}

		JsonObject Dispatch(Session s, int code, JsonObject req)
		{
			lock (sync)
			{
				if (!handlers.TryGetValue(code, out Handler h))
				{
					Console.Error.WriteLine("GameServer: no answer for packet " + code);
					return Reply.Error(Codes.ERROR_NOT_EXIST_PARAM);
				}
				// Every answer but the login's is for a logged-in account.
				if (s.account == null && code != Codes.WEB_PROTOCOL_ACCOUNT_AUTH)
					return Reply.Error(Codes.ERROR_No_user_information);
				try { return h(s, req); }
				catch (Exception e)
				{
					Console.Error.WriteLine("GameServer: packet " + code + " failed: " + e);
					return Reply.Error(Codes.ERROR_NOT_EXIST_PARAM);
				}
			}
		}
	}
}
