// Stand-in for the rest of Unity that the scripts call (UnityEngine and its UI, Events,
// SceneManagement and AI parts): input, logging, settings, physics queries, animation, sound,
// particles, the uGUI widgets and scene loading. Not Unity: plain versions of what is called.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
	public enum KeyCode { Return = 13, U = 117 }

	public static class Input
	{
		/// <summary>True only in the frame in which the host pressed the key (Engine.Press).</summary>
		public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720, sleepTimeout = -2;
		public static bool fullScreen;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public static class Application
	{
		/// <summary>The player settings' product name; the host sets it.</summary>
		public static string productName = "";
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	/// <summary>Kept in memory for the run of the program.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public sealed class HeaderAttribute : Attribute
	{
		public readonly string header;
		public HeaderAttribute(string header) { this.header = header; }
	}

	/// <summary>Each collider is a box of size about its object's position, axis-aligned.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 size = Vector3.one;
		internal bool Live { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }
	}

	public class BoxCollider : Collider { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider in front of the origin along the ray, within maxDistance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			foreach (GameObject o in Engine.objects)
			{
				foreach (Collider c in o.GetComponents<Collider>())
				{
					if (!c.Live) continue;
					Vector3 lo = c.transform.position - c.size / 2, hi = c.transform.position + c.size / 2;
					double near = double.NegativeInfinity, far = double.PositiveInfinity;
					float[] o3 = { origin.x, origin.y, origin.z }, d3 = { d.x, d.y, d.z }, lo3 = { lo.x, lo.y, lo.z }, hi3 = { hi.x, hi.y, hi.z };
					for (int i = 0; i < 3; i++)
					{
						if (Math.Abs(d3[i]) < 1e-9)
						{
							if (o3[i] < lo3[i] || o3[i] > hi3[i]) far = -1;
							continue;
						}
						double t1 = (lo3[i] - o3[i]) / d3[i], t2 = (hi3[i] - o3[i]) / d3[i];
						near = Math.Max(near, Math.Min(t1, t2));
						far = Math.Min(far, Math.Max(t1, t2));
					}
					if (near >= 0 && near <= far && near <= best)
					{
						best = (float)near;
						hitInfo.collider = c;
						hitInfo.point = origin + d * best;
					}
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Animator : Behaviour
	{
		public float speed = 1f;
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0; }
		public void SetInteger(string name, int value) { integers[name] = value; }
		public int GetInteger(string name) { int v; return integers.TryGetValue(name, out v) ? v : 0; }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public class ParticleSystem : Component
	{
		bool looping = true;
		public MainModule main { get { return new MainModule(this); } }

		/// <summary>As in Unity, a struct that writes through to its system.</summary>
		public struct MainModule
		{
			readonly ParticleSystem system;
			internal MainModule(ParticleSystem system) { this.system = system; }
			public bool loop { get { return system.looping; } set { system.looping = value; } }
		}
	}

	public class Sprite : Object { }

	/// <summary>Stands in for a Java class of the Android device's plug-ins: each call is kept and logged.</summary>
	public class AndroidJavaClass
	{
		public static readonly List<string> calls = new List<string>();
		readonly string className;
		public AndroidJavaClass(string className) { this.className = className; }

		public void CallStatic(string methodName, params object[] args)
		{
			string call = className + "." + methodName + "(" + string.Join(", ", args) + ")";
			calls.Add(call);
			Debug.Log("Android plug-in call: " + call);
		}
	}
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour { }
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	[Serializable]
	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray()) call();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		string value = "";
		public string text { get { return value; } set { this.value = value ?? ""; } }
	}

	public class CanvasRenderer
	{
		float alpha = 1f;
		public void SetAlpha(float alpha) { this.alpha = alpha; }
		public float GetAlpha() { return alpha; }
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool raycastTarget = true;
		float fill = 1f;
		Coroutine fade;
		public readonly CanvasRenderer canvasRenderer = new CanvasRenderer();

		/// <summary>Clamped to 0..1.</summary>
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }

		/// <summary>Moves the renderer's alpha to the target over the duration; an inactive image takes it at once.</summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			if (fade != null) fade.done = true;
			fade = null;
			if (!gameObject.activeInHierarchy || duration <= 0) canvasRenderer.SetAlpha(alpha);
			else fade = StartCoroutine(Fade(canvasRenderer.GetAlpha(), alpha, duration, ignoreTimeScale));
		}

		IEnumerator Fade(float from, float to, float duration, bool ignoreTimeScale)
		{
			for (float elapsed = 0; elapsed < duration; )
			{
				elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
				canvasRenderer.SetAlpha(Mathf.Lerp(from, to, elapsed / duration));
				yield return null;
			}
		}
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent();

		/// <summary>The host's tap (not a Unity name): only an active, enabled, interactable button answers.</summary>
		public bool Click()
		{
			if (!Live || !interactable) return false;
			onClick.Invoke();
			return true;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	/// <summary>
	/// Loading a scene, at the end of the frame as in Unity, destroys every object and makes that
	/// scene the active one; sceneLoaded then lets the host build its content.
	/// </summary>
	public static class SceneManager
	{
		/// <summary>The build's scene order (Unity's build settings), set by the host.</summary>
		public static string[] scenesInBuild = new string[0];
		static Scene active;
		static Scene? pending;
		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene() { return active; }
		public static void LoadScene(int sceneBuildIndex) { LoadScene(scenesInBuild[sceneBuildIndex]); }

		public static void LoadScene(string sceneName)
		{
			pending = new Scene { name = sceneName, buildIndex = Array.IndexOf(scenesInBuild, sceneName) };
		}

		internal static void EndOfFrame()
		{
			if (pending == null) return;
			foreach (GameObject o in Engine.objects.ToArray())
			{
				if (o.transform.parent == null) Engine.DestroyNow(o);
			}
			active = pending.Value;
			pending = null;
			if (sceneLoaded != null) sceneLoaded(active, LoadSceneMode.Single);
		}

		internal static void Reset()
		{
			active = new Scene();
			pending = null;
			sceneLoaded = null;
		}
	}
}
