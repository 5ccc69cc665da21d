/*
 * Stand-in for the Unity engine's player loop, not the engine: RunFrame runs one frame for the
 * start and the tests, and Restart ends every object as a new launch of the game would.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class EngineLoop
	{
		/// <summary>
		/// Length of one frame in unscaled seconds.
		/// </summary>
		public const float frameLength = 1 / 60f;

		internal static List<MonoBehaviour> starts = new List<MonoBehaviour>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Routine> coroutines = new List<Routine>();
		internal static List<Object> destroyQueue = new List<Object>();

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string methodName;
			public float due;
			public float repeatRate;
		}

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			int frame;
			float resumeAt;

			public bool Ready { get { return Time.frameCount > frame && Time.time >= resumeAt; } }

			public void Step()
			{
				if (!body.MoveNext()) {
					coroutines.Remove(this);
					return;
				}
				frame = Time.frameCount;
				WaitForSeconds wait = body.Current as WaitForSeconds;
				resumeAt = wait == null ? 0 : Time.time + wait.seconds;
			}
		}

		/// <summary>
		/// Time moves on by one frame scaled by timeScale; then pending Starts, Updates, due Invokes
		/// and waiting coroutines run, and last the objects destroyed in the frame go.
		/// </summary>
		public static void RunFrame()
		{
			Time.frameCount++;
			Time.deltaTime = frameLength * Time.timeScale;
			Time.time += Time.deltaTime;

			MonoBehaviour[] pending = starts.ToArray();
			starts.Clear();
			foreach (MonoBehaviour behaviour in pending) {
				if (!behaviour)
					continue;
				behaviour.started = true;
				IEnumerator routine = behaviour.Message("Start") as IEnumerator;
				if (routine != null)
					behaviour.StartCoroutine(routine);
			}
			foreach (GameObject go in GameObject.all.ToArray()) {
				foreach (Component component in go.components.ToArray()) {
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (behaviour && behaviour.started)
						behaviour.Message("Update");
				}
			}
			foreach (Invocation invocation in invokes.ToArray()) {
				if (invocation.due > Time.time || !invokes.Contains(invocation))
					continue;
				if (invocation.repeatRate > 0)
					invocation.due += invocation.repeatRate;
				else
					invokes.Remove(invocation);
				invocation.owner.Message(invocation.methodName);
			}
			foreach (Routine routine in coroutines.ToArray()) {
				if (routine.Ready && coroutines.Contains(routine))
					routine.Step();
			}
			Object[] doomed = destroyQueue.ToArray();
			destroyQueue.Clear();
			foreach (Object obj in doomed)
				obj.OnDestroyed();
		}

		/// <summary>
		/// Ends every object, coroutine and Invoke, and starts again at scene 0 with time at zero;
		/// PlayerPrefs are read again from what was saved.
		/// </summary>
		public static void Restart()
		{
			foreach (GameObject go in GameObject.all.ToArray())
				go.OnDestroyed();
			starts.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			SceneManager.LoadScene(0);
			PlayerPrefs.values = null;
		}
	}
}
