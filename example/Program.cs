/*
 * The start. It does the engine's part and no more: declares the scene list, builds the first
 * scene's objects and the plug-in bridge, runs frames for two seconds, loads scene 1 and runs two
 * seconds more, in which the banner coroutine shows its ad. The stand-ins print what they are asked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static void Main()
	{
		SceneManager.scenesInBuild = new string[] { "Main", "Game" };
		new GameObject("[AdsManager]").AddComponent<AdsManager>();
		new GameObject("[GlobalManager]").AddComponent<GlobalManager>();
		Debug.Log("Started: " + PluginManager.Instance.name);

		RunFor(2);
		SceneManager.LoadScene(1);
		Debug.Log("Scene loaded: " + SceneManager.GetActiveScene().name);
		RunFor(2);
	}

	static void RunFor(float seconds)
	{
		for (int frame = 0; frame < seconds / EngineLoop.frameLength; frame++)
			EngineLoop.RunFrame();
	}
}
