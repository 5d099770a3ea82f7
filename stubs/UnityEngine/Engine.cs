// Stand-in for the Unity engine, which is not on this machine: the player loop and the static services
// the scripts call. Engine is the host side: the example and the tests build a scene, then move the clock.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<GameObject> toDestroy = new List<GameObject>();
		static List<Action> later = new List<Action>();
		internal static double now, fixedNow;
		internal static int frame;

		// Raised by Reset, for the stand-ins of the platform services to forget what they hold.
		public static event Action Resetting;

		// An empty scene, empty prefs and the clock at zero.
		public static void Reset()
		{
			foreach (GameObject go in scene.ToArray())
			{
				DestroyNow(go);
			}
			coroutines.Clear();
			toDestroy.Clear();
			later.Clear();
			Resources.assets.Clear();
			now = fixedNow = frame = 0;
			Time.time = 0f;
			Application.loadedLevelName = null;
			PlayerPrefs.DeleteAll();
			Resetting?.Invoke();
		}

		// Runs frames until the clock has moved that many seconds.
		public static void Run(float seconds)
		{
			double end = now + seconds - 1e-6;
			while (now < end)
			{
				Frame();
			}
		}

		public static void Frame(float deltaTime = 0.02f)
		{
			frame++;
			now += deltaTime;
			Time.time = (float)now;
			Time.deltaTime = deltaTime;
			Action[] due = later.ToArray();
			later.Clear();
			foreach (Action action in due)
			{
				action();
			}
			Send("Start", true);
			while (fixedNow + Time.fixedDeltaTime <= now + 1e-6)
			{
				fixedNow += Time.fixedDeltaTime;
				Send("FixedUpdate", false);
			}
			Send("Update", false);
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (frame > coroutine.frame && now + 1e-6 >= coroutine.resumeAt)
				{
					coroutine.Step();
				}
			}
			foreach (GameObject go in toDestroy.ToArray())
			{
				DestroyNow(go);
			}
			toDestroy.Clear();
		}

		// Sends the message to each enabled behaviour of the active objects: Start to those not started yet,
		// the others to those started. An object destroyed before its Start never gets it.
		static void Send(string method, bool starting)
		{
			foreach (GameObject go in scene.ToArray())
			{
				if (starting && toDestroy.Contains(go))
				{
					continue;
				}
				foreach (Component component in go.components.ToArray())
				{
					if (component is MonoBehaviour behaviour && behaviour && behaviour.enabled && go.activeInHierarchy && behaviour.started != starting)
					{
						behaviour.started = true;
						behaviour.Call(method);
					}
				}
			}
		}

		// An answer that a device or service gives on the next frame.
		internal static void Later(Action action)
		{
			later.Add(action);
		}

		internal static void Wake(GameObject go)
		{
			if (!go.activeInHierarchy || !scene.Contains(go))
			{
				return;
			}
			foreach (Component component in go.components.ToArray())
			{
				component.Activate();
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				Wake(child.gameObject);
			}
		}

		internal static void DestroyNow(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray())
			{
				DestroyNow(child.gameObject);
			}
			go.destroyed = true;
			go.components.ForEach(component => component.destroyed = true);
			go.transform.parentTransform?.children.Remove(go.transform);
			scene.Remove(go);
		}

		// A scene load: every object goes but those kept and their children.
		internal static void Unload()
		{
			foreach (GameObject go in scene.ToArray())
			{
				if (go.transform.parent is null && !go.kept)
				{
					DestroyNow(go);
				}
			}
		}

		// Takes an object and its children out of the scene, as an asset is.
		internal static void Leave(GameObject go)
		{
			scene.Remove(go);
			go.transform.children.ForEach(child => Leave(child.gameObject));
		}

		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(original, copies);
			foreach (KeyValuePair<Object, Object> pair in copies)
			{
				if (pair.Key is Component component)
				{
					CopyFields(component, (Component)pair.Value, copies);
				}
			}
			copy.name = original.name + "(Clone)";
			Join(copy);
			Wake(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject original, Dictionary<Object, Object> copies)
		{
			Transform transform = (Transform)Activator.CreateInstance(original.transform.GetType());
			transform.localPosition = original.transform.localPosition;
			transform.localRotation = original.transform.localRotation;
			GameObject copy = new GameObject(original.name, transform) { tag = original.tag, active = original.active };
			copies[original] = copy;
			copies[original.transform] = transform;
			foreach (Component component in original.components)
			{
				if (!ReferenceEquals(component, original.transform))
				{
					Component componentCopy = (Component)Activator.CreateInstance(component.GetType());
					copy.Attach(componentCopy);
					copies[component] = componentCopy;
				}
			}
			foreach (Transform child in original.transform.children)
			{
				Transform childCopy = CopyTree(child.gameObject, copies).transform;
				childCopy.parentTransform = transform;
				transform.children.Add(childCopy);
			}
			return copy;
		}

		// Copies the script's own fields; a reference into the original points at the copy's part.
		static void CopyFields(Component original, Component copy, Dictionary<Object, Object> copies)
		{
			for (Type type = original.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component) && type != typeof(Transform); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(original);
					field.SetValue(copy, value is Object part && copies.TryGetValue(part, out Object partCopy) ? partCopy : value);
				}
			}
			if (original is Behaviour behaviour)
			{
				((Behaviour)copy).enabled = behaviour.enabled;
			}
		}

		static void Join(GameObject go)
		{
			scene.Add(go);
			go.transform.children.ForEach(child => Join(child.gameObject));
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name)
		{
			Engine.Unload();
			loadedLevelName = name;
		}

		// No browser here: the address is logged.
		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
		}
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return assets.TryGetValue(path, out Object asset) ? asset : null;
		}

		// Host side: keeps a built object as the asset of that name, out of the scene, as a prefab is.
		public static void Register(string path, GameObject asset)
		{
			Engine.Leave(asset);
			assets[path] = asset;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		// max is left out.
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Application.LoadLevel(sceneName);
		}
	}
}
