using UnityEngine;
using System.Collections.Generic;

namespace Utility
{
	/// <summary>
	/// Small helpers shared by the game's code.
	/// </summary>
	public static class Game
	{
		/// <summary>The language code sent to the server (0: the default language).</summary>
		public static int LanguageConfig = 0;

		public static string AppendForamtString(string format, int arg)
		{
			return string.Format(format, arg);
		}

		/// <summary>The first T on go or anywhere below it, inactive objects included; null when there is none.</summary>
		public static T SearchForComponent<T>(GameObject go)
		{
			return go.GetComponentInChildren<T>(true);
		}

		/// <summary>Throws when name is no member of T.</summary>
		public static object ParseToEnum<T>(string name, bool ignoreCase)
		{
			return System.Enum.Parse(typeof(T), name, ignoreCase);
		}

		public static WaitForSeconds WaitSeconds_1 = new WaitForSeconds(1f);

		public static string AppendForamtString(string format, params object[] args)
		{
			return string.Format(format, args);
		}

		public static string AppendString(string a, string b)
		{
			return string.Concat(a, b);
		}

		/// <summary>The SHA-1 of the text's UTF-8 bytes, as lowercase hex.</summary>
		public static string GetSHA1(string text)
		{
			return System.Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(text))).ToLowerInvariant();
		}

		/// <summary>Quits the game; bSave writes the PlayerPrefs first.</summary>
		public static void GameExit(bool bSave)
		{
			if (bSave)
				PlayerPrefs.Save();
			Application.Quit();
		}

		/// <summary>Modes the battle plays itself: the player's touches do not command units.</summary>
		public static bool IsAutoPlayMode(eBattleMode mode)
		{
			return mode == eBattleMode.GUILDWAR;
		}

		public enum ECustomLayer { SelectUnit, PickableObject, Navi }

		/// <summary>The layer objects of that kind are on (units, pickable objects, walkable ground).</summary>
		public static int GetLayer(ECustomLayer layer)
		{
			return 8 + (int)layer;
		}

		public static int GetCustomLayerMask(ECustomLayer layer)
		{
			return 1 << GetLayer(layer);
		}

		/// <summary>Whether the pointer is over a UI widget, so a touch belongs to the UI and not to the battle.</summary>
		public static bool IsHitUI()
		{
			return UICamera.hoveredObject != null;
		}

		/// <summary>hh:mm:ss, digits only (the result is used as a format).</summary>
		public static string GetTimeFormat(int h, int m, int s)
		{
			return string.Format("{0:D2}:{1:D2}:{2:D2}", h, m, s);
		}

		public static string GetTimeFormat(int m, int s)
		{
			return string.Format("{0:D2}:{1:D2}", m, s);
		}

		/// <summary>Writes the assemblies loaded to the log, for a report of a tampered client.</summary>
		public static void SendAsmInfos()
		{
			foreach (System.Reflection.Assembly asm in System.AppDomain.CurrentDomain.GetAssemblies())
				Debug.Log(asm.FullName);
		}

		/// <summary>One builder for building texts; empty it before and after use.</summary>
		public static System.Text.StringBuilder sharedSB = new System.Text.StringBuilder();
		public static string stringPlus = "+";
		public static string stringBar = "-";

		/// <summary>"cur/max"; with bOverRed a count over max is red.</summary>
		public static string GetCountFormat(int iCur, int iMax, bool bOverRed)
		{
			return (bOverRed && iCur > iMax ? "[FF0000]" + iCur + "[-]" : iCur.ToString()) + "/" + iMax;
		}

		/// <summary>The name of a guild war squad within its league.</summary>
		public static string GetGuildWarSquadFormat(int iSquad)
		{
			return string.Format(Localization.Get("GW_SquadFormat"), iSquad);
		}

		static readonly string[] s_MainAniNames = { "Attack01", "Attack02", "Skill01", "Skill02", "Win" };

		/// <summary>The show animations (attacks, skills, win) the unit's model has.</summary>
		public static void GetUnitMainAniNameList(GameObject go, ref List<string> list)
		{
			list.Clear();
			Animation anim = go.GetComponent<Animation>();
			if (anim == null)
				return;
			foreach (string name in s_MainAniNames)
				if (anim[name] != null)
					list.Add(name);
		}

		public static void ListRandomShuffle<T>(List<T> list)
		{
			for (int i = list.Count - 1; i > 0; i--)
			{
				int j = Random.Range(0, i + 1);
				T tmp = list[i];
				list[i] = list[j];
				list[j] = tmp;
			}
		}

		public static readonly string stringSpace = " ";
		public static readonly string stringColon = ":";
		/// <summary>Closes a [RRGGBB] colour tag.</summary>
		public static readonly string endColor = "[-]";

		/// <summary>The highest hero level of each grade (index grade - 1) and of a death knight.</summary>
		public static readonly int[] HeroMaxLevel = { 10, 20, 30, 40, 50, 60 };
		public static readonly int HeroDeathKnightMaxLevel = 11;

		/// <summary>The arena rank's mark before a chat name; none for rank 0.</summary>
		public static string GetArenaMark_Chat(int rank)
		{
			return rank > 0 ? "<A" + rank + ">" : string.Empty;
		}

		/// <summary>The raid rank's mark before a chat name; none for rank 0.</summary>
		public static string GetRaidMark_Chat(int rank)
		{
			return rank > 0 ? "<R" + rank + ">" : string.Empty;
		}

		public static string GetLvNameFormat(int level, string nick)
		{
			return string.Format(Localization.Get("Lobby_Level"), level) + stringSpace + nick;
		}

		public static string GetArenaLeagueMarkSprite(ResArenaLeague.eLeague league)
		{
			return "arena_league_" + league.ToString().ToLower();
		}

		/// <summary>Ranks 1 to 3 have their own icon.</summary>
		public static string GetRaidRankOfSprite(int rank)
		{
			return rank <= 3 ? "raid_rank_" + rank : "raid_rank_etc";
		}
	}
}
