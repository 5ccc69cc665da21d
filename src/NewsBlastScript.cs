/*
 * News popup registration for the game. The popup is the internal manager's, so its callbacks
 * come back to the name given to PelriLorInternalAdapter, only on iPhone or Android players.
 */
using UnityEngine;

public class NewsBlastScript
{
	public NewsBlastScript() { }

	public void SetGameObjectNameForNB(string gameObjectName)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorInternalAdapter.getInstance().setGameObjName(gameObjectName);
		}
	}
}
