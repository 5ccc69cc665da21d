/*
 * Stand-in for the Unity engine's Java bridge, not JNI: a Java class name resolves to the C#
 * stand-in class of the same full name in stubs/java, GetStatic reads its static field, and Call
 * runs the method of that name whose parameters match the arguments' types exactly, as JNI does.
 * An unknown class or method throws, as a missing Java one would.
 */
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected Type type;
		protected object obj;

		internal AndroidJavaObject(Type type, object obj)
		{
			this.type = type;
			this.obj = obj;
		}

		public T GetStatic<T>(string fieldName)
		{
			object value = type.GetField(fieldName).GetValue(null);
			if (typeof(T) == typeof(AndroidJavaObject))
				return value == null ? default(T) : (T)(object)new AndroidJavaObject(value.GetType(), value);
			return (T)value;
		}

		public void Call(string methodName, params object[] args)
		{
			Invoke(methodName, args);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return (T)Invoke(methodName, args);
		}

		object Invoke(string methodName, object[] args)
		{
			Type[] argTypes = args.Select(arg => arg.GetType()).ToArray();
			MethodInfo method = type.GetMethods().FirstOrDefault(m => m.Name == methodName && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(argTypes));
			if (method == null)
				throw new Exception("java.lang.NoSuchMethodError: " + type.FullName + "." + methodName);
			return method.Invoke(obj, args);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(Type.GetType(className), null)
		{
			if (type == null)
				throw new Exception("java.lang.ClassNotFoundException: " + className);
		}
	}
}
