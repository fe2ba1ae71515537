// Stand-in for the Unity engine (not Unity): objects in a hierarchy with components, copies and
// destruction, as the game's scripts call them. Engine.cs runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool IsGone { get { return destroyed; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.IsGone; }

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original) { return Instantiate(original, null); }

		/// <summary>The copy is placed before its Awake runs.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Instantiate(original, t => { t.position = position; t.rotation = rotation; });
		}

		static Object Instantiate(Object original, Action<Transform> place)
		{
			// A null original fails here with a NullReferenceException, and a material or other
			// asset fails with an InvalidCastException; Unity throws an ArgumentException for null
			// and can copy assets too.
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (Object made in map.Values)
			{
				if (made is Component c) Remap(c, map);
			}
			if (place != null) place(copy.transform);
			Engine.Activated(copy);
			return map[original];
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) { Engine.destroyQueue.Add(obj); }

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.active = source.active;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.SetParent(parent, false);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				// Every field is copied as it stands, private and unserialized ones included;
				// Unity copies only serialized fields and leaves the rest at the values a new
				// instance starts with.
				var made = (Component)c.MemberwiseClone();
				made.gameObject = copy;
				if (made is MonoBehaviour m) m.ResetState();
				copy.components.Add(made);
				map[c] = made;
			}
			foreach (Transform child in source.transform.children.ToArray())
			{
				Copy(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		// References into the original now point into the copy; arrays and lists are the copy's own.
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Only arrays and lists of engine objects get a fresh copy for the clone; any
					// other array or list stays shared with the original, whereas Unity gives the
					// copy its own serialized lists.
					object value = f.GetValue(c);
					if (value is Object o)
					{
						if (map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
					}
					else if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
					{
						var copy = (Array)array.Clone();
						for (int i = 0; i < copy.Length; i++)
						{
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) copy.SetValue(m, i);
						}
						f.SetValue(c, copy);
					}
					else if (value is IList list && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
					{
						var copy = (IList)Activator.CreateInstance(value.GetType());
						foreach (object e in list) copy.Add(e is Object u && map.TryGetValue(u, out Object m) ? m : e);
						f.SetValue(c, copy);
					}
				}
			}
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		/// <summary>
		/// Any string is accepted as a tag here, and FindGameObjectsWithTag on an unknown tag gives
		/// an empty array; Unity throws for a tag that is not defined in its tag list.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		/// <summary>A RectTransform among the types makes it a UI object.</summary>
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			// Only RectTransform is looked for among the given types, so any other listed
			// component is not added, unlike Unity, which adds each type given.
			transform = Array.IndexOf(types, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !IsGone && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) Engine.Activated(this);
			if (was && !activeInHierarchy) Engine.Deactivated(this);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T found && !c.IsGone) return found;
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			var found = new List<T>();
			foreach (Component c in components)
			{
				if (c is T each && !c.IsGone) found.Add(each);
			}
			return found.ToArray();
		}

		/// <summary>This object first, then its children, among active objects.</summary>
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default(T);
			T found = GetComponent<T>();
			if (found != null) return found;
			foreach (Transform child in transform.children)
			{
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy) Engine.Activated(this);
			return c;
		}

		/// <summary>Active objects only.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject g in Engine.objects)
			{
				if (g.name == name && g.activeInHierarchy) return g;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		internal override bool IsGone { get { return destroyed || gameObject == null || gameObject.destroyed; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field, so switching it off or on calls no OnDisable or OnEnable, unlike
		/// Unity's property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awakened, started;
		internal List<Coroutine> running = new List<Coroutine>();

		internal void ResetState()
		{
			awakened = started = false;
			running = new List<Coroutine>();
		}

		/// <summary>A method that returns no IEnumerator just runs once.</summary>
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo method = Engine.FindMethod(GetType(), methodName);
			object result = Engine.Call(this, method);
			return result is IEnumerator routine ? Run(routine, methodName) : null;
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Run(routine, null); }

		internal Coroutine Run(IEnumerator routine, string methodName)
		{
			var coroutine = new Coroutine { owner = this, routine = routine, methodName = methodName };
			running.Add(coroutine);
			Engine.coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in running.ToArray())
			{
				if (c.methodName == methodName) c.Stop();
			}
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in running.ToArray()) c.Stop();
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal double resumeAt;
		internal int resumeFrame;
		internal bool done;

		internal void Step()
		{
			if (done) return;
			if (!Engine.Call(routine.MoveNext))
			{
				Stop();
				return;
			}
			resumeFrame = Engine.frameCount + 1;
			resumeAt = routine.Current is WaitForSeconds wait ? Engine.time + wait.seconds : 0;
		}

		internal void Stop()
		{
			done = true;
			owner.running.Remove(this);
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
