/*
 * Stand-in for the Java class com.common.android.InternalInterfaceManager, the device: dialogs,
 * toasts, mail, the store page and the news popup are printed, not shown. Storage and assets are
 * folders under the temp folder; the screen is the stand-in Screen and the network this machine's.
 */
using System;
using System.IO;
using System.Net.NetworkInformation;
using UnityEngine;
using com.unity3d.player;

namespace com.common.android
{
	public class InternalInterfaceManager
	{
		public static InternalInterfaceManager instance = new InternalInterfaceManager();

		/// <summary>
		/// Setting: the SD card's folder, made on demand.
		/// </summary>
		public string sdCardPath = Path.Combine(Path.GetTempPath(), "sdcard");
		/// <summary>
		/// Setting: the folder of the app's assets.
		/// </summary>
		public string assetsPath = Path.Combine(Path.GetTempPath(), "assets");
		public string gameObjectName;
		bool rated;

		public void setGameObjectName(string name)
		{
			Console.WriteLine("[InternalInterfaceManager] setGameObjectName(" + name + ")");
			gameObjectName = name;
		}

		public void doNewsBlast()
		{
			Console.WriteLine("[InternalInterfaceManager] doNewsBlast: news popup shown");
			UnityPlayer.UnitySendMessage(gameObjectName, "NBViewDidShow", "");
		}

		public void rateUs()
		{
			Console.WriteLine("[InternalInterfaceManager] rateUs: store page opened");
			rated = true;
		}

		public void dissmissRateUs()
		{
			Console.WriteLine("[InternalInterfaceManager] dissmissRateUs");
		}

		public bool isRate()
		{
			return rated;
		}

		public void openUrl(string url)
		{
			Console.WriteLine("[InternalInterfaceManager] openUrl(" + url + ")");
		}

		public string getSdCardPath()
		{
			Directory.CreateDirectory(sdCardPath);
			return sdCardPath;
		}

		public void refreshDCIM(string path)
		{
			Console.WriteLine("[InternalInterfaceManager] refreshDCIM(" + path + ")");
		}

		public void popAlertDialog(string message)
		{
			Console.WriteLine("[InternalInterfaceManager] popAlertDialog(" + message + ")");
		}

		public void sendMailByIntent(string subject, string message)
		{
			Console.WriteLine("[InternalInterfaceManager] sendMailByIntent(" + subject + ", " + message + ")");
		}

		public void sendEmailAndFilePic(string subject, string message, string imageFilePath)
		{
			Console.WriteLine("[InternalInterfaceManager] sendEmailAndFilePic(" + subject + ", " + message + ", " + imageFilePath + ")");
		}

		public void showMoreGame()
		{
			Console.WriteLine("[InternalInterfaceManager] showMoreGame");
		}

		public void makeToast(string message)
		{
			Console.WriteLine("[InternalInterfaceManager] makeToast(" + message + ")");
		}

		public bool checkNetworkAvailable()
		{
			return NetworkInterface.GetIsNetworkAvailable();
		}

		/// <summary>
		/// A tablet's shorter side is at least 600 dp.
		/// </summary>
		public bool isTablet()
		{
			return Math.Min(Screen.width, Screen.height) / densityScale() >= 600;
		}

		public float densityScale()
		{
			return Screen.dpi / 160;
		}

		public void endSession()
		{
			Console.WriteLine("[InternalInterfaceManager] endSession");
		}

		/// <summary>
		/// The number of entries in that folder of the assets.
		/// </summary>
		public int listAssetFiles(string path)
		{
			string dir = Path.Combine(assetsPath, path);
			return Directory.Exists(dir) ? Directory.GetFileSystemEntries(dir).Length : 0;
		}
	}
}
