/*
 * Ad types by the numbers the native ads manager knows them by; PluginManager passes the same
 * numbers to ShowAd and RemoveAd.
 */
public enum AdType
{
	AdTypeBannerAds = 2720,
	AdTypeInterstitialAds = 2722,
}
