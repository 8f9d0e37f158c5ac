using UnityEngine;
using System.Collections;

/// <summary>
/// A texture shown from a URL: setting url downloads the image (or takes it from DownloadLoadingImageManager).
/// </summary>
public class UIDownloadTexture : MonoBehaviour
{
	string strUrl = string.Empty;
	public byte[] bytes;

	public string url
	{
		get { return strUrl; }
		set
		{
			strUrl = value;
			bytes = Singleton<DownloadLoadingImageManager>.instance.Get(value);
			if (bytes == null && !string.IsNullOrEmpty(value))
				Singleton<DownloadLoadingImageManager>.instance.Download(value, OnDownloaded);
		}
	}

	void OnDownloaded(string strFrom, byte[] data)
	{
		if (strFrom == strUrl)
			bytes = data;
	}
}
