using UnityEngine;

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

		// account area (issue 5)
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
	}
}
