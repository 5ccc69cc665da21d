/*
 * Analytics adapter. Each method is a single call by name on the native analytics manager from
 * AndroidHelper, with arguments passed through unchanged. The singleton holds no state of its own,
 * so the C# side imposes no call order. Session and event handling is left entirely to the Java
 * side.
 */
using UnityEngine;
using UnityEngine.UI;

public class PelriLorAnalyticsAdapter
{
	private PelriLorAnalyticsAdapter() {}

	private static PelriLorAnalyticsAdapter _instance;
	private string _gameObjName;

	private static string _methodStartSession = "startSession";
	/// <summary>
	/// The Java name is startAllSessions, plural, while the C# wrapper is named startAllSession.
	/// </summary>
	private static string _methodStartAllSession = "startAllSessions";
	private static string _methodEndSession = "endSession";
	private static string _methodSendEvent = "sendEvent";
	private static string _methodSendScreen = "sendScreenEvent";
	private static string _methodSetDebugMode = "setDebugMode";
	private static string _methodGetDebugMode = "getDebugMode";
	private static string _methodSetGameObjName = "setGameObjName";

	public static PelriLorAnalyticsAdapter getInstance() {
		if (_instance == null) {
			_instance = new PelriLorAnalyticsAdapter();
		}
		return _instance;
	}

	public void startSession(int type)
	{
		AndroidHelper.getAnalyticsManagerAndroidObject().Call(_methodStartSession, type);
	}

	public void startAllSession()
	{
		AndroidHelper.getAnalyticsManagerAndroidObject().Call(_methodStartAllSession);
	}

	public void endSession()
	{
		AndroidHelper.getAnalyticsManagerAndroidObject().Call(_methodEndSession);
	}

	public void sendEvent(string action, string label)
	{
		AndroidHelper.getAnalyticsManagerAndroidObject().Call(_methodSendEvent, action, label);
	}

	/// <summary>
	/// Same Java name as the two-argument overload. Call picks the Java overload from the argument
	/// types, here String, String, String and long.
	/// </summary>
	public void sendEvent(string category, string action, string label, long value) {
		AndroidHelper.getAnalyticsManagerAndroidObject().Call(_methodSendEvent, category, action, label, value);
	}

	public void sendScreen(string screenName)
	{
		AndroidHelper.getAnalyticsManagerAndroidObject().Call(_methodSendScreen, screenName);
	}

	public void setDebugMode(bool debug)
	{
		// A C# bool becomes a Java boolean, so the native setDebugMode must take one.
		AndroidHelper.getAnalyticsManagerAndroidObject().Call(_methodSetDebugMode, debug);
	}

	public bool getDebugMode()
	{
		return AndroidHelper.getAnalyticsManagerAndroidObject ().Call<bool>(_methodGetDebugMode);
	}

	public void setGameObjName(string name) {
		AndroidHelper.getAnalyticsManagerAndroidObject().Call(_methodSetGameObjName, name);
	}
}
