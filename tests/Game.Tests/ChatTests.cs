using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>Another player on the same server stand-in: a plain connection speaking the frames.</summary>
class OtherPlayer : IDisposable
{
	readonly TcpClient tcp;
	readonly StreamReader reader;
	readonly StreamWriter writer;
	public long iUserSeq;

	public OtherPlayer(GameServer.Server server, string strNick)
	{
		tcp = new TcpClient("127.0.0.1", server.Port);
		reader = new StreamReader(tcp.GetStream(), Encoding.UTF8);
		writer = new StreamWriter(tcp.GetStream(), new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
		Send(PacketCode.WEB_PROTOCOL_ACCOUNT_AUTH, new JsonObject { ["627"] = "device-" + strNick });
		iUserSeq = (long)Read(PacketCode.WEB_PROTOCOL_ACCOUNT_AUTH)["1"];
		lock (server.sync)
			server.accounts.Find(iUserSeq).Set("nickname", strNick);
		Send(PacketCode.TCP_PROTOCOL_CHAT_ENTER_CHANNEL, new JsonObject());
		Read(PacketCode.TCP_PROTOCOL_CHAT_ENTER_CHANNEL);
	}

	public void Send(PacketCode code, JsonObject data)
	{
		writer.WriteLine(new JsonObject { ["code"] = (int)code, ["data"] = data }.ToJsonString());
	}

	/// <summary>The data of the next frame of that code.</summary>
	public JsonObject Read(PacketCode code)
	{
		tcp.ReceiveTimeout = 10000;
		while (true)
		{
			JsonObject frame = JsonNode.Parse(reader.ReadLine()).AsObject();
			if ((int)frame["code"] == (int)code)
				return frame["data"].AsObject();
		}
	}

	public void Dispose() { tcp.Close(); }
}

[Collection("World")]
public class ChatTests
{
	static string Last() { return ChatData.mParagraphs[ChatData.mParagraphs.size - 1].text; }

	/// <summary>In the lobby, whose entry joins the chat.</summary>
	static GameServer.Server Join()
	{
		ChatData.Clear();
		GameServer.Server server = TestWorld.Login();
		Assert.True(TestWorld.RunUntil(() => MainLobbyController.mc != null && MainLobbyController.mc.bCompleteRefresh));
		Assert.True(TestWorld.RunUntil(() => Singleton<ChatManager>.instance.GetChannel() == 1));
		return server;
	}

	[Fact]
	public void LineTypedByOnePlayerAppearsInTheOthers()
	{
		GameServer.Server server = Join();
		using (OtherPlayer bob = new OtherPlayer(server, "Bob"))
		{
			Singleton<ChatManager>.instance.OpenChatWindow();
			UIChatWindow window = Singleton<ChatManager>.instance.chatWindow;
			Engine.Step(2);
			Assert.Equal("1 Channel", window.LbChannel.text);

			bob.Send(PacketCode.TCP_PROTOCOL_CHAT_NORMAL, new JsonObject { ["215"] = "hello", ["448"] = 0 });
			Assert.Equal("hello", (string)bob.Read(PacketCode.TCP_PROTOCOL_CHAT_NORMAL)["215"]);
			Assert.True(TestWorld.RunUntil(() => window.textChat.textLabel.text.Contains("[u]Bob[/u]: hello")));
			Assert.Equal(bob.iUserSeq, ChatData.mParagraphs[ChatData.mParagraphs.size - 1].colliderDatas[0].param_1);

			window.input_normal.value = "hi badword";
			window.input_normal.Submit();
			JsonObject line = bob.Read(PacketCode.TCP_PROTOCOL_CHAT_NORMAL);
			Assert.Equal("hi *******", (string)line["215"]);
			Assert.Equal("Guest", (string)line["9"]);
			Assert.True(TestWorld.RunUntil(() => Last().Contains("Guest (me): hi *******")));
			Assert.Equal("", window.input_normal.value);
		}
		Assert.Empty(Engine.exceptions);
	}
}
