/*
 * Finds the Java objects that every adapter calls into. Each manager getter resolves a Java class
 * by its fully qualified name and reads that class's static instance field. It keeps the result in
 * a static field so later calls skip the lookup. The Unity activity can be fetched either cached,
 * through the private singleton, or fresh each time, through getObj. All of this uses
 * AndroidJavaClass, so it works only inside an Android player.
 */
using UnityEngine;

public class AndroidHelper
{
	private AndroidHelper() {}

	private static AndroidHelper _instance;
	private AndroidJavaObject _androidJavaObj;
	public static AndroidHelper getInstance() {
		if (_instance == null) {
			_instance = new AndroidHelper();
		}
		return _instance;
	}

	public AndroidJavaObject getAndroidJavaObject() {
		if (_androidJavaObj == null) {
			// com.unity3d.player.UnityPlayer.currentActivity is the activity Unity runs in. It is
			// read once and then reused for the life of this instance.
			var jcUnityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			_androidJavaObj = jcUnityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
		}
		return _androidJavaObj;
	}

	public static AndroidJavaObject getObj() {
		// No caching: each call creates a new AndroidJavaClass and reads currentActivity again.
		var jcUnityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		return jcUnityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
	}

	/// <summary>
	/// Fully qualified Java class names, each passed to AndroidJavaClass by the matching getter
	/// below.
	/// </summary>
	private static string _internalPkgName = "com.common.android.InternalInterfaceManager";
	private static string _adsManagerPkgName = "com.common.ads.AdsManager";
	private static string _analyticsManagerPkgName = "com.common.android.analyticscenter.AnalyticsManager";
	private static string _permissionMangerPkgName = "com.common.android.permission.PermissionHelper";
	private static string _iapMangerPkgName = "com.common.android.iap.PelriLorIAPHelper";
	private static string _moregamesManagerPkgName = "com.common.android.moregames.MoreGamesManager";
	private static AndroidJavaObject _internalJavaObj;
	private static AndroidJavaObject _adsManagerJavaObj;
	private static AndroidJavaObject _analyticsManagerJavaObj;
	private static AndroidJavaObject _permissonManagerJavaObj;
	private static AndroidJavaObject _moregameManagerJavaObj;
	private static AndroidJavaObject _iapManagerJavaObj;
	public static AndroidJavaObject getInternalAndroidObject() {
		// Only the first successful call crosses to Java. If the static field reads back null, the
		// cache stays null and the next call looks it up again.
		if (_internalJavaObj == null) {
			var jcManagerClass = new AndroidJavaClass(_internalPkgName);
			_internalJavaObj = jcManagerClass.GetStatic<AndroidJavaObject>("instance");
		}
		return _internalJavaObj;
	}

	public static AndroidJavaObject getAdsManagerAndroidObject() {
		if (_adsManagerJavaObj == null) {
			var jcManagerClass = new AndroidJavaClass(_adsManagerPkgName);
			_adsManagerJavaObj = jcManagerClass.GetStatic<AndroidJavaObject>("instance");
		}
		return _adsManagerJavaObj;
	}

	public static AndroidJavaObject getAnalyticsManagerAndroidObject() {
		if (_analyticsManagerJavaObj == null) {
			var jcManagerClass = new AndroidJavaClass(_analyticsManagerPkgName);
			_analyticsManagerJavaObj = jcManagerClass.GetStatic<AndroidJavaObject>("instance");
		}
		return _analyticsManagerJavaObj;
	}

	public static AndroidJavaObject getPermissionManagerAndroidObject() {
		if (_permissonManagerJavaObj == null) {
			var jcManagerClass = new AndroidJavaClass(_permissionMangerPkgName);
			_permissonManagerJavaObj = jcManagerClass.GetStatic<AndroidJavaObject>("instance");
		}
		return _permissonManagerJavaObj;
	}

	public static AndroidJavaObject getMoregamesManagerAndroidObject() {
		if (_moregameManagerJavaObj == null) {
			var jcManagerClass = new AndroidJavaClass(_moregamesManagerPkgName);
			_moregameManagerJavaObj = jcManagerClass.GetStatic<AndroidJavaObject>("instance");
		}
		return _moregameManagerJavaObj;
	}

	public static AndroidJavaObject getIapManagerAndroidObject() {
		if (_iapManagerJavaObj == null) {
			var jcManagerClass = new AndroidJavaClass(_iapMangerPkgName);
			_iapManagerJavaObj = jcManagerClass.GetStatic<AndroidJavaObject>("instance");
		}
		return _iapManagerJavaObj;
	}
}
