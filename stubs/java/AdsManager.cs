/*
 * Stand-in for the Java class com.common.ads.AdsManager, the native ads SDK: no ad network, it
 * shows an ad of a loaded type by recording it, and sizes the banner from the stand-in screen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.common.ads
{
	public class AdsManager
	{
		public static AdsManager instance = new AdsManager();

		/// <summary>
		/// Setting: the ad types with no ad loaded; every type is loaded by default.
		/// </summary>
		public List<int> notLoaded = new List<int>();
		/// <summary>
		/// Setting: the ad id of each ad type.
		/// </summary>
		public Dictionary<int, string> adIds = new Dictionary<int, string>();
		public List<int> shown = new List<int>();

		public bool showAd(int adType)
		{
			bool loaded = !notLoaded.Contains(adType);
			Console.WriteLine("[AdsManager] showAd(" + adType + "): " + (loaded ? "shown" : "not loaded"));
			if (loaded)
				shown.Add(adType);
			return loaded;
		}

		public void removeAd(int adType)
		{
			Console.WriteLine("[AdsManager] removeAd(" + adType + ")");
		}

		public void setBannerPosition(int adType, int position)
		{
			Console.WriteLine("[AdsManager] setBannerPosition(" + adType + ", " + position + ")");
		}

		public void setGameObjName(string name)
		{
			Console.WriteLine("[AdsManager] setGameObjName(" + name + ")");
		}

		public string getAdid(int adType)
		{
			string adId;
			return adIds.TryGetValue(adType, out adId) ? adId : "";
		}

		/// <summary>
		/// A banner spans the screen's width.
		/// </summary>
		public int getAdBannerWidth(int adType)
		{
			return Screen.width;
		}

		/// <summary>
		/// A banner is 50 dp high.
		/// </summary>
		public int getAdBannerHeight(int adType)
		{
			return (int)(50 * Screen.dpi / 160);
		}
	}
}
