/*
 * Rating calls for the game. Rating is the internal manager's, so both go to the
 * PelriLorInternalAdapter singleton, only on iPhone or Android players; elsewhere HasRated is false.
 */
using UnityEngine;

public class RateToolScript
{
	public RateToolScript() { }

	public void SetGameObjectNameForRT(string gameObjectName)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorInternalAdapter.getInstance().setGameObjName(gameObjectName);
		}
	}

	public bool HasRated()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			return PelriLorInternalAdapter.getInstance().isRated();
		}
		return false;
	}
}
