// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only the members
// the game's scripts call, with no rendering, physics or UI drawing. Engine, at the end, is the host's own
// entry (scenes, frames, contacts, keys), not part of Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object o)
		{
			return (object)o != null && !o.destroyed;
		}

		/// <summary>
		/// Destroying a component only marks it destroyed: it stays in its object's list and
		/// GetComponent still returns it, whereas Unity removes it.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			Engine.doomed.Add(new KeyValuePair<Object, double>(obj, Engine.now + t));
		}

		public static void DestroyObject(Object obj)
		{
			Destroy(obj);
		}

		/// <summary>
		/// Passing a component throws an InvalidCastException here; Unity accepts a component and
		/// keeps its object.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			((GameObject)obj).transform.root.gameObject.kept = true;
		}

		/// <summary>
		/// Only the transform's position, rotation and scale and the MonoBehaviours are copied, the
		/// latter field by field, so references into the original hierarchy still point at the
		/// original and arrays are shared. Unity points such references at the copy, and also lets
		/// a component be cloned, which throws here.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject copy = ((GameObject)(Object)original).Clone();
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake(copy);
			return (T)(Object)copy;
		}

		internal virtual void Kill()
		{
			destroyed = true;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public bool activeSelf = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Engine.Wake(this);
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
			{
				if (found == null && child.gameObject.activeSelf)
				{
					found = child.gameObject.GetComponentInChildren<T>();
				}
			}
			return found;
		}

		/// <summary>
		/// Activation only runs Awake on behaviours not yet awoken; there is no OnEnable or
		/// OnDisable, unlike Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			Engine.Wake(this);
		}

		/// <summary>
		/// Only an exact name matches; Unity also reads a name containing '/' as a path.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		/// <summary>
		/// A tag that is not defined just finds nothing here, whereas Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		internal GameObject Clone()
		{
			GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			foreach (MonoBehaviour c in components.OfType<MonoBehaviour>())
			{
				c.Copy(copy);
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Clone().transform.SetParent(copy.transform);
			}
			return copy;
		}

		internal override void Kill()
		{
			destroyed = true;
			Engine.objects.Remove(this);
			transform.parent?.children.Remove(transform);
			foreach (Component c in components)
			{
				c.destroyed = true;
			}
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.Kill();
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>()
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
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Step(this, routine);
		}

		public void StopAllCoroutines()
		{
			Engine.jobs.RemoveAll(j => j.owner == this && j.routine != null);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.jobs.Add(new Engine.Job { owner = this, method = methodName, at = Engine.now + time, frame = Engine.frame });
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}

		internal void Call(string method, params object[] args)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				m?.Invoke(this, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}

		internal void Copy(GameObject to)
		{
			MonoBehaviour c = (MonoBehaviour)MemberwiseClone();
			c.gameObject = to;
			c.awoken = c.started = false;
			to.components.Add(c);
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		/// <summary>
		/// position and localScale are stored apart from the parent, so moving a parent leaves its
		/// children where they are, unlike Unity's world position, which follows the parent.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Transform parent { get; private set; }

		public Transform root { get { return parent == null ? this : parent.root; } }

		public Vector3 eulerAngles { get { return rotation.euler; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }

		public void SetParent(Transform p)
		{
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
		}

		public Transform FindChild(string n)
		{
			return children.FirstOrDefault(c => c.name == n);
		}

		public void DetachChildren()
		{
			foreach (Transform child in children.ToArray())
			{
				child.SetParent(null);
			}
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			double flat = Math.Sqrt(d.x * d.x + d.z * d.z);
			eulerAngles = new Vector3((float)(-Math.Atan2(d.y, flat) * Mathf.Rad2Deg), (float)(Math.Atan2(d.x, d.z) * Mathf.Rad2Deg), 0f);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString()
		{
			return "(" + x.ToString("f2") + ", " + y.ToString("f2") + ", " + z.ToString("f2") + ")";
		}
	}

	/// <summary>
	/// Held as its Euler angles in degrees; applied as the engine does, z first, then x, then y.
	/// </summary>
	public struct Quaternion
	{
		internal Vector3 euler;

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { euler = new Vector3(Mathf.Repeat(x, 360f), Mathf.Repeat(y, 360f), Mathf.Repeat(z, 360f)) };
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			double z = q.euler.z * Mathf.Deg2Rad, x = q.euler.x * Mathf.Deg2Rad, y = q.euler.y * Mathf.Deg2Rad;
			v = new Vector3((float)(v.x * Math.Cos(z) - v.y * Math.Sin(z)), (float)(v.x * Math.Sin(z) + v.y * Math.Cos(z)), v.z);
			v = new Vector3(v.x, (float)(v.y * Math.Cos(x) - v.z * Math.Sin(x)), (float)(v.y * Math.Sin(x) + v.z * Math.Cos(x)));
			return new Vector3((float)(v.x * Math.Cos(y) + v.z * Math.Sin(y)), v.y, (float)(v.z * Math.Cos(y) - v.x * Math.Sin(y)));
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)Math.PI / 180f, Rad2Deg = 180f / (float)Math.PI;

		public static float Clamp(float value, float min, float max)
		{
			return Math.Min(Math.Max(value, min), max);
		}

		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Clamp(t, 0f, 1f);
		}

		public static float LerpAngle(float a, float b, float t)
		{
			float delta = Repeat(b - a, 360f);
			return Lerp(a, a + (delta > 180f ? delta - 360f : delta), t);
		}

		internal static float Repeat(float t, float length)
		{
			return t - (float)Math.Floor(t / length) * length;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime { get; internal set; }

		public static float time { get { return (float)Engine.now; } }
	}

	/// <summary>
	/// Holds only ints, and only in memory for this process; Unity also stores floats and strings
	/// and saves them to disk.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return ints.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.keys.Contains(key);
		}
	}

	/// <summary>
	/// Carries only the other object; Unity's Collision also gives contacts and relative velocity.
	/// </summary>
	public class Collision
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AsyncOperation
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	/// <summary>
	/// The host's part: the scenes by build index, the frames, the contacts and the key presses.
	/// </summary>
	public static class Engine
	{
		internal class Job
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public string method;
			public double at;
			public int frame;
		}

		static Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Job> jobs = new List<Job>();
		internal static List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static Scene scene;
		internal static int frame, pending = -1;
		internal static double now;
		static bool loading;

		public static void AddScene(int buildIndex, string name, Action build)
		{
			scenes[buildIndex] = new KeyValuePair<string, Action>(name, build);
		}

		/// <summary>Keeps an object out of every scene, as a prefab asset is.</summary>
		public static void Prefab(GameObject asset)
		{
			objects.Remove(asset);
			foreach (Transform child in asset.transform.children)
			{
				Prefab(child.gameObject);
			}
		}

		/// <summary>The active objects of the loaded scene and those kept across loads.</summary>
		public static GameObject[] Objects()
		{
			return objects.Where(o => o.activeInHierarchy).ToArray();
		}

		public static void Reset()
		{
			objects.Clear();
			jobs.Clear();
			doomed.Clear();
			keys.Clear();
			pending = -1;
			now = 0;
			Time.timeScale = 1f;
		}

		internal static int Index(string name)
		{
			return scenes.Where(s => s.Value.Key == name).Select(s => s.Key).DefaultIfEmpty(-1).First();
		}

		internal static void Request(int buildIndex)
		{
			if (scenes.ContainsKey(buildIndex))
			{
				pending = buildIndex;
			}
			else
			{
				Debug.Log("Scene with build index " + buildIndex + " couldn't be loaded because it has not been added to the build settings");
			}
		}

		/// <summary>Opens the scene now: every object not kept across loads is destroyed and the scene is built.</summary>
		public static void Load(int buildIndex)
		{
			KeyValuePair<string, Action> built = scenes[buildIndex];
			foreach (GameObject o in objects.ToArray())
			{
				if (!o.transform.root.gameObject.kept)
				{
					o.Kill();
				}
			}
			scene = new Scene { buildIndex = buildIndex, name = built.Key };
			loading = true;
			built.Value();
			loading = false;
			foreach (GameObject o in objects.ToArray())
			{
				Wake(o);
			}
		}

		internal static void Wake(GameObject o)
		{
			if (loading || !objects.Contains(o) || !o.activeInHierarchy)
			{
				return;
			}
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToArray())
			{
				if (!b.awoken)
				{
					b.awoken = true;
					b.Call("Awake");
				}
			}
			foreach (Transform child in o.transform.children.ToArray())
			{
				Wake(child.gameObject);
			}
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return objects.ToArray().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray()).Where(b => b.enabled && !b.destroyed);
		}

		/// <summary>Runs one frame that took the given real time.</summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			frame++;
			foreach (MonoBehaviour b in Live().Where(b => !b.started))
			{
				b.started = true;
				b.Call("Start");
			}
			foreach (MonoBehaviour b in Live().Where(b => b.started))
			{
				b.Call("Update");
			}
			foreach (Job job in jobs.ToArray())
			{
				if (job.owner.destroyed || job.routine != null && !job.owner.gameObject.activeInHierarchy)
				{
					jobs.Remove(job);
				}
				else if (job.frame != frame && now >= job.at)
				{
					jobs.Remove(job);
					if (job.routine == null)
					{
						job.owner.Call(job.method);
					}
					else
					{
						Step(job.owner, job.routine);
					}
				}
			}
			foreach (MonoBehaviour b in Live().Where(b => b.started))
			{
				b.Call("LateUpdate");
			}
			foreach (KeyValuePair<Object, double> d in doomed.ToArray())
			{
				if (now >= d.Value)
				{
					doomed.Remove(d);
					d.Key.Kill();
				}
			}
			keys.Clear();
			if (pending >= 0)
			{
				int next = pending;
				pending = -1;
				Load(next);
			}
		}

		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				jobs.Add(new Job { owner = owner, routine = routine, at = now + (wait == null ? 0f : wait.seconds), frame = frame });
			}
		}

		/// <summary>Two objects touched: each one's enabled behaviours get OnCollisionEnter naming the other. Nothing touches while time is stopped.</summary>
		public static void Contact(GameObject a, GameObject b)
		{
			if (Time.timeScale == 0f)
			{
				return;
			}
			// Disabled behaviours get no call here, whereas Unity sends collision events to
			// disabled MonoBehaviours too.
			foreach (GameObject[] pair in new[] { new[] { a, b }, new[] { b, a } })
			{
				foreach (MonoBehaviour m in pair[0].GetComponents<MonoBehaviour>().Where(m => m.enabled))
				{
					m.Call("OnCollisionEnter", new Collision { gameObject = pair[1] });
				}
			}
		}

		/// <summary>The key reads as pressed during the next frame.</summary>
		public static void Press(KeyCode key)
		{
			keys.Add(key);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
		public string name;
	}

	public static class SceneManager
	{
		/// <summary>Takes effect at the end of the current frame.</summary>
		public static void LoadScene(int sceneBuildIndex)
		{
			Engine.Request(sceneBuildIndex);
		}

		public static void LoadScene(string sceneName)
		{
			Engine.Request(Engine.Index(sceneName));
		}

		public static Scene GetActiveScene()
		{
			return Engine.scene;
		}

		/// <summary>
		/// The index is ignored; Unity throws when the index is outside the loaded scenes.
		/// </summary>
		public static Scene GetSceneAt(int index)
		{
			return Engine.scene;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	/// <summary>Its transform's localScale is the size it is drawn at.</summary>
	public class Image : MonoBehaviour
	{
	}

	/// <summary>
	/// Has no onClick event, so a press can only be a direct method call.
	/// </summary>
	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}
}
