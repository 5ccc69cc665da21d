/*
 * Stand-in for the Java class com.common.android.permission.PermissionHelper, the runtime
 * permission request: it grants every permission but the denied ones.
 */
using System;
using System.Collections.Generic;
using com.unity3d.player;

namespace com.common.android.permission
{
	public class PermissionHelper
	{
		public static PermissionHelper instance = new PermissionHelper();

		/// <summary>
		/// Setting: the permissions the user denies; none by default.
		/// </summary>
		public List<long> denied = new List<long>();
		public string gameObjectName;

		public void setGameObjectName(string name)
		{
			gameObjectName = name;
		}

		public void requestRuntimePermissionsForUnity3D(int requestCode, long permission)
		{
			bool granted = !denied.Contains(permission);
			Console.WriteLine("[PermissionHelper] requestRuntimePermissionsForUnity3D(" + requestCode + ", " + permission + "): " + (granted ? "granted" : "denied"));
			UnityPlayer.UnitySendMessage(gameObjectName, granted ? "onPermissionGranted" : "onPermissionDenied", requestCode.ToString());
		}
	}
}
