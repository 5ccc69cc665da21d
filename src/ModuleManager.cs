/*
 * Persistent singleton that loads a scene by name, optionally showing an interstitial first unless
 * ads were removed by purchase; duplicates destroy themselves in Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ModuleManager : MonoBehaviour
{
	private static ModuleManager m_instance;

	public static ModuleManager Instance {
		get {
			if (m_instance == null) {
				GameObject obj = new GameObject ("[ModuleManager]");
				return obj.AddComponent<ModuleManager> ();
			} else {
				return m_instance;
			}
		}
	}

	void Awake ()
	{
		if (m_instance) {
			Destroy (this.gameObject);
			return;
		}
		m_instance = this;
		DontDestroyOnLoad (this.gameObject);
	}

	public void EnterModule (string moduleName, bool isShowAds = false)
	{
		if (isShowAds && !PluginManager.Instance.IsAdRemovedByIAP) {
			PluginManager.Instance.adsPlugin.ShowInterstitialWithLoading ();
		}
		// The ad call comes first, so the interstitial is requested before the scene switch.
		SceneManager.LoadScene (moduleName);
	}
}
