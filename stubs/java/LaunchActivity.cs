/*
 * Stand-in for the Java class com.common.android.LaunchActivity, the game's Android activity: it
 * hears that Unity is ready, quits, and tells the game when the app comes back to the foreground.
 */
using System;
using com.unity3d.player;

namespace com.common.android
{
	public class LaunchActivity
	{
		public static LaunchActivity actInstance = new LaunchActivity();

		public void unityIsReady()
		{
			Console.WriteLine("[LaunchActivity] unityIsReady");
		}

		public void quitGame()
		{
			Console.WriteLine("[LaunchActivity] quitGame");
		}

		/// <summary>
		/// The app comes back to the foreground; GlobalManager names itself "[GlobalManager]" for
		/// this call.
		/// </summary>
		public void onResume()
		{
			Console.WriteLine("[LaunchActivity] onResume");
			UnityPlayer.UnitySendMessage("[GlobalManager]", "OnApplicationWillEnterForeground", "");
		}
	}
}
