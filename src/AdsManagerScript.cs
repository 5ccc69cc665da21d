/*
 * Ad calls for the game. SetGameObjectName and GetAdId go to the PelriLorAdsUnityAdapter
 * singleton, but only on iPhone or Android players. Elsewhere they do nothing or return an empty
 * string. ShowInterstitialWithLoading, ShowAd and RemoveAd look up a method by name on the first
 * MonoBehaviour of GlobalManager.Instance.adsManager and invoke it by reflection, skipping only in
 * the editor. SetPosition and GetBannerSize go to the adapter on device too, GetBannerSize for the
 * banner and (0, 0) elsewhere. UnityIsReady has no effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdsManagerScript
{
	public AdsManagerScript() {}

	public void SetGameObjectName(string gameObjectName) 
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			// config game object name
			PelriLorAdsUnityAdapter.getInstance().setGameObjName(gameObjectName);
		}
	}

	/*
	 * get ad id for type AdMob or FAN, including Banner and Interstitial
	 */
	public string GetAdId(int adType)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			return PelriLorAdsUnityAdapter.getInstance().getAdid(adType);
		}
		return string.Empty;
	}

	public bool ShowInterstitialWithLoading() 
	{
		if(Application.isEditor) {
			return false;
		}

		// The component's runtime type must declare a public parameterless
		// ShowInterstitialWithLoading, and the unboxing cast below needs it to return bool.
		MonoBehaviour adsManager = GlobalManager.Instance.adsManager.GetComponent<MonoBehaviour>();
		object[] parameters = new object[] {};
		System.Reflection.MethodInfo methodInfo = adsManager.GetType().GetMethod("ShowInterstitialWithLoading");
		return (bool)methodInfo.Invoke(adsManager, parameters);
	}

	/*
	 * show Ad for type AdMob or FAN, including Banner and Interstitial
	 */
	public bool ShowAd(int adType) 
	{
		// The gate is Application.isEditor, not the platform check used above, so standalone
		// desktop players also reach the reflection call.
		if (Application.isEditor) {
			return false;
		}

		MonoBehaviour adsManager = GlobalManager.Instance.adsManager.GetComponent<MonoBehaviour>();
		object[] parameters = new object[] {adType};
		// The looked-up name is ShowAds, not ShowAd. The single int in parameters must match its
		// one int parameter for Invoke to succeed.
		System.Reflection.MethodInfo methodInfo = adsManager.GetType().GetMethod("ShowAds");
		return (bool)methodInfo.Invoke(adsManager, parameters);
	}

	/*
	 * remove Ad for type AdMob or FAN, including Banner and Interstitial
	 */
	public void RemoveAd(int adType) {
		if (Application.isEditor) {
			return;
		}

		MonoBehaviour adsManager = GlobalManager.Instance.adsManager.GetComponent<MonoBehaviour>();
		object[] parameters = new object[] {adType};
		System.Reflection.MethodInfo methodInfo = adsManager.GetType().GetMethod("RemoveAd");
		methodInfo.Invoke(adsManager, parameters);
	}

	public void SetPosition(int adType, int positionType)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorAdsUnityAdapter.getInstance().setPosition(adType, positionType);
		}
	}

	public Vector2 GetBannerSize()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			return PelriLorAdsUnityAdapter.getInstance().getBannerSize((int)AdType.AdTypeBannerAds);
		}
		// Zero by zero off device.
		return new Vector2 (0, 0);
	}

	public void UnityIsReady()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
		}
	}

} //AdsManagerScript
