// Stand-in for NGUI's Localization: texts from Resources/Localization.txt.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>Localization.txt is CSV: a header line "KEY,English", then one "key,text" line per text. A text in
/// double quotes may hold commas and line breaks ("" is a quote); \n in a text is a line break.</summary>
public static class Localization
{
	static Dictionary<string, string> s_dicText;

	static Dictionary<string, string> dictionary
	{
		get
		{
			if (s_dicText == null)
			{
				TextAsset asset = Resources.Load<TextAsset>("Localization");
				if (asset == null)
					return new Dictionary<string, string>();
				s_dicText = Parse(asset.text);
			}
			return s_dicText;
		}
	}

	/// <summary>The text of key, or key itself when there is none.</summary>
	public static string Get(string key)
	{
		string text;
		return key != null && dictionary.TryGetValue(key, out text) ? text : key;
	}

	public static bool Exists(string key)
	{
		return key != null && dictionary.ContainsKey(key);
	}

	public static Dictionary<string, string> Parse(string csv)
	{
		Dictionary<string, string> dic = new Dictionary<string, string>();
		List<string> row = new List<string>();
		StringBuilder sb = new StringBuilder();
		bool bQuoted = false, bHeader = true;
		for (int i = 0; i <= csv.Length; i++)
		{
			char c = i < csv.Length ? csv[i] : '\n';
			if (bQuoted)
			{
				if (c != '"' || i == csv.Length)
					sb.Append(c);
				else if (i + 1 < csv.Length && csv[i + 1] == '"')
					sb.Append(csv[++i]);
				else
					bQuoted = false;
			}
			else if (c == '"')
				bQuoted = true;
			else if (c == ',' || c == '\n')
			{
				row.Add(sb.ToString());
				sb.Length = 0;
				if (c == '\n')
				{
					if (!bHeader && row.Count > 1 && row[0].Length > 0)
						dic[row[0]] = row[1].Replace("\\n", "\n");
					bHeader &= row.Count == 1 && row[0].Length == 0;
					row.Clear();
				}
			}
			else if (c != '\r')
				sb.Append(c);
		}
		return dic;
	}
}
