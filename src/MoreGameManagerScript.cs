/*
 * More-games calls for the game, forwarded to the PelriLorMoreGamesAdapter singleton only on
 * iPhone or Android players. Elsewhere the paths are empty and the icon list is null.
 */
using System.Collections.Generic;
using UnityEngine;

public class MoreGameManagerScript
{
	public MoreGameManagerScript() { }

	public void setGameObjectNameForMGM(string gameObjectName)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorMoreGamesAdapter.getInstance().setGameObjectName(gameObjectName);
		}
	}

	public void refresh()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorMoreGamesAdapter.getInstance().refresh();
		}
	}

	public string getSmallButtonImagePath()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			return PelriLorMoreGamesAdapter.getInstance().getSmallButtonImagePath();
		}
		return string.Empty;
	}

	public string getFirstAppIconPath()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			return PelriLorMoreGamesAdapter.getInstance().getFirstAppIconPath();
		}
		return string.Empty;
	}

	public string getButtonImagePath()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			return PelriLorMoreGamesAdapter.getInstance().getButtonImagePath();
		}
		return string.Empty;
	}

	public List<string> getIconsPath()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			return PelriLorMoreGamesAdapter.getInstance().getIconsPath();
		}
		return null;
	}

	public void show(int animation)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			PelriLorMoreGamesAdapter.getInstance().show(animation);
		}
	}
}
