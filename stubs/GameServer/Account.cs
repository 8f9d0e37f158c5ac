// The plain stand-in for the game's server: accounts kept in memory, seeded from accounts.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json.Nodes;

namespace GameServer
{
	/// <summary>One user's state. <see cref="data"/> holds readable names (gold, crystal, level, nickname, ...).</summary>
	public class Account
	{
		public long iUserSeq;
		public string strPlatformSeq = "";
		public string strDeviceId = "";
		public long lAuthSeq;
		public string strToken = "";
		/// <summary>When the account last logged in.</summary>
		public DateTime dtLogin;
		public JsonObject data;

		public int Int(string name, int def = 0) { return data.Int(name, def); }
		public long Long(string name, long def = 0) { return data.Long(name, def); }
		public string Str(string name, string def = "") { return data.Str(name, def); }
		public void Set(string name, JsonNode value) { data[name] = value; }
		/// <summary>A copy of a stored node, safe to put into a reply.</summary>
		public JsonNode Copy(string name) { return data[name]?.DeepClone(); }
		public long Add(string name, long amount) { long v = Long(name) + amount; data[name] = v; return v; }
		/// <summary>Takes amount off the value; false (nothing taken) when there is not enough.</summary>
		public bool Spend(string name, long amount)
		{
			if (amount < 0 || Long(name) < amount) return false;
			Add(name, -amount);
			return true;
		}
	}

	/// <summary>
	/// accounts.json: "default" is the state of a new user; each "users" entry is merged over it and
	/// names its user_seq, platform_seq and device_id.
	/// </summary>
	public class Accounts
	{
		readonly JsonObject seedDefault;
		readonly Dictionary<long, Account> bySeq = new Dictionary<long, Account>();
		long iNextSeq = 100000;
		long iNextAuthSeq = 1;

		public Accounts(string seedPath)
		{
			JsonObject seed = JsonNode.Parse(File.ReadAllText(seedPath)).AsObject();
			seedDefault = seed.Obj("default") ?? new JsonObject();
			foreach (JsonNode n in seed.Arr("users") ?? new JsonArray())
			{
				var u = (JsonObject)n;
				Account a = Make(u.Long("user_seq"), u.Str("platform_seq"), u.Str("device_id"));
				foreach (var kv in u) a.data[kv.Key] = kv.Value?.DeepClone();
				iNextSeq = Math.Max(iNextSeq, a.iUserSeq + 1);
			}
		}

		Account Make(long seq, string platformSeq, string deviceId)
		{
			var a = new Account { iUserSeq = seq, strPlatformSeq = platformSeq, strDeviceId = deviceId, data = (JsonObject)seedDefault.DeepClone() };
			if (a.strPlatformSeq == "") a.strPlatformSeq = seq.ToString();
			bySeq[seq] = a;
			return a;
		}

		public Account Find(long seq) { return bySeq.TryGetValue(seq, out Account a) ? a : null; }
		public IEnumerable<Account> All() { return bySeq.Values; }

		/// <summary>The account of that platform seq, else of that device, else a new one; given a fresh auth seq and token.</summary>
		public Account Login(string platformSeq, string deviceId)
		{
			Account found = null;
			foreach (Account a in bySeq.Values)
				if (platformSeq != "" ? a.strPlatformSeq == platformSeq : (deviceId != "" && a.strDeviceId == deviceId))
					found = a;
			if (found == null)
				found = Make(iNextSeq++, platformSeq, deviceId);
			found.lAuthSeq = iNextAuthSeq++;
			found.strToken = Guid.NewGuid().ToString("N");
			found.dtLogin = DateTime.Now;
			return found;
		}
	}
}
