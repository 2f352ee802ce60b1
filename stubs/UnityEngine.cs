// Stand-in for the Unity engine, printing what a player would see, a line each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI
{
}

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Here the object is flagged at once and stays in the scene list, whereas Unity removes it
		/// after the current frame's update.
		/// </summary>
		public static void Destroy (Object obj)
		{
			obj.destroyed = true;
			Console.WriteLine (obj.name + " destroyed");
		}

		public static implicit operator bool (Object obj) => obj is not null && !obj.destroyed && (obj is not Component c || c.gameObject);

		/// <summary>
		/// Position and rotation are ignored here, and Start is never sent, unlike Unity.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject (original.name);
			foreach (var c in original.components)
				copy.Add ((Component) c.MemberwiseClone ());
			copy.SetActive (true);
			copy.SendMessage ("Awake");
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new ();
		internal List<Component> components = new ();

		public GameObject (string name)
		{
			this.name = name;
			scene.Add (this);
		}

		public T AddComponent<T> () where T : Component, new () => Add (new T ());

		internal T Add<T> (T component) where T : Component
		{
			component.gameObject = this;
			component.name = name;
			components.Add (component);
			return component;
		}

		/// <summary>
		/// This only prints; unlike Unity, the object stays active and still receives messages.
		/// </summary>
		public void SetActive (bool value) => Console.WriteLine (name + (value ? " shown" : " hidden"));

		public void SendMessage (string methodName, object value = null)
		{
			foreach (var c in components)
				c.Call (methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal void Call (string methodName, object value)
		{
			var method = GetType ().GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			method?.Invoke (this, method.GetParameters ().Length == 0 ? null : new [] { value });
		}
	}

	public class MonoBehaviour : Component
	{
		static float now;
		static List<(float due, MonoBehaviour target, string methodName)> invokes = new ();

		public void Invoke (string methodName, float time) => invokes.Add ((now + time, this, methodName));

		// The host lets time pass: each invoke that falls due runs
		public static void Wait (float seconds)
		{
			now += seconds;
			foreach (var invoke in invokes.Where (i => i.due <= now).OrderBy (i => i.due).ToList ()) {
				invokes.Remove (invoke);
				if (invoke.target)
					invoke.target.Call (invoke.methodName, null);
			}
		}

		public static void print (object message) => Debug.Log (message);
	}

	public class TextMesh : Component
	{
		public string text { get; set => Console.WriteLine (name + ": " + (field = value)); }
	}

	public class AudioSource : Component
	{
		public void Play () => Console.WriteLine (name + " played");
	}

	public class Camera
	{
		public static Camera main = new ();
		public float aspect;
	}

	public struct Vector3
	{
		public static Vector3 zero;
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	// One file a key, so that they last from one run to the next
	public static class PlayerPrefs
	{
		public static int GetInt (string key, int defaultValue = 0)
		{
			var path = "PlayerPrefs/" + key;
			return File.Exists (path) ? int.Parse (File.ReadAllText (path)) : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			Directory.CreateDirectory ("PlayerPrefs");
			File.WriteAllText ("PlayerPrefs/" + key, value.ToString ());
		}
	}

	public static class Application
	{
		static string [] levels = { "Main Menu", "Game Play" };
		public static string loadedLevelName;
		public static int loadedLevel => Array.IndexOf (levels, loadedLevelName);
		// Set by the host to build a level
		public static Action<string> onLevelLoad;

		public static void LoadLevel (int index) => LoadLevel (levels [index]);

		/// <summary>
		/// Loading here finishes before LoadLevel returns, whereas Unity completes it in the next
		/// frame.
		/// </summary>
		public static void LoadLevel (string name)
		{
			GameObject.scene.ForEach (obj => obj.destroyed = true);
			GameObject.scene.Clear ();
			loadedLevelName = name;
			Console.WriteLine ("level " + name + " loaded");
			onLevelLoad (name);
		}

		public static void OpenURL (string url) => Console.WriteLine ("opened " + url);
	}
}
