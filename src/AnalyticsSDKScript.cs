/*
 * Analytics calls for the game. Each is forwarded to the PelriLorAnalyticsAdapter singleton only
 * on an iPhone or Android player and is otherwise dropped. The two SendEvent overloads reach
 * different native signatures of the same Java method.
 */
using UnityEngine;

public class AnalyticsSDKScript
{
	public AnalyticsSDKScript() {}

	public void StartSession(int types)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorAnalyticsAdapter.getInstance().startSession(types);
		}
	}

	public void StartAllSessions()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorAnalyticsAdapter.getInstance().startAllSession();
		}
	}

	public void EndSession()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorAnalyticsAdapter.getInstance().endSession();
		}
	}

	public void SendEvent(string action, string label)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorAnalyticsAdapter.getInstance().sendEvent(action, label);
		}
	}

	/// <summary>
	/// value is a long, so it crosses to Java as a long and matches the four-argument native
	/// overload.
	/// </summary>
	public void SendEvent(string category, string action, string label, long value)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorAnalyticsAdapter.getInstance().sendEvent(category, action, label, value);
		}
	}

	public void SendScreenEvent(string screenName)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorAnalyticsAdapter.getInstance().sendScreen(screenName);
		}
	}
	public void SetDebugMode(bool bIsDebug)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorAnalyticsAdapter.getInstance().setDebugMode(bIsDebug);
		}
	}

	public bool GetDebugMode()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			return PelriLorAnalyticsAdapter.getInstance().getDebugMode();
		}
		// Off device the answer is true, not false, so in the editor callers see debug mode as on.
		return true;
	}
}
