/*
 * Permission adapter that forwards calls to the native permission helper from AndroidHelper.
 */
using UnityEngine;

public class PelriLorPermissionAdapter
{
	public PelriLorPermissionAdapter() { }

	private static string _methodRequestRuntimePermission = "requestRuntimePermissionsForUnity3D";
	private static string _methodSetGameObjectName = "setGameObjectName";

	private static PelriLorPermissionAdapter _instance;
	public static PelriLorPermissionAdapter getInstance() {
		if (_instance == null) {
			_instance = new PelriLorPermissionAdapter();
		}
		return _instance;
	}

	public void setGameObjectName(string name) {
		AndroidHelper.getPermissionManagerAndroidObject().Call(_methodSetGameObjectName, name);
	}

	public void requestRuntimePermissions(int requestCode, long permission) {
		// requestCode goes as a Java int and permission as a Java long, so the native method must
		// take (int, long).
		AndroidHelper.getPermissionManagerAndroidObject().Call(_methodRequestRuntimePermission, requestCode, permission);
	}
}
