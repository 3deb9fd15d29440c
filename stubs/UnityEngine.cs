// Stand-in for the Unity engine, which cannot be had here: only the members that the scripts of src/
// call, plus the few calls (Engine, prefabs, AddComponent, SendMessage) that a host needs to set a
// scene up and run it. It calls the scripts' messages as the engine would; physics, rendering and
// scenes are not rebuilt.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	/// <summary>
	/// The host's side of the engine: frame steps, a held touch, triggers and a clean start.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		static readonly List<(double due, MonoBehaviour target, string method)> invokes = new List<(double, MonoBehaviour, string)> ();
		static double time;
		internal static (float x, float y)? touch;

		/// <summary>Objects in play, in the order they entered it.</summary>
		public static IEnumerable<GameObject> live => scene.Where (o => !o.destroyed);

		/// <summary>Empties the scene, the prefs, the scenes asked for and the ad service.</summary>
		public static void Reset ()
		{
			scene.Clear ();
			invokes.Clear ();
			time = 0;
			touch = null;
			PlayerPrefs.DeleteAll ();
			Time.timeScale = 1.0f;
			Random.source = new System.Random ();
			Application.quit = false;
			Application.reachability = null;
			SceneManagement.SceneManager.log.Clear ();
			StartApp.StartAppWrapper.Reset ();
		}

		/// <summary>Holds a touch at a point of the 720x1280 screen (y down) until Release.</summary>
		public static void Hold (float x, float y) { touch = (x, y); }

		public static void Release () { touch = null; }

		/// <summary>Runs frames of the given step until that much real time has passed.</summary>
		public static void Run (float seconds, float step = 0.02f)
		{
			for (int i = (int) Math.Round (seconds / step); i > 0; i--)
			{
				Step (step);
			}
		}

		/// <summary>
		/// One frame: new components get Awake then Start, then FixedUpdate, Update, due Invokes and
		/// OnGUI run; destroyed objects leave at its end. Nothing runs once the application quit.
		/// </summary>
		public static void Step (float step)
		{
			if (Application.quit)
			{
				return;
			}
			Time.deltaTime = step * Time.timeScale;
			time += Time.deltaTime;

			List<MonoBehaviour> fresh = Behaviours ().Where (b => !b.awoken).ToList ();
			fresh.ForEach (b => b.awoken = true);
			fresh.ForEach (b => b.Send ("Awake"));
			fresh.ForEach (b => b.Send ("Start"));
			foreach (string message in new[] { "FixedUpdate", "Update" })
			{
				Behaviours ().Where (b => b.awoken).ToList ().ForEach (b => b.Send (message));
			}
			while (invokes.Count > 0)
			{
				var next = invokes.OrderBy (i => i.due).First ();
				if (next.due > time)
				{
					break;
				}
				invokes.Remove (next);
				next.target.Send (next.method);
			}
			Behaviours ().Where (b => b.awoken).ToList ().ForEach (b => b.Send ("OnGUI"));
			scene.RemoveAll (o => o.destroyed);
		}

		/// <summary>Two objects meet, as the physics would report it: OnTriggerEnter2D of each.</summary>
		public static void Trigger (GameObject a, GameObject b)
		{
			List<MonoBehaviour> ofA = a.Behaviours (), ofB = b.Behaviours ();
			ofA.ForEach (m => m.Send ("OnTriggerEnter2D", new Collider2D { gameObject = b }));
			ofB.ForEach (m => m.Send ("OnTriggerEnter2D", new Collider2D { gameObject = a }));
		}

		internal static void Schedule (MonoBehaviour target, string method, float delay)
		{
			invokes.Add ((time + delay, target, method));
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return scene.Where (o => o.activeSelf && !o.destroyed).SelectMany (o => o.Behaviours ()).ToList ();
		}
	}

	public class GameObject
	{
		public string name;
		public string tag;
		public readonly Transform transform = new Transform ();
		internal readonly List<Component> components = new List<Component> ();
		internal bool destroyed;

		public bool activeSelf { get; private set; } = true;

		/// <summary>A new object enters play, unless it is a prefab, which only Instantiate copies.</summary>
		public GameObject (string name, string tag = "Untagged", bool prefab = false)
		{
			this.name = name;
			this.tag = tag;
			if (!prefab)
			{
				Engine.scene.Add (this);
			}
		}

		public void SetActive (bool value) { activeSelf = value; }

		public bool CompareTag (string other) { return tag == other; }

		public T AddComponent<T> () where T : Component, new ()
		{
			T added = new T { gameObject = this };
			components.Add (added);
			return added;
		}

		/// <summary>Calls the method of that name on each script of this object.</summary>
		public void SendMessage (string methodName) { Behaviours ().ForEach (b => b.Send (methodName)); }

		internal List<MonoBehaviour> Behaviours () { return components.OfType<MonoBehaviour> ().ToList (); }
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public static GameObject Instantiate (GameObject original)
		{
			return Instantiate (original, original.transform.position, original.transform.rotation);
		}

		/// <summary>A live copy of original with copies of its components, which then get Awake and Start.</summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject (original.name, original.tag);
			copy.SetActive (original.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component part in original.components)
			{
				Component made = (Component) part.MemberwiseClone ();
				made.gameObject = copy;
				if (made is MonoBehaviour behaviour)
				{
					behaviour.awoken = false;
				}
				copy.components.Add (made);
			}
			return copy;
		}

		/// <summary>The object leaves play at the end of the frame and gets no more calls.</summary>
		public static void Destroy (GameObject target) { target.destroyed = true; }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;

		public void Invoke (string methodName, float time) { Engine.Schedule (this, methodName, time); }

		/// <summary>Runs this script's own method of that name, if it has one and its object is still in play.</summary>
		internal void Send (string method, params object[] args)
		{
			MethodInfo found = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found == null || gameObject.destroyed)
			{
				return;
			}
			try
			{
				found.Invoke (this, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}
	}

	public class Collider2D : Component
	{
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation = new Quaternion (0, 0, 0, 1);

		/// <summary>Moves in the object's own frame.</summary>
		public void Translate (Vector3 translation) { position = position + rotation * translation; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 back { get { return new Vector3 (0f, 0f, -1f); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>A turn of angle degrees about axis, which need not be of unit length.</summary>
		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			double length = Math.Sqrt (axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
			double half = angle * Math.PI / 360.0;
			float s = (float) (Math.Sin (half) / length);
			return new Quaternion (axis.x * s, axis.y * s, axis.z * s, (float) Math.Cos (half));
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			// v + 2w (u x v) + 2 u x (u x v), with u the vector part.
			float cx = q.y * v.z - q.z * v.y, cy = q.z * v.x - q.x * v.z, cz = q.x * v.y - q.y * v.x;
			return new Vector3 (
				v.x + 2 * (q.w * cx + q.y * cz - q.z * cy),
				v.y + 2 * (q.w * cy + q.z * cx - q.x * cz),
				v.z + 2 * (q.w * cz + q.x * cy - q.y * cx));
		}
	}

	public struct Color
	{
		public static Color clear { get { return new Color (); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		internal bool Contains ((float x, float y) point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public class Texture2D
	{
	}

	public static class Screen
	{
		public static int width { get { return 720; } }

		public static int height { get { return 1280; } }
	}

	public static class GUI
	{
		public static Color backgroundColor;

		/// <summary>True while the host holds a touch inside position.</summary>
		public static bool RepeatButton (Rect position, Texture2D image)
		{
			return Engine.touch.HasValue && position.Contains (Engine.touch.Value);
		}
	}

	public static class Time
	{
		/// <summary>The frame's step times timeScale: 0 freezes every countdown.</summary>
		public static float deltaTime { get; internal set; }

		public static float timeScale = 1.0f;
	}

	/// <summary>Values by key for the run; a missing key reads 0.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		static readonly Dictionary<string, float> floats = new Dictionary<string, float> ();

		public static void SetInt (string key, int value) { ints[key] = value; }

		public static int GetInt (string key) { return ints.TryGetValue (key, out int value) ? value : 0; }

		public static void SetFloat (string key, float value) { floats[key] = value; }

		public static float GetFloat (string key) { return floats.TryGetValue (key, out float value) ? value : 0.0f; }

		public static void DeleteAll ()
		{
			ints.Clear ();
			floats.Clear ();
		}
	}

	public static class Random
	{
		internal static System.Random source = new System.Random ();

		/// <summary>min to max - 1.</summary>
		public static int Range (int min, int max) { return source.Next (min, max); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		internal static bool quit;
		internal static NetworkReachability? reachability;

		/// <summary>Read from this machine's network interfaces, unless a test has set it.</summary>
		public static NetworkReachability internetReachability
		{
			get
			{
				bool up = NetworkInterface.GetIsNetworkAvailable ();
				return reachability ?? (up ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable);
			}
			set { reachability = value; }
		}

		public static bool isQuitting { get { return quit; } }

		/// <summary>Ends the host's run: no frame runs after it.</summary>
		public static void Quit ()
		{
			Debug.Log ("Application: Quit");
			quit = true;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single,
		Additive
	}

	/// <summary>Keeps and logs what is asked of it ("load 1 Additive", "unload Lari_Sia"); scenes are not here.</summary>
	public static class SceneManager
	{
		public static readonly List<string> log = new List<string> ();

		public static void LoadScene (int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
		{
			Note ("load " + sceneBuildIndex + " " + mode);
		}

		public static void UnloadScene (string sceneName) { Note ("unload " + sceneName); }

		static void Note (string request)
		{
			log.Add (request);
			Debug.Log ("SceneManager: " + request);
		}
	}
}
