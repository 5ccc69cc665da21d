/*
 * Ads adapter that turns each ad request into a call, by Java method name, on the native ads
 * manager cached by AndroidHelper. The method names are kept in fields so every call site uses the
 * same spelling. Return values come back through Call<T>, typed to the native result.
 */
using UnityEngine;

public class PelriLorAdsUnityAdapter
{
	private PelriLorAdsUnityAdapter() {}

	private static PelriLorAdsUnityAdapter _instance;
	private string _gameObjName;

	private string _methodShowAd = "showAd";
	private string _methodRemoveAd = "removeAd";
	private string _methodPosition = "setBannerPosition";
	private string _methodSetGameObjName = "setGameObjName";
	private string _methodGetAdId = "getAdid";
	private string _methodGetBannerWidth = "getAdBannerWidth";
	private string _methodGetBannerHeight = "getAdBannerHeight";

	public static PelriLorAdsUnityAdapter getInstance() {
		if (_instance == null) {
			_instance = new PelriLorAdsUnityAdapter();
		}
		return _instance;
	}

	public bool showAd(int adType) 
	{
		return AndroidHelper.getAdsManagerAndroidObject().Call<bool>(_methodShowAd, adType);
	}

	public void removeAd(int adType) {
		AndroidHelper.getAdsManagerAndroidObject().Call(_methodRemoveAd, adType);
	}

	public void setPosition(int adType, int bannerPosition) {
		AndroidHelper.getAdsManagerAndroidObject().Call(_methodPosition, adType, bannerPosition);
	}

	public void setGameObjName(string name) {
		AndroidHelper.getAdsManagerAndroidObject().Call(_methodSetGameObjName, name);
	}

	public string getAdid(int adType){
		string adId = AndroidHelper.getAdsManagerAndroidObject().Call<string>(_methodGetAdId, adType);
		// Logs the returned id to the Unity console before handing it back.
		Debug.Log("Ad id ----"+adId);
		return adId;
	}

	public Vector2 getBannerSize(int adType)
	{
		// Two separate native calls, one for width and one for height, both keyed by the same
		// adType. The two ints become the float components of the Vector2.
		int width = AndroidHelper.getAdsManagerAndroidObject().Call<int>(_methodGetBannerWidth, adType);
		int height = AndroidHelper.getAdsManagerAndroidObject().Call<int>(_methodGetBannerHeight, adType);
		return new Vector2 (width, height);
	}
}
