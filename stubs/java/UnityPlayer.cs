/*
 * Stand-in for the Java class com.unity3d.player.UnityPlayer: the activity the game runs in, and
 * UnitySendMessage, by which the Java side answers the game by GameObject name.
 */
using UnityEngine;
using com.common.android;

namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static LaunchActivity currentActivity = LaunchActivity.actInstance;

		public static void UnitySendMessage(string objectName, string methodName, string message)
		{
			GameObject.Find(objectName).SendMessage(methodName, message);
		}
	}
}
