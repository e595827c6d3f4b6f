// Stand-in for UnityEngine, the Unity engine's scripting API, which is not rebuilt here: only the members
// that the game's scripts call and the few that the start (player/) needs to drive them, written from
// their callers. No rendering, no sound, no physics engine: a collider is the unit box of its object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// a copy of the object, its children and components; references into the original point to the copy
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject bron = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> kopieen = new Dictionary<Object, Object>();
			GameObject kopie = Kopieer(bron, null, kopieen);
			kopie.name = bron.name + "(Clone)";
			foreach (Object o in kopieen.Values)
			{
				if (o is GameObject) continue;
				for (Type t = o.GetType(); t != typeof(Component); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object waarde = f.GetValue(o) as Object;
						if (waarde != null && kopieen.ContainsKey(waarde)) f.SetValue(o, kopieen[waarde]);
					}
				}
			}
			kopie.transform.position = position;
			kopie.transform.rotation = rotation;
			return kopieen[original];
		}

		static GameObject Kopieer(GameObject bron, Transform ouder, Dictionary<Object, Object> kopieen)
		{
			GameObject kopie = new GameObject(bron.name);
			kopie.layer = bron.layer;
			kopie.SetActive(bron.activeSelf);
			kopieen[bron] = kopie;
			kopieen[bron.transform] = kopie.transform;
			kopie.transform.localScale = bron.transform.localScale;
			kopie.transform.parent = ouder;
			kopie.transform.localPosition = bron.transform.localPosition;
			foreach (Component c in bron.components)
			{
				if (c is Transform) continue;
				Component k = (Component)c.MemberwiseClone();
				k.gameObject = kopie;
				if (k is MonoBehaviour) ((MonoBehaviour)k).coroutines = new Dictionary<IEnumerator, float>();
				kopie.components.Add(k);
				kopieen[c] = k;
			}
			foreach (Transform kind in bron.transform.children.ToArray()) Kopieer(kind.gameObject, kopie.transform, kopieen);
			return kopie;
		}

		/// <summary>
		/// The object and its children leave the scene list at once and a component is ignored,
		/// unlike Unity, which destroys components too and only after the current update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject g = obj as GameObject;
			if (g == null) return;
			GameObject.alle.Remove(g);
			foreach (Transform kind in g.transform.children.ToArray()) Destroy(kind.gameObject);
		}
	}

	public class GameObject : Object
	{
		// every object of the loaded scene
		public static List<GameObject> alle = new List<GameObject>();

		public List<Component> components = new List<Component>();
		public int layer;
		private bool actief = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			alle.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public bool activeSelf { get { return actief; } }
		public bool activeInHierarchy { get { return actief && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { actief = value; } }

		public void SetActive(bool value)
		{
			actief = value;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (c.GetType().Name == type) return c;
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject g in alle) if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}

		// calls the method on every script of this object that has it; an exception is logged, as the engine does
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (!(c is MonoBehaviour) || m == null) continue;
				try
				{
					object resultaat = m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value });
					if (resultaat is IEnumerator) ((MonoBehaviour)c).StartCoroutine((IEnumerator)resultaat);
				}
				catch (TargetInvocationException e)
				{
					Debug.Log(e.InnerException);
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		// each running coroutine, with the time it waits for
		public Dictionary<IEnumerator, float> coroutines = new Dictionary<IEnumerator, float>();

		public void StartCoroutine(IEnumerator routine)
		{
			Stap(routine);
		}

		// one frame of every coroutine of this script
		public void RunCoroutines()
		{
			foreach (IEnumerator routine in new List<IEnumerator>(coroutines.Keys))
			{
				if (Time.time >= coroutines[routine]) Stap(routine);
			}
		}

		void Stap(IEnumerator routine)
		{
			coroutines.Remove(routine);
			try
			{
				if (!routine.MoveNext()) return;
			}
			catch (Exception e)
			{
				Debug.Log(e);
				return;
			}
			WaitForSeconds wacht = routine.Current as WaitForSeconds;
			coroutines[routine] = wacht == null ? 0 : Time.time + wacht.seconds;
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		public List<Transform> children = new List<Transform>();
		private Transform ouder;

		public Vector3 lossyScale { get { return ouder == null ? localScale : Vector3.Scale(ouder.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return ouder == null ? localPosition : ouder.position + Vector3.Scale(ouder.lossyScale, localPosition); }
			set
			{
				Vector3 s = ouder == null ? new Vector3(1, 1, 1) : ouder.lossyScale;
				Vector3 v = ouder == null ? value : value - ouder.position;
				localPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
			}
		}

		// the world position stays, as in Unity
		public Transform parent
		{
			get { return ouder; }
			set
			{
				Vector3 p = position;
				if (ouder != null) ouder.children.Remove(this);
				ouder = value;
				if (ouder != null) ouder.children.Add(this);
				position = p;
			}
		}

		/// <summary>
		/// Only direct children by exact name, unlike Unity, which also accepts a path such as
		/// "a/b".
		/// </summary>
		public Transform Find(string name)
		{
			foreach (Transform kind in children) if (kind.gameObject.name == name) return kind;
			return null;
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Renderer : Component
	{
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Set by the start, unlike Unity, which returns the camera tagged MainCamera.
		/// </summary>
		public static Camera main;
		public float orthographicSize = 5;

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float hoogte = orthographicSize * 2;
			float breedte = hoogte * Screen.width / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * breedte, c.y + (p.y / Screen.height - 0.5f) * hoogte, c.z + p.z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), new Vector3(0, 0, 1));
		}
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
		}
	}

	public class ParticleEmitter : Component
	{
		public void Emit(int count)
		{
		}
	}

	public class AudioClip : Object
	{
	}

	public class Material : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 size;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}
	}

	public static class Physics
	{
		// the nearest active object with an enabled collider whose unit box, at its world scale, holds the ray's x,y
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			float dichtst = distance;
			foreach (GameObject g in GameObject.alle)
			{
				Collider c = g.collider;
				if (c == null || !c.enabled || !g.activeInHierarchy) continue;
				Vector3 p = g.transform.position;
				Vector3 s = g.transform.lossyScale;
				float afstand = p.z - s.z / 2 - ray.origin.z;
				if (Mathf.Abs(ray.origin.x - p.x) <= Mathf.Abs(s.x) / 2 && Mathf.Abs(ray.origin.y - p.y) <= Mathf.Abs(s.y) / 2 && afstand >= 0 && afstand <= dichtst)
				{
					dichtst = afstand;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}

		/// <summary>
		/// The radius is ignored, unlike Unity, where it widens the cast.
		/// </summary>
		public static bool SphereCast(Ray ray, float radius, out RaycastHit hit, float distance)
		{
			return Raycast(ray, out hit, distance);
		}
	}

	public static class LayerMask
	{
		static string[] namen = { "Default", "", "", "", "", "", "", "", "blokjes", "knoppen", "menuknoppen", "tegeltjes", "locked" };

		public static int NameToLayer(string layerName)
		{
			return Array.IndexOf(namen, layerName);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed, unlike Unity, which reports the real screen size.
		/// </summary>
		public static int width = 640;
		public static int height = 960;
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeSinceLevelLoad;
	}

	public enum KeyCode
	{
		Escape
	}

	// set by the start each frame
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool knopOmlaag, knopIngedrukt, knopOmhoog, escape;

		public static bool GetMouseButtonDown(int button) { return button == 0 && knopOmlaag; }
		public static bool GetMouseButton(int button) { return button == 0 && knopIngedrukt; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && knopOmhoog; }
		public static bool GetKey(KeyCode key) { return key == KeyCode.Escape && escape; }
	}

	public static class Application
	{
		public static string loadedLevelName;
		// the scene that the start loads after this frame
		public static string teLaden;

		public static void LoadLevel(string name)
		{
			teLaden = name;
		}

		/// <summary>
		/// Prints the link instead of opening it.
		/// </summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("open " + url);
		}
	}

	// kept in memory for one run
	public static class PlayerPrefs
	{
		static Dictionary<string, object> waarden = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return waarden.ContainsKey(key) ? (int)waarden[key] : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { return waarden.ContainsKey(key) ? (float)waarden[key] : defaultValue; }
		public static string GetString(string key) { return waarden.ContainsKey(key) ? (string)waarden[key] : ""; }
		public static void SetInt(string key, int value) { waarden[key] = value; }
		public static void SetString(string key, string value) { waarden[key] = value; }
		public static bool HasKey(string key) { return waarden.ContainsKey(key); }
		public static void DeleteAll() { waarden.Clear(); }
	}

	public static class Resources
	{
		// Resources/<path>.txt beside the binaries
		public static Object Load(string path, Type systemTypeInstance)
		{
			string bestand = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (!File.Exists(bestand)) return null;
			TextAsset t = new TextAsset();
			t.name = path;
			t.text = File.ReadAllText(bestand);
			return t;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Mathf
	{
		public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
		public static int RoundToInt(float f) { return (int)Round(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public struct Quaternion
	{
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Vector2
	{
		public float x, y;
		public static Vector2 zero { get { return new Vector2(0, 0); } }

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public Vector3(float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		// equal within 1e-5, as Unity does
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector3 && this == (Vector3)other; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
		public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")"; }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 verschil = target - current;
			float afstand = verschil.magnitude;
			if (afstand <= maxDistanceDelta || afstand == 0) return target;
			return current + verschil / afstand * maxDistanceDelta;
		}
	}
}
