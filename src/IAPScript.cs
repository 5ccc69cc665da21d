/*
 * Purchase calls for the game, forwarded to the PelriLorIapAdapter singleton only on iPhone or
 * Android players.
 */
using UnityEngine;

public class IAPScript
{
	public IAPScript() { }

	// @android
	public void SetGameObjectNameForIAP(string gameObjectName) 
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorIapAdapter.getInstance().setGameObjectName(gameObjectName);
		}
	}
		
	public void PurchaseById(string productId, SkuType skuType) {
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			// Managed maps to "Managed", and every other value maps to "Unmanaged".
			string type = skuType == SkuType.Managed ? "Managed" : "Unmanaged";
			PelriLorIapAdapter.getInstance().purchase(productId, type);
		}
	}
		
	/// <summary>
	/// productId is not passed on, so this does the same full restore as RestoreAllPurchases.
	/// </summary>
	public void RestorePurchaseById(string productId) {
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorIapAdapter.getInstance().restore();
		}
	}
		
	public void RestoreAllPurchases() {
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorIapAdapter.getInstance().restore();
		}
	}
		
	public void query() {
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorIapAdapter.getInstance().query();
		}
	}
}
