/*
 * Keeps a single persistent component that native plugins call back into by its GameObject name.
 * Each service wrapper is created on first access and handed that name so its callbacks return
 * here. Native code calls the private methods by name with string payloads; they update shared
 * flags such as whether a rate page, news popup or purchase flow is up, parse JSON where needed,
 * and raise matching C# events. Ad expand and collapse calls track which ad types are on screen
 * and save and restore the listener volume around full-screen ads. Purchased ad removal is stored
 * in PlayerPrefs and read back in Awake, which otherwise starts a coroutine that waits for the
 * required scene before showing an ad.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// Callbacks from the Plugin Bridge.
/// </summary>
public class PluginManager : MonoBehaviour
{
    #region pause
	/// <summary>
	/// Only true is acted on: it is stored, written under keyForAdRemovedByIAP, flushed to disk
	/// with Save, and every ad is removed. Assigning false is ignored, so once set the flag stays
	/// set for this and later sessions.
	/// </summary>
	public bool IsAdRemovedByIAP { 
		get {
			return m_isAdRemovedByIAP;
		} 
		set {
			if(value){
				m_isAdRemovedByIAP = value;
				PlayerPrefs.SetInt(keyForAdRemovedByIAP,1);
				PlayerPrefs.Save();

				RemoveAllAds();
			}
		}
	}

    private bool m_isAdRemovedByIAP = false;
    private static PluginManager m_instance;
    /// <summary>
    /// With no instance, a new GameObject is made and the component added; AddComponent runs Awake
    /// at once, which stores the component in m_instance, so the returned object is the same one
    /// later reads get.
    /// </summary>
    public static PluginManager Instance
    {
        get { 
            if (!m_instance) {
                GameObject go = new GameObject("[PluginManager]");
                return go.AddComponent<PluginManager>();
            }
            return m_instance;
        }
    }

    void Awake(){

        // A second copy destroys its own GameObject before touching any state, so only the first
        // instance ever loads flags or starts the coroutine.
        if (m_instance != null) {
            UnityEngine.GameObject.Destroy(gameObject);
            return;
        }

        // Renamed before any wrapper is created, because every lazy getter passes gameObject.name
        // to its native side as the callback target.
        name = "[PluginManager]";

        m_instance = this;
        UnityEngine.GameObject.DontDestroyOnLoad (gameObject);

		// A stored value above zero means ad removal was bought; the default of 0 covers first
		// launch.
		m_isAdRemovedByIAP = PlayerPrefs.GetInt (keyForAdRemovedByIAP, 0)>0;
		if (!IsAdRemovedByIAP) {
            StartCoroutine("CheckIfBannerCanShow");
		}

        // Called last, so the name and the ads wrapper are in place before native code is told
        // Unity can receive calls.
        notifyUnityIsReady();
    }

    // MARK: - lazy load
    //---------------------------------------- Get ~ MoreGame 
    private MoreGameManagerScript m_moreGamePage;
    /// <summary>
    /// Unlike the other wrappers, this one is not given the GameObject name.
    /// </summary>
    public MoreGameManagerScript moreGame {
        get {
            if (m_moreGamePage == null) {
                m_moreGamePage = new MoreGameManagerScript ();
            }
            return m_moreGamePage;
        }
    }
    //---------------------------------------- Get ~ NewsBlast
    private bool m_newsblastIsShow;
    /// <summary>
    /// Set true by NBViewDidShow and false by the not-shown, cancel and OK callbacks, all called
    /// from native code by name.
    /// </summary>
    public bool newsblastIsShow {
        get {
            return m_newsblastIsShow;
        }
    }

    private NewsBlastScript m_newsBlast;
    public NewsBlastScript newsBlast {
        get {
            if (m_newsBlast == null) {
                m_newsBlast = new NewsBlastScript ();
				m_newsBlast.SetGameObjectNameForNB(gameObject.name);
            }
            return m_newsBlast;
        }
    }

    private void NBViewDidShow () {
        m_newsblastIsShow = true;
    }

    private void NBViewDidNotShow ()
    {
        m_newsblastIsShow = false;
    }

    private void NBViewDidClickCancel ()
    {
        m_newsblastIsShow = false;
    }

    // --- share
    private void viewDidClickOK ()
    {
        // Clears the same flag as the news popup callbacks, so an OK click is treated as the popup
        // closing.
        m_newsblastIsShow = false;
    }
    //---------------------------------------- Get ~ Rate
    private bool m_isShowRate;
    /// <summary>
    /// True between the willShowStoreProductViewController and dismissedStoreProductViewController
    /// callbacks.
    /// </summary>
    public bool isShowRate {
        get {
            return m_isShowRate;
        }
    }

    private RateToolScript m_rateTool;
    public RateToolScript rateTool {
        get {
            if (m_rateTool == null) {
                m_rateTool = new RateToolScript ();
				m_rateTool.SetGameObjectNameForRT(gameObject.name);
            }
            return m_rateTool;
        }
    }

    public void RateUs ()
    {
        // Goes through Instance and internalSDk rather than rateTool, so the request is made by
        // the internal SDK wrapper.
        Instance.internalSDk.rateUs();
    }

    public bool HasRated ()
    {
        // Creates rateTool on first use if nothing has touched it yet.
        return rateTool.HasRated ();
    }

    private void willShowStoreProductViewController () {
        m_isShowRate = true;
    }

    private void dismissedStoreProductViewController () {
        m_isShowRate = false;
    }

    //---------------------------------------- Get ~ Internal
    private InternalSDKManagerScript m_internalSDk;
    public InternalSDKManagerScript internalSDk {
        get {
            if (m_internalSDk == null) {
                m_internalSDk = new InternalSDKManagerScript ();
                m_internalSDk.setGameObjectNameForInternal (gameObject.name);
            }
            return m_internalSDk;
        }
    }

    //---------------------------------------- Get ~ Ads
    private AdsManagerScript m_adsPlugin;
    public AdsManagerScript adsPlugin
    {
        get {
            if (m_adsPlugin == null)
            {
                m_adsPlugin = new AdsManagerScript();
				m_adsPlugin.SetGameObjectName(gameObject.name);
            }
            return m_adsPlugin;
        }
    }

    /// <summary>
    /// Ads Callback.
    /// </summary>
    public event Action<AdType> OnAdsLoadedHandler;
    public event Action<AdType> OnAdsFailedHandler;
    public event Action<AdType> OnAdsShowHandler;
    public event Action<AdType> OnAdsRemoveHandler;
    /// <summary>
    /// Arguments are a tag, an amount and whether the reward was earned: native rewards pass
    /// Reward, 1 and the completion flag, while the interstitial fallback passes RewardCross, 1,
    /// true.
    /// </summary>
    public event Action<string, int, bool> OnAdsRewardHandler;


    // MARK: - Reward Ad Helpers
    private enum RequestRewardAdStatus
    {
        RequestRewardAdStatusNode = 0,
        RequestRewardAdStatusRewarding,
        RequestRewardAdStatusCrossing,
        RequestRewardAdStatusFailed,
    }
    /// <summary>
    /// Tracks the fallback path: Crossing when an interstitial is shown in place of a reward ad,
    /// Failed if that interstitial fails, and back to the first value when that interstitial closes;
    /// Rewarding is never assigned in this class.
    /// </summary>
    private RequestRewardAdStatus _requestingRewardAdStatus = RequestRewardAdStatus.RequestRewardAdStatusNode;

    /// <summary>
    /// Volume saved when a non-banner ad expands and put back when one collapses; it starts at 0.
    /// </summary>
    private float m_Vol = 0;
    /// <summary>
    /// Tries the reward ad first. If ShowAd reports false, an interstitial with loading is tried
    /// and the request is marked Crossing, so closing it pays a reward in OnAdsCollapsed. If
    /// neither shows, an alert is popped and false returned, and callers should grant nothing.
    /// </summary>
    public bool ShowRewardAdOrShowCrossIfRewardNotReady ()
    {
        if (adsPlugin.ShowAd(2724)) {
            return true;
        }

        if (adsPlugin.ShowInterstitialWithLoading()) {
            _requestingRewardAdStatus = RequestRewardAdStatus.RequestRewardAdStatusCrossing;
            return true;
        }

        internalSDk.popAlertDialog ("The video clip is not avaliable now. Please try it later! ");

        return false;
    }

    /// <summary>
    /// Last known visibility per ad type, set true on expand and false on collapse; types never
    /// seen have no entry.
    /// </summary>
    private Dictionary<AdType, bool> m_adsShowedKV = new Dictionary<AdType, bool> ();

    /// <summary>
    /// 输出屏幕上是否有广告，如果有返回true，没有返回false
    /// Banner广告不算广告，如果只有这一种广告则返回false
    /// </summary>
    public bool CheckScreenAdIsShowed ()
    {
        // Returns on the first non-banner type marked true; for example {banner: true,
        // interstitial: false} gives false.
        var it = m_adsShowedKV.Keys.GetEnumerator ();
       
        while (it.MoveNext ()) {
            AdType type = it.Current;
            // Banner不算在内
            if ((type != AdType.AdTypeBannerAds) && (m_adsShowedKV [type] == true)) {
                return true;
            }
        }

        return false;
    }

    public bool CheckAdIsShowed (AdType type)
    {
        
        // ContainsKey guards the lookup, so an ad type that never expanded reads as not shown
        // rather than throwing.
        if (m_adsShowedKV.ContainsKey (type) && (m_adsShowedKV [type] == true)) {
            return true;
        }

        return false;
    }

    public void OnAdsLoaded(AdType adType){
        // notice
        if (OnAdsLoadedHandler != null) {
            OnAdsLoadedHandler (adType);
        }
    }

    public void OnAdsFailed(AdType adType ){
        // A failed interstitial during the fallback moves the state to Failed, so its later
        // collapse no longer pays the cross reward.
        if (adType == AdType.AdTypeInterstitialAds && _requestingRewardAdStatus == RequestRewardAdStatus.RequestRewardAdStatusCrossing) {
            _requestingRewardAdStatus = RequestRewardAdStatus.RequestRewardAdStatusFailed;
        }

        // notice
        if (OnAdsFailedHandler != null) {
            OnAdsFailedHandler (adType);
        }
    }

    public void OnAdsCollapsed(AdType adType){
        Debug.Log ("OnAdsCollapsed: " + adType);

        // Marked false before the reward and remove events, so handlers that call CheckAdIsShowed
        // already see the ad as gone.
        m_adsShowedKV[adType] = false;


        // NOTE：if failed Show Reward Ad show Cross AD and then Call Reward
        if (adType == AdType.AdTypeInterstitialAds && _requestingRewardAdStatus == RequestRewardAdStatus.RequestRewardAdStatusCrossing) {
            // notice
            if (OnAdsRewardHandler != null) {
                // Fallback reward: the interstitial closed while the status was Crossing, so it is
                // paid as RewardCross with amount 1 and completion true.
                OnAdsRewardHandler ("RewardCross", 1, true);
            }
            _requestingRewardAdStatus = RequestRewardAdStatus.RequestRewardAdStatusNode;
        }


        // Banners never touch volume; any other type restores the level saved in OnAdsExpanded.
        if (adType != AdType.AdTypeBannerAds) {
            AudioListener.volume = m_Vol;
        }

        // notice
        if (OnAdsRemoveHandler != null) {
            OnAdsRemoveHandler (adType);
        }
    }

    public void OnAdsExpanded(AdType adType){
        Debug.Log ("OnAdsExpanded: " + adType);

        m_adsShowedKV[adType] = true;

        if (adType != AdType.AdTypeBannerAds) {
            // The current volume is saved before muting; for example at 0.8 the listener drops to
            // 0 while the ad is up, then returns to 0.8 on collapse.
            m_Vol = AudioListener.volume;
            AudioListener.volume = 0;
        }

        // notice
        if (OnAdsShowHandler != null) {
            OnAdsShowHandler (adType);
        }
    }

    public void OnAdsClicked(AdType adType){
    }

    /// <summary>
    /// Passes the native completion flag through unchanged; no status or volume is changed here.
    /// </summary>
    public void OnRewarded(bool complete){
        // notice
        if (OnAdsRewardHandler != null) {
            OnAdsRewardHandler ("Reward", 1, complete);
        }
    }

    //---------------------------------------- Get ~ IAP
    private bool m_isIap;
    /// <summary>
    /// True from OnProductRequestBegin until one second after OnProductRequestEnd, when the delayed
    /// StopIap clears it.
    /// </summary>
    public bool isIap {
        get {
            return m_isIap;
        }
    }

    private IAPScript m_iapPlugin;
    public IAPScript iapPlugin {
        get {
            if (m_iapPlugin == null) {
                m_iapPlugin = new IAPScript ();
                m_iapPlugin.SetGameObjectNameForIAP (gameObject.name);
            }
            return m_iapPlugin;
        }
    }

    /// <summary>
    /// Iap Callback.
    /// </summary>
    public event Action<string[]> OnRestoreQuerySuccessEvent;
    public event Action<string> OnRestoreSuccessEvent;
    public event Action<string> OnRestoreCancelledEvent;
    public event Action<string> OnRestoreFailedEvent;
    public event Action<string> OnPurchaseCancelledEvent;
    public event Action<string> OnPurchaseSuccessEvent;
    public event Action<string> OnPurchaseFailedEvent;
    public event Action OnNoRestoreEvent;
    public event Action OnStartIapEvent;
    public event Action OnEndIapEvent;
    public event Action OnProductsNotReadyEvent;

    private void OnPurchaseSuccess (String message)
    {
        // Each purchase and restore callback parses the message as a JSON object and forwards only
        // the string value of its product_id field.
        var product_id = JSON.Parse(message).AsObject["product_id"].Value;

        if (OnPurchaseSuccessEvent != null) {
            OnPurchaseSuccessEvent (product_id);
        }
    }

    private void OnPurchaseFailed (String message)
    {
        var product_id = JSON.Parse(message).AsObject["product_id"].Value;

        if (OnPurchaseFailedEvent != null) {
            OnPurchaseFailedEvent (product_id);
        }
    }

    private void OnPurchaseCancelled (String message)
    {
        var product_id = JSON.Parse(message).AsObject["product_id"].Value;

        if (OnPurchaseCancelledEvent != null) {
            OnPurchaseCancelledEvent (product_id);
        }
    }

    private void OnRestoreFailed (String message)
    {
        var product_id = JSON.Parse(message).AsObject["product_id"].Value;

        if (OnRestoreFailedEvent != null) {
            OnRestoreFailedEvent (product_id);
        }
    }

    private void OnRestoreQuerySuccess (String message)
    {
        // A null or empty message means nothing was found: listeners get null instead of an array,
        // and the user sees a no-purchases alert.
        if (string.IsNullOrEmpty (message)) {
            if (OnRestoreQuerySuccessEvent != null) {
                OnRestoreQuerySuccessEvent (null);
            }
            internalSDk.popAlertDialog ("We could not find any previous purchases. No purchases were restored.");
            return;
        }
        internalSDk.popAlertDialog ("Restore successfully!");
        // Otherwise the message holds a product_ids array, copied element by element into a string
        // array of the same length; two ids give a two-element array.
        JSONArray product_ids = JSON.Parse (message).AsObject ["product_ids"].AsArray;
        string[] products = new string[product_ids.Count];
        for (int i = 0; i < product_ids.Count; i++) {
            products [i] = product_ids [i];
        }
        if (OnRestoreQuerySuccessEvent != null) {
            OnRestoreQuerySuccessEvent (products);
        }
    }

    private void OnRestoreSuccess (String message)
    {
        // The alert is popped before parsing, so it shows whether or not anyone listens.
        internalSDk.popAlertDialog ("Restore successfully!");
        var product_id = JSON.Parse(message).AsObject["product_id"].Value;

        if (OnRestoreSuccessEvent != null) {
            OnRestoreSuccessEvent (product_id);
        }
    }

    private void OnRestoreCancelled (String message)
    {
        var product_id = JSON.Parse(message).AsObject["product_id"].Value;

        if (OnRestoreCancelledEvent != null) {
            OnRestoreCancelledEvent (product_id);
        }
    }

    private void OnNoRestore (String message)
    {
        internalSDk.popAlertDialog ("No purchases were restored.");

        if (OnNoRestoreEvent != null) {
            OnNoRestoreEvent ();
        }
    }

    private void OnProductRequestBegin (String message)
    {
        if (OnStartIapEvent != null) {
            OnStartIapEvent ();
        }
        // Cancelling a pending StopIap keeps the flag true when a new request starts within a
        // second of the previous one ending.
        CancelInvoke ("StopIap");
        m_isIap = true;
    }


    void OnProductRequestEnd (String message)
    {
        if (OnEndIapEvent != null) {
            OnEndIapEvent ();
        }
        // Clearing is delayed one second rather than done at once; a new begin inside that window
        // cancels it.
        Invoke ("StopIap", 1f);
    }

    void StopIap ()
    {
        m_isIap = false;
    }

    private void OnProductsNotReady (String message)
    {
        if (OnProductsNotReadyEvent != null) {
            OnProductsNotReadyEvent ();
        }
    }

    //----------------------------------- Share ~ screen
    public event Action OnImageSaveSuccessed;
    public event Action OnImageSaveFailed;
    public event Action OnShareDidSuccessed;
    public event Action OnShareDidFailed;

    private ShareControllerScript m_sharePlugin;
    public ShareControllerScript sharePlugin {
        get {
            if (m_sharePlugin == null) {
                m_sharePlugin = new ShareControllerScript ();
                m_sharePlugin.SetGameObjectNameForShare (gameObject.name);
            }
            return m_sharePlugin;
        }
    }

    private void OnShareSuccessed (String message)
    {
        if (OnShareDidSuccessed != null) {
            OnShareDidSuccessed ();
        }
    }

    private void OnShareFailed (String message)
    {
        if (OnShareDidFailed != null) {
            OnShareDidFailed ();
        }
    }

    private void OnSaveImageSuccessed (String message)
    {
        if (OnImageSaveSuccessed != null) {
            OnImageSaveSuccessed ();
            return;
        }
    }

    private void OnSaveImageFailed (String message)
    {
        if (OnImageSaveFailed != null) {
            OnImageSaveFailed ();
            return;
        }
    }

    //---------------------------------------- Get ~ Analytics

    private AnalyticsSDKScript m_analyticsPlugin;
    public AnalyticsSDKScript analyticsPlugin {
        get {
            if (m_analyticsPlugin == null) {
                m_analyticsPlugin = new AnalyticsSDKScript ();
            }
            return m_analyticsPlugin;
        }
    }
    //---------------------------------------- Permission

    public Action<bool> OnPermissionAction;

    private RuntimePermissionScript m_permissiom;
    public RuntimePermissionScript permissiom {
        get {
            if (m_permissiom == null) {
                m_permissiom = new RuntimePermissionScript ();

                m_permissiom.setGameObjectName (gameObject.name);
            }
            return m_permissiom;
        }
    }

    public void RequestPermission ()
    {
        // The outcome comes back by name through onPermissionGranted or onPermissionDenied.
        permissiom.requestRuntimePermissions (100, 8388608L);
    }

    //======================================== System functions
    //---------------------------------------- common
    private readonly string keyForAdRemovedByIAP = "IsAdRemovedByIAP";

    /// <summary>
    /// Any reachability other than NotReachable counts as available, mobile data included.
    /// </summary>
    public static  bool netAvailable { get { return Application.internetReachability != NetworkReachability.NotReachable; } }
    /// <summary>
    /// Only local-area reachability counts as Wi-Fi.
    /// </summary>
    public static bool isWifi{get {return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;}}

    /// <summary>
    /// Build index the active scene must reach before CheckIfBannerCanShow shows its ad; with the
    /// default 1, scene 0 never triggers it.
    /// </summary>
    public int showBannerSceneIdx = 1;

    // ------------------
    void notifyUnityIsReady ()
    {
        try
        {

        //load
        if (m_adsPlugin == null)
        {
            m_adsPlugin = new AdsManagerScript();
            m_adsPlugin.SetGameObjectName(gameObject.name);
        }

        AndroidJavaClass activityClass = new AndroidJavaClass("com.common.android.LaunchActivity");
        AndroidJavaObject activity =  activityClass.GetStatic<AndroidJavaObject>("actInstance");
        activity.Call("unityIsReady");
        }

        catch(Exception)
        {
            Debug.Log("Something is wrong while atempt to notify unity is ready ");
        }

    }

    IEnumerator CheckIfBannerCanShow ()
    {
        if (IsAdRemovedByIAP) {
            yield break;
        }
        // Polls every 1.5 seconds until the active scene's build index reaches showBannerSceneIdx;
        // with index 0 and threshold 1 it waits until a scene with index 1 or higher loads.
        while (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex < showBannerSceneIdx) {
            yield return new WaitForSeconds(1.5f);
        }
        // Uses the same id that RemoveAllAds removes first; not shown if ad removal was bought
        // while waiting.
        if (!IsAdRemovedByIAP) {
            adsPlugin.ShowAd((int)AdType.AdTypeBannerAds);
        }
    }

    /// <summary>
    /// Removes four ad ids through the ads wrapper; the IsAdRemovedByIAP setter calls it once the
    /// purchase is saved.
    /// </summary>
    public void RemoveAllAds ()
    {
        adsPlugin.RemoveAd ((int)AdType.AdTypeBannerAds);
        adsPlugin.RemoveAd ((int)AdType.AdTypeInterstitialAds);
        adsPlugin.RemoveAd (2725);
        adsPlugin.RemoveAd (2724);
    }

    public void QuitGame ()
    {
        // Calls quitGame on the object AndroidHelper.getObj returns rather than quitting through
        // Unity.
        AndroidHelper.getObj ().Call ("quitGame");
    }

    /// <summary>
    /// The request code is ignored; every grant maps to true and every denial to false.
    /// </summary>
    private void onPermissionGranted(String requestCode){
        if (OnPermissionAction != null) {
            OnPermissionAction (true);
        }
    }

    private void onPermissionDenied(String requestCode)
    {
        if (OnPermissionAction != null) {
            OnPermissionAction (false);
        }
    }
    #endregion
}
