using UnityEngine;

/// <summary>
/// Unity's part: the content of the prefabs that code reaches by child path or by array, as the prefab
/// files hold it (the engine stand-in fills only their inspector fields).
/// </summary>
public static class Prefabs
{
	public static void Register()
	{
		MapItem(Resources.Load<UIMapItem>(typeof(UIMapItem).Name));
		MapItem(Resources.Load<UIMapItem>("UIEventMapItem"));
		Popup_StorySelectMap popup = Resources.Load<Popup_StorySelectMap>(typeof(Popup_StorySelectMap).Name);
		popup.tableMap.transform.parent = popup.scrollView.transform;
		// the cup battle's ban labels inside the ban panel, hidden with it
		UIBattleMain_ArenaCup cup = Resources.Load<UIBattleMain_ArenaCup>("BattleRoot_ArenaCup");
		cup.lbBanHero1.transform.parent = cup.BanHero.transform;
		cup.lbBanHero2.transform.parent = cup.BanHero.transform;
		UIWorldMap map = Resources.Load<UIWorldMap>(typeof(UIWorldMap).Name);
		for (int i = 1; i <= Singleton<ResourceManager>.instance.GetContinentCount(); ++i)
		{
			UIStageButton bt = Part<UIStageButton>(map.transform, "Continent" + i);
			bt.Continent = i;
			Part<GameObject>(bt.transform, UIStageButton.StringKey.SelectLine);
		}
		// the drag chain effect: its chain texture below the root
		Part<FX_DragableTexture>(Resources.Load<GameObject>("FX_Select_Link").transform, "Chain");
		GuildWar();
		ResultResearchHero(Resources.Load<Popup_ResultResearchHero>(typeof(Popup_ResultResearchHero).Name));
		// the instant-complete popup's three slots for the items got
		Slots<UILabel>(Resources.Load<Popup_InstantComplete>(typeof(Popup_InstantComplete).Name), "LbGetItems", 3);
		Models();
		ModelView(Resources.Load<ModelViewController>(typeof(ModelViewController).Name));
		ChatWindow(Resources.Load<UIChatWindow>(UIChatWindow.prefab_UIChatWindow));
	}

	/// <summary>The war map's 5 normal and 2 elite guards; the board's 4 guild items, 6 member and 4 log items in their
	/// wraps and its 4 tabs; the star share's 5 bars, names and team dots; the attack and defence columns of a
	/// status row and of the total.</summary>
	static void GuildWar()
	{
		UIGuildWarMap map = Resources.Load<UIGuildWarMap>(typeof(UIGuildWarMap).Name);
		Slots<UIGW_GuildGuard>(map, "EnemyItems_Normal", 5);
		Slots<UIGW_GuildGuard>(map, "EnemyItems_Elite", 2);
		UIGuildWar_Board board = Resources.Load<UIGuildWar_Board>(typeof(UIGuildWar_Board).Name);
		Slots<UIGW_GuildItem>(board, "GuildItems", 4);
		Slots<UIGW_MemberItem>(board, "MemberItems", 6, Field<UIWrapContent>(board, "MemberWrap").transform);
		Slots<UIGW_LogItem>(board, "WarLogItems", 4, Field<UIWrapContent>(board, "WarLogWrap").transform);
		Slots<UIButton>(Field<SimpleTabs>(board, "Tabs"), "Tabs", 4);
		UIGuildWar_StarShare share = Resources.Load<UIGuildWar>(typeof(UIGuildWar).Name).StarShare;
		Slots<SimpleSlider>(share, "GuildSliders", 5);
		Slots<UILabel>(share, "GuildNames", 5);
		Slots<UISprite>(share, "SpDot", 5);
		Slots<UIGuildWarStatusTableColumn>(Resources.Load<UIGuildWarStatusTableRow>(typeof(UIGuildWarStatusTableRow).Name), "uiColumns", 2);
		Slots<UIGuildWarStatusTableColumn>(Resources.Load<UIGuildWarStatusTableTotal>(typeof(UIGuildWarStatusTableTotal).Name), "columns", 2);
	}

	/// <summary>Five result slots, each a hero with its result and transcend labels.</summary>
	static void ResultResearchHero(Popup_ResultResearchHero popup)
	{
		UIHeroInfo[] slots = Slots<UIHeroInfo>(popup, "uiHeroInfoList", 5);
		popup.LbResultTextList = new UILabel[slots.Length];
		popup.LbTranscendLevelUPText = new UILabel[slots.Length];
		for (int i = 0; i < slots.Length; ++i)
		{
			popup.LbResultTextList[i] = Part<UILabel>(slots[i].transform, "LbResultText");
			popup.LbTranscendLevelUPText[i] = Part<UILabel>(slots[i].transform, "LbTranscendLevelUPText");
		}
	}

	/// <summary>The creature models and the NPCs: a collider on the unit layer, where a tap finds them, and their clips.</summary>
	static void Models()
	{
		foreach (ResCreature rc in ResourceManager.LoadTable<ResCreature>("Creature"))
			Model(Resources.Load<GameObject>(rc.ModelName));
		foreach (NpcController.eNpcType npc in System.Enum.GetValues(typeof(NpcController.eNpcType)))
			Model(Resources.Load<GameObject>("NPC_" + npc));
	}

	static void Model(GameObject model)
	{
		model.layer = Utility.Game.GetLayer(Utility.Game.ECustomLayer.SelectUnit);
		model.AddComponent<SphereCollider>();
		Animation anim = model.AddComponent<Animation>();
		foreach (string strClip in new[] { "Idle", "Attack01", "Skill01" })
			anim.AddClip(new AnimationClip { length = 1f }, strClip);
	}

	/// <summary>The boss carousel's three anchors, a screen width apart; the stat mastery effects' particles.</summary>
	static void ModelView(ModelViewController mv)
	{
		mv.statMasteryEffect.AddComponent<ParticleSystem>();
		mv.statMasteryOverflowEffect.AddComponent<ParticleSystem>();
		Transform[] movers = Slots<Transform>(mv, "Anchor_Mover", 3);
		for (int i = 0; i < movers.Length; ++i)
			movers[i].localPosition = new Vector3(600f * (i - 1), 0f, 0f);
	}

	/// <summary>A tab for each send type, the channel, shout-view and options buttons, and the whisper inputs under
	/// their parent (shown only in whisper mode).</summary>
	static void ChatWindow(UIChatWindow window)
	{
		window.multyButton.Buttons = new UIButton[System.Enum.GetValues(typeof(ChatManager.eChatSendType)).Length];
		for (int i = 0; i < window.multyButton.Buttons.Length; ++i)
			window.multyButton.Buttons[i] = Part<UIButton>(window.multyButton.transform, "Bt" + (ChatManager.eChatSendType)i);
		Part<UIButton>(window.transform, "BtChannel").onClick.Add(new EventDelegate(window, "OnClick_Channel"));
		Part<UIButton>(window.transform, "BtShoutView").onClick.Add(new EventDelegate(window, "OnClick_ShoutView"));
		Part<UIButton>(window.transform, "BtOption").onClick.Add(new EventDelegate(window, "OnClick_OptionWindow"));
		window.input_nickname.transform.parent = window.whisperParent.transform;
		window.input_whisper.transform.parent = window.whisperParent.transform;
	}

	/// <summary>Three monster icons under the button, the reward block under the body, three stars; start
	/// and instant-complete buttons show only while the entry is expanded.</summary>
	static void MapItem(UIMapItem item)
	{
		for (int i = 1; i <= 3; ++i)
		{
			GameObject unit = Part<GameObject>(item.BtDefault.transform, "Unit" + i);
			Part<UISprite>(unit.transform, "Icon");
			Part<UISprite>(unit.transform, "BossMark");
		}
		GameObject reward = Part<GameObject>(Part<GameObject>(item.goBody.transform, "Reward").transform, "MainItem");
		Part<UISprite>(reward.transform, "Icon");
		Part<UILabel>(reward.transform, "Name");
		Part<UILabel>(reward.transform, "Desc");
		item.SpStarCount = new UISprite[3];
		for (int i = 0; i < 3; ++i)
			item.SpStarCount[i] = Part<UISprite>(item.transform, "Star" + (i + 1));
		item.BtStart.transform.parent = item.goExpand.transform;
		item.BtInstantComplete.transform.parent = item.goExpand.transform;
	}

	/// <summary>n parts named after the array field of owner (public or serialized), under parent or owner.</summary>
	static T[] Slots<T>(Component owner, string strField, int n, Transform parent = null) where T : Component
	{
		T[] arr = new T[n];
		for (int i = 0; i < n; ++i)
			arr[i] = Part<T>(parent ?? owner.transform, strField + i);
		owner.GetType().GetField(strField, Any).SetValue(owner, arr);
		return arr;
	}

	static T Field<T>(Component owner, string strField) { return (T)owner.GetType().GetField(strField, Any).GetValue(owner); }

	const System.Reflection.BindingFlags Any = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;

	/// <summary>A part of a prefab: loaded as an asset of its own path, so that it is no scene object.</summary>
	static T Part<T>(Transform parent, string name) where T : Object
	{
		T part = Resources.Load<T>(Path(parent) + "/" + name);
		(part is Component ? ((Component)(Object)part).transform : ((GameObject)(Object)part).transform).parent = parent;
		return part;
	}

	static string Path(Transform t)
	{
		return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
	}
}
