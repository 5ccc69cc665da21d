/*
 * Stand-in for the Java class com.common.android.moregames.MoreGamesManager, the more-games page:
 * it prints the page it opens, and gives the button and icon images from its settings.
 */
using System;
using System.Collections.Generic;

namespace com.common.android.moregames
{
	public class MoreGamesManager
	{
		public static MoreGamesManager instance = new MoreGamesManager();

		/// <summary>
		/// Settings: the downloaded images' paths; none by default.
		/// </summary>
		public string buttonImagePath = "";
		public string smallButtonImagePath = "";
		public List<string> iconPaths = new List<string>();

		public void setGameObjName(string name)
		{
			Console.WriteLine("[MoreGamesManager] setGameObjName(" + name + ")");
		}

		public void init()
		{
			Console.WriteLine("[MoreGamesManager] init");
		}

		public void show(int animation)
		{
			Console.WriteLine("[MoreGamesManager] show(" + animation + "): more-games page opened");
		}

		public string getButtonImagePath()
		{
			return buttonImagePath;
		}

		public string getSmallButtonImagePath()
		{
			return smallButtonImagePath;
		}

		public string getIconsPathForUntiy3D()
		{
			return string.Join(",", iconPaths);
		}

		public string getFirstAppIconPath()
		{
			return iconPaths.Count > 0 ? iconPaths[0] : "";
		}

		public string getDefaultAppIconPath()
		{
			return getFirstAppIconPath();
		}
	}
}
