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
	}
}
