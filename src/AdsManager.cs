/*
 * The "[AdsManager]" component. AdsManagerScript finds it as the first MonoBehaviour of
 * GlobalManager.adsManager and calls ShowAds, ShowInterstitialWithLoading and RemoveAd on it by
 * reflection; each goes to the PelriLorAdsUnityAdapter singleton.
 */
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public bool ShowAds(int adType)
	{
		return PelriLorAdsUnityAdapter.getInstance().showAd(adType);
	}

	public bool ShowInterstitialWithLoading()
	{
		return ShowAds((int)AdType.AdTypeInterstitialAds);
	}

	public void RemoveAd(int adType)
	{
		PelriLorAdsUnityAdapter.getInstance().removeAd(adType);
	}
}
