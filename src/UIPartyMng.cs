using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The party screen before a battle: the map chosen (SceneController.MapInfo) and the party in use; its start
/// sends the mode's start request, where the mode has one, and on success loads the map's battle.
/// </summary>
public class UIPartyMng : MonoBehaviour, IManagerUI
{
	public UILabel LbMapName;
	public UILabel LbParty;
	public UIButton BtStart;

	void Awake()
	{
		BtStart.onClick.Add(new EventDelegate(OnStart));
	}

	public virtual void OpenUI()
	{
		gameObject.SetActive(true);
		LbMapName.text = SceneController.MapInfo != null ? SceneController.MapInfo.Name : string.Empty;
		PartyInfo party = Singleton<AccountInfo>.instance.PartyManager.party;
		List<string> names = new List<string>();
		for (int i = 0; i < party.GetSlotCount(); ++i)
		{
			long uid = party.GetPartySlotUID(i);
			if (uid <= 0)
				continue;
			HeroInfo hero = Singleton<AccountInfo>.instance.Heroes[uid];
			ResCreature rc = Singleton<ResourceManager>.instance.GetResCreature(hero.heroIndex);
			names.Add((rc.Name + " " + string.Format(Localization.Get("Lobby_Level"), hero.level)).Trim());
		}
		LbParty.text = string.Join(", ", names);
	}

	public virtual void CloseUI(bool bDontDestroy)
	{
		gameObject.SetActive(false);
	}

	public void OnStart()
	{
		switch (SceneController.Mode)
		{
			case eBattleMode.CONSTELLATION:
				((NetWork_AwakenDGStart)Singleton<NetWorkObject>.instance.GetPacket(PacketCode.COMM_PROTOCOL_AWAKENDUNGEON_START, NetStart)).Send(SceneController.MapInfo.Index);
				break;
			case eBattleMode.PERSONALRAID:
				((NetWork_PersonalRaidStart)Singleton<NetWorkObject>.instance.GetPacket(PacketCode.COMM_PROTOCOL_PERSONALRAID_START, NetStart)).Send(SceneController.MapInfo.Index, Singleton<AccountInfo>.instance.PersonalRaid.iBossIndex);
				break;
			default:
				LoadBattle();
				break;
		}
	}

	void NetStart(ErrorCode code)
	{
		if (code == ErrorCode.SUCCESS)
			LoadBattle();
	}

	/// <summary>The battle of SceneController's map, through the loading scene, as the tutorial jump goes.</summary>
	public static void LoadBattle()
	{
		Singleton<MusicManager>.instance.StopAllMusic(1f);
		Singleton<CustomAssetBundleManager>.instance.LoadLevel(LoadingController.Scenes, LoadingController.LoadingScene);
		LoadingController.SetLoadSceneInfo(SceneController.MapInfo);
		SceneManager.LoadScene(LoadingController.LoadingScene);
	}
}
