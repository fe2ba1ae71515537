// Stand-in for the Unity engine (not Unity): the player loop that the host drives. Engine is the
// stand-in's own face to the host (scenes, frames, input, device settings); the classes after it
// are the engine's API that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameTime = 0.02f;
		public const float fixedTime = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>The scene's objects, active or not, in the order they were made.</summary>
		public static IReadOnlyList<GameObject> sceneObjects { get { return objects.ToArray(); } }
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static string sceneName = "";
		static string pendingScene;
		static bool building;
		internal static double time, fixedClock;
		internal static float deltaTime = frameTime;
		internal static int frameCount;

		/// <summary>Everything Debug.Log printed, and the exceptions the scripts threw.</summary>
		public static readonly List<string> log = new List<string>();

		// The player's input, set by the host; keys count as pressed for the next frame only.
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static bool mouseButton;
		public static Vector3 mousePosition;
		internal static Vector3 lastMousePosition;

		// The device: whether it has a sign-in account and a network.
		public static bool hasAccount = true;
		public static bool network = true;
		/// <summary>What Social.ReportProgress recorded for the signed-in user, by achievement id.</summary>
		public static readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

		/// <summary>A new world: no scene, time 0, default device, PlayerPrefs kept in the given file.</summary>
		public static void Reset(string prefsPath)
		{
			Unload();
			sceneName = "";
			pendingScene = null;
			time = fixedClock = 0;
			frameCount = 0;
			log.Clear();
			keysDown.Clear();
			mouseButton = false;
			mousePosition = lastMousePosition = Vector3.zero;
			hasAccount = network = true;
			achievements.Clear();
			Social.SignOut();
			GooglePlayGames.PlayGamesPlatform.Reset();
			PlayerPrefs.Open(prefsPath);
		}

		public static void RegisterScene(string name, Action build) { builders[name] = build; }

		/// <summary>Loads the scene at once, as the editor's Play button does.</summary>
		public static void Play(string name)
		{
			if (Known(name)) Load(name);
		}

		internal static void RequestLoad(string name)
		{
			if (Known(name)) pendingScene = name;
		}

		static bool Known(string name)
		{
			if (builders.ContainsKey(name)) return true;
			Debug.Log("Scene '" + name + "' couldn't be loaded: no scene of that name is registered");
			return false;
		}

		/// <summary>One frame: pending Starts, physics steps, the host's input, Update, the answers of
		/// Play Games, coroutines, then destruction and scene loads.</summary>
		public static void Frame(Action input = null)
		{
			frameCount++;
			time += frameTime;
			RunStarts();
			while (fixedClock + fixedTime <= time + 1e-6)
			{
				fixedClock += fixedTime;
				deltaTime = fixedTime;
				Send("FixedUpdate");
				Simulation.Step();
			}
			deltaTime = frameTime;
			if (input != null) Call(() => { input(); return true; });
			Send("Update");
			Call(() => { GooglePlayGames.PlayGamesPlatform.Instance.RealTime.Tick(); return true; });
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.IsGone) c.Stop();
				else if (frameCount >= c.resumeFrame && time + 1e-6 >= c.resumeAt) c.Step();
			}
			coroutines.RemoveAll(c => c.done);
			EndOfFrame();
			keysDown.Clear();
			lastMousePosition = mousePosition;
		}

		public static void Wait(float seconds)
		{
			for (int n = (int)Math.Round(seconds / frameTime); n > 0; n--) Frame();
		}

		static void EndOfFrame()
		{
			foreach (Object o in destroyQueue.ToArray())
			{
				if (o is GameObject g) Remove(g);
				else if (o is Component c)
				{
					c.gameObject.components.Remove(c);
					Stop(c);
				}
				o.destroyed = true;
			}
			destroyQueue.Clear();
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				Load(name);
			}
		}

		static void Remove(GameObject g)
		{
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			foreach (GameObject each in Tree(g))
			{
				each.destroyed = true;
				objects.Remove(each);
				foreach (Component c in each.components) Stop(c);
			}
		}

		static void Stop(Component c)
		{
			if (c is MonoBehaviour m) foreach (Coroutine r in m.running.ToArray()) r.Stop();
		}

		static void Unload()
		{
			foreach (GameObject g in objects) g.destroyed = true;
			objects.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
		}

		static void Load(string name)
		{
			Unload();
			sceneName = name;
			building = true;
			try { builders[name](); }
			finally { building = false; }
			foreach (GameObject g in objects.ToArray()) Activated(g);
			RunStarts();
		}

		/// <summary>The object and its descendants, parents first.</summary>
		internal static List<GameObject> Tree(GameObject root)
		{
			var all = new List<GameObject> { root };
			for (int i = 0; i < all.Count; i++)
			{
				foreach (Transform child in all[i].transform.children) all.Add(child.gameObject);
			}
			return all;
		}

		/// <summary>Awake for every behaviour that has just become active for the first time.</summary>
		internal static void Activated(GameObject root)
		{
			if (building) return;
			foreach (GameObject g in Tree(root))
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray())
				{
					if (c is MonoBehaviour m && !m.awakened && !m.IsGone)
					{
						m.awakened = true;
						Message(m, "Awake");
					}
				}
			}
		}

		/// <summary>Coroutines end when their object goes inactive.</summary>
		internal static void Deactivated(GameObject root)
		{
			foreach (GameObject g in Tree(root))
			{
				foreach (Component c in g.components) Stop(c);
			}
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (GameObject g in objects.ToArray())
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray())
				{
					if (c is MonoBehaviour m && m.enabled && m.awakened && !m.IsGone && g.activeInHierarchy) yield return m;
				}
			}
		}

		static void RunStarts()
		{
			foreach (MonoBehaviour m in Live())
			{
				if (m.started) continue;
				m.started = true;
				if (Message(m, "Start") is IEnumerator routine) m.Run(routine, "Start");
			}
		}

		internal static void Send(string message, params object[] args)
		{
			foreach (MonoBehaviour m in Live())
			{
				if (m.started) Message(m, message, args);
			}
		}

		/// <summary>A physics message to the awake behaviours of one object.</summary>
		internal static void Touch(GameObject g, string message, params object[] args)
		{
			foreach (Component c in g.components.ToArray())
			{
				if (c is MonoBehaviour m && m.awakened && !m.IsGone && g.activeInHierarchy) Message(m, message, args);
			}
		}

		internal static object Message(MonoBehaviour m, string message, params object[] args)
		{
			MethodInfo method = FindMethod(m.GetType(), message);
			return method == null ? null : Call(m, method, args);
		}

		/// <summary>A method of that name on the type or its bases, whatever its access.</summary>
		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name) { found = m; break; }
				}
			}
			return methods[key] = found;
		}

		/// <summary>An exception in a script is logged and the game goes on, as in the engine.</summary>
		internal static object Call(MonoBehaviour target, MethodInfo method, params object[] args)
		{
			try { return method.Invoke(target, method.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Report(e.InnerException); return null; }
		}

		internal static bool Call(Func<bool> step)
		{
			try { return step(); }
			catch (Exception e) { Report(e is TargetInvocationException t ? t.InnerException : e); return false; }
		}

		static void Report(Exception e)
		{
			string line = e.GetType().Name + ": " + e.Message;
			log.Add(line);
			Console.Error.WriteLine(line + Environment.NewLine + e.StackTrace);
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return Engine.deltaTime; } }
		public static float time { get { return (float)Engine.time; } }
	}

	public enum KeyCode { None, Space, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
		public static bool GetMouseButton(int button) { return button == 0 && Engine.mouseButton; }
		public static Vector3 mousePosition { get { return Engine.mousePosition; } }

		/// <summary>"Mouse X": the mouse's horizontal movement this frame, a tenth of its pixels.</summary>
		public static float GetAxis(string axisName)
		{
			return axisName == "Mouse X" ? (Engine.mousePosition.x - Engine.lastMousePosition.x) * 0.1f : 0;
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
		public static string loadedLevelName { get { return SceneManager.GetActiveScene().name; } }

		public static NetworkReachability internetReachability
		{
			get { return Engine.network ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}
	}

	public static class QualitySettings
	{
		static int level;
		public static void SetQualityLevel(int index) { level = index; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			string line = message == null ? "Null" : message.ToString();
			Engine.log.Add(line);
			Console.WriteLine(line);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public readonly string header;
		public HeaderAttribute(string header) { this.header = header; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		/// <summary>Takes effect after the current frame.</summary>
		public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName); }
		public static Scene GetActiveScene() { return new Scene { name = Engine.sceneName }; }
	}
}
