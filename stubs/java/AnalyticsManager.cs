/*
 * Stand-in for the Java class com.common.android.analyticscenter.AnalyticsManager: no analytics
 * service, it prints each session and event it is given and keeps the debug mode.
 */
using System;

namespace com.common.android.analyticscenter
{
	public class AnalyticsManager
	{
		public static AnalyticsManager instance = new AnalyticsManager();

		public bool debugMode;

		public void startSession(int types)
		{
			Console.WriteLine("[AnalyticsManager] startSession(" + types + ")");
		}

		public void startAllSessions()
		{
			Console.WriteLine("[AnalyticsManager] startAllSessions");
		}

		public void endSession()
		{
			Console.WriteLine("[AnalyticsManager] endSession");
		}

		public void sendEvent(string action, string label)
		{
			Console.WriteLine("[AnalyticsManager] sendEvent(" + action + ", " + label + ")");
		}

		public void sendEvent(string category, string action, string label, long value)
		{
			Console.WriteLine("[AnalyticsManager] sendEvent(" + category + ", " + action + ", " + label + ", " + value + ")");
		}

		public void sendScreenEvent(string screenName)
		{
			Console.WriteLine("[AnalyticsManager] sendScreenEvent(" + screenName + ")");
		}

		public void setDebugMode(bool debug)
		{
			Console.WriteLine("[AnalyticsManager] setDebugMode(" + debug + ")");
			debugMode = debug;
		}

		public bool getDebugMode()
		{
			return debugMode;
		}

		public void setGameObjName(string name)
		{
			Console.WriteLine("[AnalyticsManager] setGameObjName(" + name + ")");
		}
	}
}
