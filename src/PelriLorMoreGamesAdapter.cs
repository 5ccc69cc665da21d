/*
 * Adapter for the native more-games manager. Every call goes through
 * AndroidHelper.getMoregamesManagerAndroidObject, which looks the manager up as the other getters
 * do. Most methods return native strings unchanged. getIconsPath also splits a comma-separated
 * string into a list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PelriLorMoreGamesAdapter
{
	public PelriLorMoreGamesAdapter() { }

	private static string _methodSetGameObjectName = "setGameObjName";
	private static string _methodGetButtonImagePath = "getButtonImagePath";
	private static string _methodGetDefaultAppIconPath = "getDefaultAppIconPath";
	private static string _methodGetFirstAppIconPath = "getFirstAppIconPath";
	private static string _methodGetSmallButtonImagePath = "getSmallButtonImagePath";
	private static string _methodShow = "show";
	private static string _methodGetIconsPath = "getIconsPathForUntiy3D";
	private static string _methodRefresh = "init";

	private static PelriLorMoreGamesAdapter _instance;
	public static PelriLorMoreGamesAdapter getInstance() {
		if (_instance == null) {
			_instance = new PelriLorMoreGamesAdapter();
		}
		return _instance;
	}

	public void setGameObjectName(string name) {
		AndroidHelper.getMoregamesManagerAndroidObject().Call(_methodSetGameObjectName, name);
	}

	public List<string> getIconsPath() {
		string iconsPath = AndroidHelper.getMoregamesManagerAndroidObject().Call<string>(_methodGetIconsPath);
		// A null or empty native string returns null, not an empty list.
		if (iconsPath != null && iconsPath.Length > 0) {
			string[] arr = iconsPath.Split(',');
			List<string> list = new List<string>();
			foreach (string path in arr) {
				// Empty pieces from doubled or trailing commas are dropped, so a.png,,b.png,
				// becomes the list a.png, b.png.
				if (path.Length > 0) {
					list.Add(path);
				}
			}
			return list;
		}
		return null;
	}

	public string getButtonImagePath() {
		return AndroidHelper.getMoregamesManagerAndroidObject().Call<string>(_methodGetButtonImagePath);
	}

	public string getDefaultAppIconPath() {
		return AndroidHelper.getMoregamesManagerAndroidObject().Call<string>(_methodGetDefaultAppIconPath);
	}

	public string getFirstAppIconPath() {
		return AndroidHelper.getMoregamesManagerAndroidObject().Call<string>(_methodGetFirstAppIconPath);
	}

	public string getSmallButtonImagePath() {
		return AndroidHelper.getMoregamesManagerAndroidObject().Call<string>(_methodGetSmallButtonImagePath);
	}

	public void refresh() {
		// The native method called is init, although the C# name is refresh.
		AndroidHelper.getMoregamesManagerAndroidObject().Call(_methodRefresh);
	}

	/// <summary>
	/// animation defaults to 2 and is passed to the native show unchanged.
	/// </summary>
	public void show(int animation = 2) {
		AndroidHelper.getMoregamesManagerAndroidObject().Call(_methodShow, animation);
	}
}
