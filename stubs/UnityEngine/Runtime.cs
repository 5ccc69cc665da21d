/*
 * Stand-in for the Unity engine's runtime services, not the engine: Time, Application, PlayerPrefs
 * kept in a file, Debug on the console, AudioListener, Screen, WaitForSeconds, SceneManager over
 * the scene list the start declares, and UnityEvent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor,
		WindowsPlayer,
		WindowsEditor,
		IPhonePlayer,
		Android,
		LinuxEditor,
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork,
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
		public static int frameCount;
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int targetFrameRate;

		public static bool isEditor {
			get { return platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.LinuxEditor; }
		}

		public static NetworkReachability internetReachability {
			get { return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// One file per program under the temp folder, as Unity keeps one store per application.
		/// </summary>
		static readonly string path = Path.Combine(Path.GetTempPath(), AppDomain.CurrentDomain.FriendlyName + ".playerprefs");
		internal static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, int>();
					if (File.Exists(path)) {
						foreach (string line in File.ReadAllLines(path)) {
							int split = line.LastIndexOf('=');
							values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(path, Values.Select(pair => pair.Key + "=" + pair.Value));
		}

		public static void DeleteAll()
		{
			Values.Clear();
			File.Delete(path);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
		public static float dpi = 480;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
		public string name;
	}

	public static class SceneManager
	{
		/// <summary>
		/// Stand-in only: the scenes in build order, as Build Settings list them; the start declares
		/// them.
		/// </summary>
		public static string[] scenesInBuild = new string[0];
		static int activeIndex;

		public static Scene GetActiveScene()
		{
			return new Scene { buildIndex = activeIndex, name = activeIndex < scenesInBuild.Length ? scenesInBuild[activeIndex] : "" };
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			activeIndex = sceneBuildIndex;
		}

		public static void LoadScene(string sceneName)
		{
			int index = Array.IndexOf(scenesInBuild, sceneName);
			if (index < 0)
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: it is not in the build's scene list.");
			else
				LoadScene(index);
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		UnityAction calls;

		public void AddListener(UnityAction call)
		{
			calls += call;
		}

		public void Invoke()
		{
			if (calls != null)
				calls();
		}
	}
}

namespace UnityEngine.UI
{
	// Four files import this namespace and use nothing from it.
}
