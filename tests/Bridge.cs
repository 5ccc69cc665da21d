/*
 * Test helper: each test starts as a new launch of the game on the stand-ins, on device, with the
 * first scene's objects built as the start builds them, and reads what the stand-ins print.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using com.unity3d.player;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Bridge : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected Bridge()
	{
		Console.SetOut(output);
		EngineLoop.Restart();
		PlayerPrefs.DeleteAll();
		Application.platform = RuntimePlatform.Android;
		SceneManager.scenesInBuild = new string[] { "Main", "Game", "Puzzle" };
		// A fresh Java side: new stand-in instances, which AndroidHelper looks up again.
		foreach (FieldInfo field in typeof(AndroidHelper).GetFields(BindingFlags.NonPublic | BindingFlags.Static)) {
			if (field.FieldType == typeof(AndroidJavaObject))
				field.SetValue(null, null);
		}
		foreach (Type type in typeof(AndroidHelper).Assembly.GetTypes()) {
			if (type.Namespace != null && type.Namespace.StartsWith("com.") && type.GetField("instance") != null)
				type.GetField("instance").SetValue(null, Activator.CreateInstance(type));
		}
		Launch();
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	protected static void Launch()
	{
		new GameObject("[AdsManager]").AddComponent<AdsManager>();
		new GameObject("[GlobalManager]").AddComponent<GlobalManager>();
	}

	protected static PluginManager Plugin { get { return PluginManager.Instance; } }

	protected static com.common.ads.AdsManager Ads { get { return com.common.ads.AdsManager.instance; } }

	protected string Output { get { return output.ToString(); } }

	protected static void RunFor(float seconds)
	{
		for (float t = 0; t < seconds; t += EngineLoop.frameLength)
			EngineLoop.RunFrame();
	}

	/// <summary>
	/// The Java side's answer to the game, by name.
	/// </summary>
	protected static void Send(string method, string message = "")
	{
		UnityPlayer.UnitySendMessage("[PluginManager]", method, message);
	}
}
