/*
 * Stand-in for the Unity engine's object model, not the engine: Object with Unity's null rules for
 * a destroyed object, GameObject with its components and SendMessage, Component, Behaviour,
 * MonoBehaviour with coroutines and Invokes, and Transform. EngineLoop runs the frames.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static void Destroy(Object obj)
		{
			EngineLoop.destroyQueue.Add(obj);
		}

		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets = false)
		{
			obj.OnDestroyed();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			// The stand-in's scene loads destroy nothing, so every object already outlives them.
		}

		internal virtual void OnDestroyed()
		{
			destroyed = true;
		}

		public static implicit operator bool(Object obj)
		{
			return (object)obj != null && !obj.destroyed;
		}

		public static bool operator ==(Object x, Object y)
		{
			bool xAlive = x, yAlive = y;
			if (!xAlive || !yAlive)
				return xAlive == yAlive;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public override bool Equals(object other)
		{
			return base.Equals(other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();

		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			// As Unity's serializer does, a public UnityEvent left null gets an instance.
			foreach (FieldInfo field in typeof(T).GetFields()) {
				if (field.FieldType == typeof(UnityEvent) && field.GetValue(component) == null)
					field.SetValue(component, new UnityEvent());
			}
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null) {
				behaviour.Message("Awake");
				behaviour.Message("OnEnable");
				EngineLoop.starts.Add(behaviour);
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components) {
				if (component is T)
					return (T)component;
			}
			return null;
		}

		public static GameObject Find(string name)
		{
			return all.Find(go => go.name == name);
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray()) {
				MethodInfo method = component.GetType().GetMethod(methodName, Component.anyInstance);
				if (method != null)
					method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}

		internal override void OnDestroyed()
		{
			base.OnDestroyed();
			foreach (Component component in components)
				component.OnDestroyed();
			all.Remove(this);
		}
	}

	public class Component : Object
	{
		internal const BindingFlags anyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// Calls this component's parameterless method of that name, public or not, as the engine
		/// calls Awake, Start and Update; a missing one is skipped.
		/// </summary>
		internal object Message(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, anyInstance, null, Type.EmptyTypes, null);
			return method == null ? null : method.Invoke(this, null);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			EngineLoop.Routine coroutine = new EngineLoop.Routine { owner = this, body = routine };
			EngineLoop.coroutines.Add(coroutine);
			coroutine.Step();
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)Message(methodName));
		}

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			EngineLoop.invokes.Add(new EngineLoop.Invocation { owner = this, methodName = methodName, due = Time.time + time, repeatRate = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			EngineLoop.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.methodName == methodName);
		}

		internal override void OnDestroyed()
		{
			base.OnDestroyed();
			EngineLoop.invokes.RemoveAll(i => ReferenceEquals(i.owner, this));
			EngineLoop.coroutines.RemoveAll(r => ReferenceEquals(r.owner, this));
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;
	}
}
