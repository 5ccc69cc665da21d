/*
 * Runtime permission calls for the game, forwarded to the PelriLorPermissionAdapter singleton only
 * on iPhone or Android players. The answer comes back by name to the given GameObject.
 */
using UnityEngine;

public class RuntimePermissionScript
{
	public RuntimePermissionScript() { }

	public void setGameObjectName(string gameObjectName)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorPermissionAdapter.getInstance().setGameObjectName(gameObjectName);
		}
	}

	public void requestRuntimePermissions(int requestCode, long permission)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorPermissionAdapter.getInstance().requestRuntimePermissions(requestCode, permission);
		}
	}
}
