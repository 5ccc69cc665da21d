/*
 * Keeps one persistent object that applies frame rate and multi-touch settings, finds the ads and
 * audio objects, freezes time and pauses audio while a non-banner ad from PluginManager is up, and
 * on returning to the foreground may show an interstitial before raising onAppResume. The first
 * instance to wake becomes the singleton and later copies destroy themselves.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class GlobalManager : MonoBehaviour
{
	private static GlobalManager m_instance;

	public bool multiTouchEnabled = false;
	public int frameRate = 60;

	public UnityEvent onAppResume;

	/// <summary>
	/// Seconds since the last non-banner ad closed; starting at 10 lets the first foreground return
	/// qualify for an ad.
	/// </summary>
	float _deltaTime = 10;

	public static GlobalManager Instance {
		get {
			if (m_instance == null) {
				GameObject obj = new GameObject ("[GlobalManager]");
				// AddComponent runs Awake at once, which stores the new component in m_instance.
				return obj.AddComponent<GlobalManager> ();
			} else {
				return m_instance;
			}
		}
	}

	public GameObject adsManager;
	public GameObject audioManager;

	void Awake ()
	{
		if (m_instance) {
			Destroy (this.gameObject);
			return;
		}
		this.name = "[GlobalManager]";
		m_instance = this;
		DontDestroyOnLoad (this.gameObject);

		Application.targetFrameRate = frameRate;
		Input.multiTouchEnabled = multiTouchEnabled;

		if (adsManager == null) {
			adsManager = GameObject.Find ("[AdsManager]");
		}
		if (adsManager == null && !Application.isEditor) {
			Debug.LogError ("adsManager is null");
		}
		if (audioManager == null) {
			audioManager = GameObject.Find ("[AudioManager]");
		}
	}

	void OnEnable ()
	{
		// Destroy in Awake is deferred, so a duplicate still gets OnEnable; this check keeps it
		// from subscribing.
		if (m_instance != this) {
			return;
		}
		PluginManager.Instance.OnAdsShowHandler += OnAdsShow;
		PluginManager.Instance.OnAdsRemoveHandler += OnAdsRemoved;
	}

	void OnAdsShow (AdType type)
	{
		if (type != AdType.AdTypeBannerAds) {
			Time.timeScale = 0;
			if (audioManager != null) {
				// SendMessage reaches any component on audioManager with a method of this name.
				audioManager.SendMessage ("Pause");
			}
		}
	}

	void OnAdsRemoved (AdType type)
	{
		if (type != AdType.AdTypeBannerAds) {
			Time.timeScale = 1;
			if (audioManager != null) {
				audioManager.SendMessage ("Resume");
			}
		}

		if (type != AdType.AdTypeBannerAds) {
			_deltaTime = 0;
		}
	}


	void OnApplicationWillEnterForeground ()
	{
		if (!PluginManager.Instance.IsAdRemovedByIAP) {
			// Only outside the first scene in the build, when no screen ad is already showing, and
			// more than one second after a full-screen ad closed.
			if (SceneManager.GetActiveScene ().buildIndex > 0 && !PluginManager.Instance.isIap && !PluginManager.Instance.CheckScreenAdIsShowed () && _deltaTime > 1) {
				PluginManager.Instance.adsPlugin.ShowInterstitialWithLoading ();
			}
		}
		onAppResume.Invoke ();
	}

	// Update is called once per frame
	void Update ()
	{
		_deltaTime += Time.deltaTime;
		if (_deltaTime > float.MaxValue) {
			_deltaTime = 10;
		}
	}
}
