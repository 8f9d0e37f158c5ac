using System.Collections.Generic;

namespace LoadingScreenAd
{
	/// <summary>
	/// Ad images for the loading screen, as the splash info lists them: each for the load into one battle mode
	/// (NONE: the load into the lobby).
	/// </summary>
	public class LoadingScreenAdManager : Singleton<LoadingScreenAdManager>
	{
		public class AdScreen
		{
			public string url;
			public eBattleMode mode;
		}

		public List<AdScreen> listAdScreen = new List<AdScreen>();

		public string GetURLAdScreen(eBattleMode mode, bool isMapLoad)
		{
			eBattleMode target = isMapLoad ? mode : eBattleMode.NONE;
			AdScreen ad = listAdScreen.Find(a => a.mode == target);
			return ad != null ? ad.url : string.Empty;
		}

		public void PrecacheImages()
		{
			foreach (AdScreen ad in listAdScreen)
				if (Singleton<DownloadLoadingImageManager>.instance.Get(ad.url) == null)
					Singleton<DownloadLoadingImageManager>.instance.Download(ad.url, null);
		}

		/// <summary>Drops downloaded images that no ad lists any more.</summary>
		public void TryClearCache()
		{
			Singleton<DownloadLoadingImageManager>.instance.Keep(listAdScreen.ConvertAll(a => a.url));
		}
	}
}
