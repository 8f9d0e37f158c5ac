/*
 * Download fetches a URL with WWW in a coroutine. On success it stores the bytes under that URL
 * and passes them to onDone. Get reads from this cache, while Keep and Clear prune it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Loading-screen images downloaded by URL and kept until cleared.
/// </summary>
public class DownloadLoadingImageManager : Singleton<DownloadLoadingImageManager>
{
	Dictionary<string, byte[]> DicImage = new Dictionary<string, byte[]>();

	public byte[] Get(string url)
	{
		byte[] data;
		// A null url returns null before reaching TryGetValue, which would throw on a null key. An
		// unknown url also gives null.
		return url != null && DicImage.TryGetValue(url, out data) ? data : null;
	}

	public void Download(string url, System.Action<string, byte[]> onDone)
	{
		StartCoroutine(CoDownload(url, onDone));
	}

	IEnumerator CoDownload(string url, System.Action<string, byte[]> onDone)
	{
		using (WWW www = new WWW(url))
		{
			yield return www;
			// onDone runs only after a successful download; a failed one is neither cached nor
			// passed to it.
			if (!string.IsNullOrEmpty(www.error))
				yield break;
			// The indexer overwrites earlier bytes for the same URL, so a repeated download keeps
			// the latest.
			DicImage[url] = www.bytes;
			if (onDone != null)
				onDone(url, www.bytes);
		}
	}

	/// <summary>Drops the images of URLs not in keep.</summary>
	public void Keep(ICollection<string> keep)
	{
		// The keys are copied into a list first, because removing entries while enumerating Keys
		// would throw.
		foreach (string url in new List<string>(DicImage.Keys))
			if (!keep.Contains(url))
				DicImage.Remove(url);
	}

	public void Clear()
	{
		DicImage.Clear();
	}
}
