/*
 * Sends requests as JSON lines over one TCP connection and routes each reply back by packet code.
 * Send registers the request in m_Pending under its code and writes the frame. ReadLoop runs on
 * its own thread and only queues received lines. Update drains that queue on the main thread, so
 * Recv and push handlers run there. When the reader ends, m_Closed names its client, and Update
 * turns that into ConnectionLost.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

/// <summary>
/// Keeps the one TCP connection to the game server. Each frame is one line of JSON,
/// {"code":PacketCode,"data":{...}}; a request's data is its packet, a reply's data goes to the Recv of the
/// pending request with that code. Frames are read on a background thread and handed on in Update.
/// </summary>
public class NetWorkObject : Singleton<NetWorkObject>
{
	public long m_UserSeq;
	public long m_AuthSeq;
	public string m_Token = string.Empty;

	public static string policy_server_url = string.Empty;
	public static int policy_server_port;

	/// <summary>Frames with no pending request (chat and notices) go to the handler of their code.</summary>
	public Dictionary<PacketCode, Action<string>> pushHandlers = new Dictionary<PacketCode, Action<string>>();

	Dictionary<PacketCode, NetWork_Base> m_Packets;
	readonly Dictionary<PacketCode, NetWork_Base> m_Pending = new Dictionary<PacketCode, NetWork_Base>();
	readonly ConcurrentQueue<string> m_RecvQueue = new ConcurrentQueue<string>();
	TcpClient m_Client;
	StreamWriter m_Writer;
	volatile TcpClient m_Closed;

	string m_Host;
	int m_Port;

	public bool IsConnected { get { return m_Client != null && m_Client.Connected; } }

	public bool IsConnectedTo(string host, int port) { return IsConnected && m_Host == host && m_Port == port; }

	public NetWork_Base GetPacket(PacketCode code, NetworkDelegate callback = null, float fDelay = 0f)
	{
		// Built once on first use: one instance of each concrete NetWork_Base subclass with a
		// parameterless constructor, keyed by the code its constructor sets. If two types set the
		// same code, the one enumerated later is kept.
		if (m_Packets == null)
		{
			m_Packets = new Dictionary<PacketCode, NetWork_Base>();
			foreach (Type t in typeof(NetWork_Base).Assembly.GetTypes())
			{
				if (!t.IsAbstract && t.IsSubclassOf(typeof(NetWork_Base)) && t.GetConstructor(Type.EmptyTypes) != null)
				{
					NetWork_Base p = (NetWork_Base)Activator.CreateInstance(t);
					m_Packets[p.packet_code] = p;
				}
			}
		}
		NetWork_Base packet;
		if (!m_Packets.TryGetValue(code, out packet))
			return null;
		// The instance is shared by every caller of that code, so each call overwrites the
		// callback and indicator delay left by the previous one.
		packet.netCallback = callback;
		packet.fIndicatorDelayTime = fDelay;
		return packet;
	}

	public bool Connect(string host, int port)
	{
		// Closing the old client first clears its pending requests and ends its reader thread.
		// That thread then sets m_Closed to a client that is no longer m_Client, which Update
		// ignores.
		Disconnect();
		try
		{
			TcpClient client = new TcpClient();
			client.Connect(host, port);
			m_Client = client;
			m_Host = host;
			m_Port = port;
			// No byte-order mark, automatic flushing and a bare \n terminator make each WriteLine
			// one complete frame that the server reads as a line.
			m_Writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
			StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8);
			Thread thread = new Thread(() => ReadLoop(client, reader)) { IsBackground = true, Name = "NetWorkObject" };
			thread.Start();
			return true;
		}
		catch (SocketException e)
		{
			Debug.LogError("connect " + host + ":" + port + " failed: " + e.Message);
			return false;
		}
	}

	void ReadLoop(TcpClient client, StreamReader reader)
	{
		try
		{
			string line;
			// ReadLine gives null when the server closes the stream. Closing the client from this
			// side ends the read with one of the caught exceptions instead. Both paths go on to
			// set m_Closed.
			while ((line = reader.ReadLine()) != null)
				m_RecvQueue.Enqueue(line);
		}
		catch (IOException) { }
		catch (ObjectDisposedException) { }
		m_Closed = client;
	}

	public void Disconnect()
	{
		if (m_Client != null)
			m_Client.Close();
		m_Client = null;
		m_Writer = null;
		// Requests cleared here get no ErrorResult and no callback; ConnectionLost takes them out
		// of m_Pending beforehand when they must fail.
		foreach (NetWork_Base req in m_Pending.Values)
			req.ClearData();
		m_Pending.Clear();
	}

	public void Send(NetWork_Base req)
	{
		if (!IsConnected)
			Connect(Singleton<VersionChecker>.instance.serverHost, Singleton<VersionChecker>.instance.serverPort);
		JsonObject data = new JsonObject();
		// JSONObject values are reparsed from their text so they stay nested objects; other values
		// go through System.Text.Json. For example, packet {target_user_seq: 5} becomes
		// {"code":N,"data":{"target_user_seq":5}}.
		foreach (KeyValuePair<string, object> kv in req.packet)
			data[kv.Key] = kv.Value is JSONObject ? JsonNode.Parse(kv.Value.ToString()) : System.Text.Json.JsonSerializer.SerializeToNode(kv.Value);
		JsonObject frame = new JsonObject { ["code"] = (int)req.packet_code, ["data"] = data };
		// Only one request per code can be pending: a second Send of the same code replaces the
		// first, and the reply then goes to the second. The request is registered before the write
		// and removed again if the write throws.
		m_Pending[req.packet_code] = req;
		try
		{
			m_Writer.WriteLine(frame.ToJsonString());
		}
		catch (Exception e)
		{
			m_Pending.Remove(req.packet_code);
			Debug.LogError("send " + req.packet_code + " failed: " + e.Message);
			req.ErrorResult(ErrorCode.ERROR_Restart_Start);
		}
	}

	void Update()
	{
		// m_Closed is read before draining because the reader queues all its lines before setting
		// it. Every reply that arrived before the close is therefore dispatched before
		// ConnectionLost fails what is still pending.
		TcpClient closed = m_Closed;
		string line;
		while (m_RecvQueue.TryDequeue(out line))
			Dispatch(line);
		if (closed != null && closed == m_Client)
			ConnectionLost();
	}

	/// <summary>The server closed the connection: each pending request fails as a failed send does, and the game restarts.</summary>
	void ConnectionLost()
	{
		Debug.LogError("connection to " + m_Host + ":" + m_Port + " lost");
		// Copied and cleared before Disconnect, which would otherwise only ClearData them, so each
		// lost request reaches ErrorResult.
		List<NetWork_Base> lost = new List<NetWork_Base>(m_Pending.Values);
		m_Pending.Clear();
		Disconnect();
		foreach (NetWork_Base req in lost)
			req.ErrorResult(ErrorCode.ERROR_Restart_Start);
		// With nothing pending, no ErrorResult reports the loss, so the restart popup is opened
		// here.
		if (lost.Count == 0)
			NetworkRestart(((int)ErrorCode.ERROR_Restart_Start).ToString(), ErrorCode.ERROR_Restart_Start.ToString(), string.Empty);
	}

	void Dispatch(string line)
	{
		JsonObject frame = JsonNode.Parse(line).AsObject();
		PacketCode code = (PacketCode)(int)frame["code"];
		// A missing or null data field is passed on as {}.
		string data = frame["data"] != null ? frame["data"].ToJsonString() : "{}";
		NetWork_Base req;
		Action<string> handler;
		// A pending request with the frame's code takes the frame first, so a push frame sharing
		// that code is read as its reply. Frames matching neither are dropped.
		if (m_Pending.TryGetValue(code, out req))
		{
			m_Pending.Remove(code);
			req.Recv(data);
		}
		else if (pushHandlers.TryGetValue(code, out handler))
			handler(data);
	}

	public void NetworkRestart(string code, string codeName, string locKey)
	{
		Debug.Log("network restart: " + code + " " + codeName);
		Disconnect();
		OpenErrorPopup(code, locKey, delegate { SceneManager.LoadScene(LoadingController.TitleScene); });
	}

	public void NetworkGameExit(string code, string codeName, string locKey)
	{
		Debug.Log("network game exit: " + code + " " + codeName);
		Disconnect();
		OpenErrorPopup(code, locKey, delegate { Application.Quit(); });
	}

	/// <summary>The key's text, or the code when the key is empty, in the one confirm popup: each failed request of a lost connection opens the same popup again.</summary>
	static void OpenErrorPopup(string code, string locKey, ResultDelegate onOk)
	{
		Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Confirm, onOk, null, string.IsNullOrEmpty(locKey) ? code : Localization.Get(locKey));
	}

	void OnDestroy()
	{
		Disconnect();
	}

	// Chat: frames sent without a pending request; the server's lines come back through pushHandlers.
	public void SendEnterChannel(int iChannel)
	{
		SendChat(PacketCode.TCP_PROTOCOL_CHAT_ENTER_CHANNEL, new JsonObject { [packet_string.number] = iChannel });
	}

	public void SendNormalChat(int lang, string text)
	{
		SendChat(PacketCode.TCP_PROTOCOL_CHAT_NORMAL, new JsonObject { [packet_string.lang_type] = lang, [packet_string.text] = text });
	}

	public void SendGuildChat(int lang, string text)
	{
		SendChat(PacketCode.TCP_PROTOCOL_CHAT_GUILD, new JsonObject { [packet_string.lang_type] = lang, [packet_string.text] = text });
	}

	public void SendWorldChat(int lang, string text)
	{
		SendChat(PacketCode.TCP_PROTOCOL_CHAT_WORLD, new JsonObject { [packet_string.lang_type] = lang, [packet_string.text] = text });
	}

	public void SendWhisper(string targetNick, int lang, string text)
	{
		SendChat(PacketCode.TCP_PROTOCOL_CHAT_WHISPER, new JsonObject { [packet_string.nickname] = targetNick, [packet_string.lang_type] = lang, [packet_string.text] = text });
	}

	public void SendChat(PacketCode code, JsonObject data)
	{
		// Without a connection, chat is dropped rather than connecting as Send does; write
		// failures are only logged.
		if (!IsConnected)
			return;
		try
		{
			m_Writer.WriteLine(new JsonObject { ["code"] = (int)code, ["data"] = data }.ToJsonString());
		}
		catch (Exception e)
		{
			Debug.LogError("send " + code + " failed: " + e.Message);
		}
	}
}
