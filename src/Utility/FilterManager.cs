using System.Collections.Generic;

namespace Utility
{
	/// <summary>
	/// The word filter of outgoing chat: each word of the table Resources/FilterWord.json becomes stars.
	/// </summary>
	public static class FilterManager
	{
		static List<string> s_ListWords;

		public static string Replace_Filter(string text)
		{
			if (s_ListWords == null)
				s_ListWords = ResourceManager.LoadTable<string>("FilterWord");
			foreach (string word in s_ListWords)
			{
				int iAt;
				while (word.Length > 0 && (iAt = text.IndexOf(word, System.StringComparison.OrdinalIgnoreCase)) >= 0)
					text = text.Substring(0, iAt) + new string('*', word.Length) + text.Substring(iAt + word.Length);
			}
			return text;
		}
	}
}
