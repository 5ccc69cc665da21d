/*
 * Share and image-saving registration for the game. Saving images is the internal manager's, so
 * its callbacks come back to the name given to PelriLorInternalAdapter, only on iPhone or Android
 * players.
 */
using UnityEngine;

public class ShareControllerScript
{
	public ShareControllerScript() { }

	public void SetGameObjectNameForShare(string gameObjectName)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorInternalAdapter.getInstance().setGameObjName(gameObjectName);
		}
	}
}
