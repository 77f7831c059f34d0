// Stand-in for the Unity engine (an engine is not rebuilt): only the members that the project calls,
// and Engine.Frame, the engine's frame step that the start program and tests run.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Only null counts as false here, while in Unity a destroyed object also converts to
		/// false.
		/// </summary>
		public static implicit operator bool (Object o)
		{
			return o != null;
		}
	}

	public class GameObject : Object
	{
		public bool activeSelf { get; private set; } = true;

		public T AddComponent<T> () where T : MonoBehaviour, new()
		{
			T component = new T();
			component.gameObject = this;
			Engine.components.Add(component);
			component.Call("Awake");
			return component;
		}

		/// <summary>
		/// This only records the flag, and Engine.Frame still calls Start and Update on this
		/// object's components, unlike Unity, which stops updating the components of an inactive
		/// object.
		/// </summary>
		public void SetActive (bool value)
		{
			activeSelf = value;
		}
	}

	public class MonoBehaviour : Object
	{
		public GameObject gameObject;
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add((Engine.time + time, this, methodName));
		}

		internal void Call (string methodName)
		{
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		}
	}

	public static class Engine
	{
		public static float time;
		public static List<MonoBehaviour> components = new List<MonoBehaviour>();
		public static List<(float due, MonoBehaviour target, string methodName)> invokes = new List<(float, MonoBehaviour, string)>();

		public static void Frame (float deltaTime)
		{
			time += deltaTime;
			foreach (MonoBehaviour component in components.ToArray())
			{
				if (!component.started)
				{
					component.started = true;
					component.Call("Start");
				}
			}
			foreach (MonoBehaviour component in components.ToArray())
				component.Call("Update");
			foreach (var due in invokes.FindAll(i => i.due <= time))
			{
				invokes.Remove(due);
				due.target.Call(due.methodName);
			}
		}
	}

	public enum RuntimePlatform { LinuxEditor, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxEditor;
		public static string loadedLevelName = "";

		public static void OpenURL (string url)
		{
			Console.WriteLine("Open URL " + url);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class PlayerPrefs
	{
		public static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt (string key) { return values.GetValueOrDefault(key) is int value ? value : 0; }
		public static void SetInt (string key, int value) { values[key] = value; }
		public static string GetString (string key) { return values.GetValueOrDefault(key) as string ?? ""; }
		public static void SetString (string key, string value) { values[key] = value; }
	}
}
