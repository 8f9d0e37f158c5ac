using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The guild war screen (eUI.UI_GUILDWAR): loads the war, shows the star share and the war board of the
/// account's team, and opens the map of a guild in its place.
/// </summary>
public class UIGuildWar : MonoBehaviour, IManagerUI
{
	public enum EGuildWarState
	{
		NONE,
		WAR_ING,
	}

	/// <summary>league1 is the league, league2 the squad in it.</summary>
	public class SLeagueInfo
	{
		public int league1;
		public int league2;
	}

	/// <summary>Attacks a player has in one war.</summary>
	public const int Max_Atk_Count = 5;
	/// <summary>Stars one guard holds.</summary>
	public const int GuardStarPoint = 3;
	/// <summary>The guild war battle's row in Resources/Map.json.</summary>
	const int GuildWarMapIndex = 9000;

	public UIGuildWar_StarShare StarShare;

	[HideInInspector] public UIGuildWar_Board WarBoard;
	[HideInInspector] public EGuildWarState GuildWarState;
	[HideInInspector] public SLeagueInfo LeagueInfo;
	[HideInInspector] public ResMap resMap;
	/// <summary>The guilds of each team, by team index.</summary>
	[HideInInspector] public List<GuildCrestInfo>[] ListGuilds = { new List<GuildCrestInfo>(), new List<GuildCrestInfo>(), new List<GuildCrestInfo>() };
	[HideInInspector] public List<GuildWarMemberInfo> ListMembers = new List<GuildWarMemberInfo>();
	[HideInInspector] public List<GuildWarLogInfo> ListAttackLog = new List<GuildWarLogInfo>();
	[HideInInspector] public List<GuildWarLogInfo> ListDefenceLog = new List<GuildWarLogInfo>();
	[HideInInspector] public UIGuildWarMap WarMap;

	void Awake()
	{
		WarBoard = UIGuildWar_Board.CreateComponent(transform);
		WarBoard.gameObject.SetActive(false);
		resMap = Singleton<ResourceManager>.instance.GetResMap(GuildWarMapIndex);
	}

	public void OpenUI()
	{
		gameObject.SetActive(true);
		var net = (NetWork_GuildWar_LoadMainLobby)Singleton<NetWorkObject>.instance.
			GetPacket(PacketCode.COMM_PROTOCOL_GUILDWAR_LOADMAINLOBBY, new NetworkDelegate(NetLoadWar));
		net.Send(this);
	}

	void NetLoadWar(ErrorCode Code)
	{
		if (Code != ErrorCode.NONE)
			return;

		List<GuildCrestInfo> listTeam = ListGuilds[Singleton<AccountInfo>.instance.account.GuildWarTeamIndex];
		StarShare.OpenUI(listTeam, LeagueInfo);
		WarBoard.OpenUI(listTeam, ListMembers, ListAttackLog, ListDefenceLog);
	}

	/// <summary>Opens the map of a guild of the war, seen from the guild's team.</summary>
	public void OpenGuildMap(GuildCrestInfo guild)
	{
		if (WarMap == null)
			WarMap = UIGuildWarMap.CreateComponent(transform);
		StarShare.CloseUI();
		WarMap.OpenUI(this, guild, guild.team_index);
	}

	/// <summary>The own guild's map, where a guard shows its defence.</summary>
	public void OnClick_MyGuild()
	{
		foreach (GuildCrestInfo guild in ListGuilds[Singleton<AccountInfo>.instance.account.GuildWarTeamIndex])
			if (guild.uid == Singleton<AccountInfo>.instance.guild.uid)
				OpenGuildMap(guild);
	}

	public void CloseUI(bool bDontDestroy)
	{
		if (WarMap != null && WarMap.gameObject.activeSelf)
			WarMap.CloseUI();
		WarBoard.CloseUI();
		StarShare.CloseUI();
		gameObject.SetActive(false);
	}
}
