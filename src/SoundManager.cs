using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sound effects by key and type. Nothing is heard here; the clips played since the last clear are kept.
/// </summary>
public class SoundManager : Singleton<SoundManager>
{
	public List<KeyValuePair<eSoundType, string>> listPlayed = new List<KeyValuePair<eSoundType, string>>();

	/// <summary>Plays the clip, at target when one is given.</summary>
	public void Active(GameObject target, string key, eSoundType type)
	{
		listPlayed.Add(new KeyValuePair<eSoundType, string>(type, key));
	}

	public void ClearUnused()
	{
		listPlayed.Clear();
	}

	/// <summary>Stops every clip of that type.</summary>
	public void ClearType(eSoundType type)
	{
		listPlayed.RemoveAll(p => p.Key == type);
	}
}
