/*
 * Stand-in for the Java class com.common.android.iap.PelriLorIAPHelper, the billing service: no
 * store is reached and every answer is unpaid. A purchase fails, a restore finds nothing and a
 * query lists nothing.
 */
using System;
using com.unity3d.player;

namespace com.common.android.iap
{
	public class PelriLorIAPHelper
	{
		public static PelriLorIAPHelper instance = new PelriLorIAPHelper();

		public string gameObjName;

		public void setGameObjName(string name)
		{
			Console.WriteLine("[PelriLorIAPHelper] setGameObjName(" + name + ")");
			gameObjName = name;
		}

		public void onPurchase_Native(string sku, string type)
		{
			Console.WriteLine("[PelriLorIAPHelper] onPurchase_Native(" + sku + ", " + type + "): unpaid");
			UnityPlayer.UnitySendMessage(gameObjName, "OnProductRequestBegin", "");
			UnityPlayer.UnitySendMessage(gameObjName, "OnPurchaseFailed", "{\"product_id\": \"" + sku + "\"}");
			UnityPlayer.UnitySendMessage(gameObjName, "OnProductRequestEnd", "");
		}

		/// <summary>
		/// true queries the purchases, false restores them.
		/// </summary>
		public void onQuery_Native(bool query)
		{
			Console.WriteLine("[PelriLorIAPHelper] onQuery_Native(" + query + "): nothing bought");
			UnityPlayer.UnitySendMessage(gameObjName, query ? "OnRestoreQuerySuccess" : "OnNoRestore", "");
		}
	}
}
