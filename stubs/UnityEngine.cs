// Stand-in for the Unity engine (UnityEngine): not Unity, only the part of it that these scripts
// call, behaving as Unity does where they rely on it: objects and components, activation and
// the lifecycle messages, the frame loop, coroutines and destruction. The host (the example, the
// tests) drives it through Engine, the stand-in's own entry, declared at the end of this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public string name { get; set; }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		// Destruction happens at the end of the frame, or of the first frame t seconds on.
		public static void Destroy(Object obj, float t)
		{
			if ((object)obj != null) Engine.destroys.Add(new KeyValuePair<Object, double>(obj, Engine.now + t));
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject copy = ((GameObject)(Object)original).Clone(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return (T)(Object)copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		/// <summary>The first active object of that name, as Unity's GameObject.Find.</summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Propagate(!was);
		}

		// Awake on first activation, then OnEnable; OnDisable and the end of coroutines on
		// deactivation; children that are active themselves follow.
		internal void Propagate(bool on)
		{
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour m && !m.destroyed && activeInHierarchy == on) m.SetLive(on);
			}
			foreach (Transform t in transform.children.ToArray())
			{
				if (t.gameObject.activeSelf && t.parent == transform) t.gameObject.Propagate(on);
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			Engine.Deserialize(c);
			components.Add(c);
			if (c is MonoBehaviour m)
			{
				Engine.behaviours.Add(m);
				if (activeInHierarchy) m.SetLive(true);
			}
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T t) return t;
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (c is T t) found.Add(t);
			}
			return found.ToArray();
		}

		/// <summary>This object's components of that type and its children's, active objects only.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			if (activeInHierarchy)
			{
				found.AddRange(GetComponents<T>());
				foreach (Transform t in transform.children) found.AddRange(t.gameObject.GetComponentsInChildren<T>());
			}
			return found.ToArray();
		}

		/// <summary>Calls the method of that name on every script of this active object, whatever its access.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour m && !m.destroyed) m.Call(methodName, value);
			}
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, activeSelf = false };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component c in components)
			{
				if (c is Transform) continue;
				Component d = c.CloneFor(copy);
				copy.components.Add(d);
				if (d is MonoBehaviour m) Engine.behaviours.Add(m);
			}
			foreach (Transform t in transform.children) t.gameObject.Clone(copy.transform);
			copy.SetActive(activeSelf);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

		internal virtual Component CloneFor(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour m && gameObject.activeInHierarchy) m.Send(value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal bool done;
		internal int frame;
		internal double until;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

		internal bool Live { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }

		internal void SetLive(bool on)
		{
			if (on)
			{
				if (!awoken)
				{
					awoken = true;
					Send("Awake");
				}
				if (enabled && gameObject.activeInHierarchy) Send("OnEnable");
			}
			else
			{
				if (enabled) Send("OnDisable");
				Engine.StopAll(this);
			}
		}

		internal override Component CloneFor(GameObject owner)
		{
			MonoBehaviour m = (MonoBehaviour)base.CloneFor(owner);
			m.awoken = m.started = false;
			return m;
		}

		internal void Send(string method) { Call(method, null); }

		// Finds a method by name whatever its access, taking the argument when it has one, as
		// Unity's messages do; returns what it returned, or null where there is none.
		internal object Call(string method, object value)
		{
			MethodInfo[] found;
			(Type, string) key = (GetType(), method);
			if (!methods.TryGetValue(key, out found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (mi.Name == method && mi.GetParameters().Length <= 1) list.Add(mi);
					}
				}
				list.Sort((a, b) => b.GetParameters().Length - a.GetParameters().Length);
				methods[key] = found = list.ToArray();
			}
			if (found.Length == 0) return null;
			MethodInfo call = value == null ? found[found.Length - 1] : found[0];
			ParameterInfo[] p = call.GetParameters();
			object[] args = p.Length == 0 ? null : new[] { value is IConvertible && !p[0].ParameterType.IsInstanceOfType(value) ? Convert.ChangeType(value, p[0].ParameterType) : value };
			try
			{
				return call.Invoke(this, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Begin(routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			if (!gameObject.activeInHierarchy) return Begin(null, methodName);
			return Begin((IEnumerator)Call(methodName, value), methodName);
		}

		/// <summary>Stops this behaviour's coroutines that were started by that name.</summary>
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Engine.coroutines)
			{
				if (c.owner == this && c.name == methodName) c.done = true;
			}
		}

		// Runs the coroutine at once up to its first yield.
		Coroutine Begin(IEnumerator routine, string name)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.Log("Coroutine couldn't be started because the game object '" + gameObject.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = this, name = name, routine = routine };
			Engine.coroutines.Add(c);
			Engine.Advance(c);
			return c;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// The stand-in's own entry, not a Unity name: the host steps frames with Step or Run, and
	/// stands in for the player's hands and the physics with Press, Enter, Exit and Collide.
	/// Each frame runs, as Unity's does: Start for scripts not yet started, FixedUpdate, the
	/// OnTriggerStay of each overlap, Update, the coroutines that are due, LateUpdate, then the
	/// destroys that are due and a scene load that was asked for.
	/// </summary>
	public static class Engine
	{
		/// <summary>Seconds of unscaled time one frame takes (one physics step a frame).</summary>
		public static float frameLength = 0.02f;
		internal static double now;
		internal static int frameCount;
		internal static float delta;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		internal static readonly List<KeyValuePair<Collider, Collider>> overlaps = new List<KeyValuePair<Collider, Collider>>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		/// <summary>Empties the world and starts time again, as a fresh start of the program.</summary>
		public static void Reset()
		{
			foreach (GameObject o in objects)
			{
				o.destroyed = true;
				foreach (Component c in o.components) c.destroyed = true;
			}
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			destroys.Clear();
			overlaps.Clear();
			keys.Clear();
			now = 0;
			frameCount = 0;
			Time.timeScale = 1f;
			PlayerPrefs.DeleteAll();
			UnityEngine.SceneManagement.SceneManager.Reset();
		}

		/// <summary>Runs frames until that many seconds of unscaled time have passed.</summary>
		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / frameLength); n > 0; n--) Step();
		}

		public static void Step()
		{
			frameCount++;
			delta = frameLength * Time.timeScale;
			now += delta;
			behaviours.RemoveAll(b => b.destroyed);
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.Live && !b.started)
				{
					b.started = true;
					b.Send("Start");
				}
			}
			Each("FixedUpdate");
			foreach (KeyValuePair<Collider, Collider> o in overlaps.ToArray()) Message(o.Key, o.Value, "OnTriggerStay", o.Key, o.Value);
			Each("Update");
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!c.done && c.frame <= frameCount && now + 1e-6 >= c.until) Advance(c);
			}
			coroutines.RemoveAll(c => c.done);
			Each("LateUpdate");
			keys.Clear();
			foreach (KeyValuePair<Object, double> d in destroys.ToArray())
			{
				if (d.Value <= now + 1e-6)
				{
					destroys.Remove(d);
					DestroyNow(d.Key);
				}
			}
			UnityEngine.SceneManagement.SceneManager.EndOfFrame();
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.Live && b.started) b.Send(method);
			}
		}

		/// <summary>Holds the key down for the next frame.</summary>
		public static void Press(KeyCode key) { keys.Add(key); }

		/// <summary>Moves collider a into trigger b: both objects get OnTriggerEnter, then OnTriggerStay each frame.</summary>
		public static void Enter(Collider a, Collider b)
		{
			if (!a.Live || !b.Live) return;
			overlaps.Add(new KeyValuePair<Collider, Collider>(a, b));
			Message(a, b, "OnTriggerEnter", a, b);
		}

		public static void Exit(Collider a, Collider b)
		{
			overlaps.Remove(new KeyValuePair<Collider, Collider>(a, b));
			Message(a, b, "OnTriggerExit", a, b);
		}

		/// <summary>A hit between two solid colliders: both objects get OnCollisionEnter.</summary>
		public static void Collide(Collider a, Collider b)
		{
			Message(a, b, "OnCollisionEnter", new Collision { gameObject = a.gameObject }, new Collision { gameObject = b.gameObject });
		}

		static void Message(Collider a, Collider b, string method, object toB, object toA)
		{
			if (!a.Live || !b.Live) return;
			b.gameObject.SendMessage(method, toB);
			a.gameObject.SendMessage(method, toA);
		}

		internal static void Advance(Coroutine c)
		{
			if (c.routine == null || !c.routine.MoveNext())
			{
				c.done = true;
				return;
			}
			c.frame = frameCount + 1;
			c.until = c.routine.Current is WaitForSeconds w ? now + w.seconds : 0;
		}

		internal static void StopAll(MonoBehaviour owner)
		{
			foreach (Coroutine c in coroutines)
			{
				if (c.owner == owner) c.done = true;
			}
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject go)
			{
				bool was = go.activeInHierarchy;
				go.activeSelf = false;
				if (was) go.Propagate(false);
				foreach (Transform t in go.transform.children.ToArray()) DestroyNow(t.gameObject);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				foreach (Component c in go.components)
				{
					if (c is MonoBehaviour m && m.awoken) m.Send("OnDestroy");
					c.destroyed = true;
				}
				objects.Remove(go);
			}
			else if (o is MonoBehaviour m)
			{
				if (m.enabled && m.gameObject.activeInHierarchy) m.Send("OnDisable");
				StopAll(m);
				if (m.awoken) m.Send("OnDestroy");
				m.gameObject.components.Remove(m);
			}
			else if (o is Component c)
			{
				if (o is Transform) return;
				c.gameObject.components.Remove(c);
			}
			o.destroyed = true;
		}

		// As Unity's scene loading does, public and [SerializeField] fields of strings, arrays and
		// serializable classes start empty rather than null.
		internal static void Deserialize(Component c)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Type ft = f.FieldType;
					if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsNotSerialized || f.GetValue(c) != null) continue;
					if (ft == typeof(string)) f.SetValue(c, "");
					else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsClass && !typeof(Object).IsAssignableFrom(ft) && !typeof(Delegate).IsAssignableFrom(ft)
						&& (ft.IsSerializable || ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
						&& ft.GetConstructor(Type.EmptyTypes) != null) f.SetValue(c, Activator.CreateInstance(ft));
				}
			}
		}
	}
}
