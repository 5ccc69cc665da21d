/*
 * IAP adapter that forwards calls to the native IAP helper object cached by AndroidHelper.
 */
using UnityEngine;

public class PelriLorIapAdapter
{
	public PelriLorIapAdapter()
	{
	}

	private static PelriLorIapAdapter _instance;
	public static PelriLorIapAdapter getInstance() {
		if (_instance == null) {
			_instance = new PelriLorIapAdapter();
		}
		return _instance;
	}

	private static string _methodSetGameObjName = "setGameObjName";
	private static string _methodQueryNative = "onQuery_Native";
	private static string _methodPurchaseNative = "onPurchase_Native";

	public void setGameObjectName(string name)
	{
		AndroidHelper.getIapManagerAndroidObject ().Call (_methodSetGameObjName, name);
	}

	public void restore()
	{
		// Restore and query share the native onQuery_Native, and the boolean picks the mode: false
		// here for restore, true in query.
		AndroidHelper.getIapManagerAndroidObject ().Call (_methodQueryNative, false);
	}

	public void query()
	{
		AndroidHelper.getIapManagerAndroidObject ().Call (_methodQueryNative, true);
	}

	public void purchase(string sku, string skuType)
	{
		// sku and skuType go through as two Java strings.
		AndroidHelper.getIapManagerAndroidObject ().Call (_methodPurchaseNative, sku, skuType);
	}

}
