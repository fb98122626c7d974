// Stand-in for the Unity engine's scene and frame loop (a plain stand-in, not the engine):
// objects, components, Unity's messages found by name, coroutines, and the host-side calls that run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static int frame;
		internal static double now;
		internal static float delta;

		// Host side: empties the scene and sets time, input and screen back.
		public static void Reset()
		{
			objects.Clear();
			routines.Clear();
			Physics.touching.Clear();
			now = 0;
			delta = 0;
			Time.timeScale = 1;
			Input.acceleration = new Vector3();
			Screen.width = 800;
			Screen.height = 480;
		}

		// Host side: runs the frames of that many seconds at 60 frames a second.
		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds * 60); i > 0; i--)
				Frame();
		}

		public static void Frame()
		{
			frame++;
			delta = 1 / 60f * Time.timeScale;
			now += delta;
			// Awake runs in the first frame after creation, unlike Unity, which calls it when the
			// component is added to an active object.
			Each(b => { if (!b.awoken) { b.awoken = true; b.Call("Awake"); } }, false);
			Each(b => { if (!b.started) { b.started = true; b.Call("Start"); } }, true);
			Physics.Step();
			Each(b => b.Call("Update"), true);
			foreach (var r in routines.ToArray())
			{
				GameObject g = r.owner.gameObject;
				if (!g.activeInHierarchy || g.destroyed)
					routines.Remove(r);
				else if (frame > r.frame && now >= r.until - 1e-6)
				{
					routines.Remove(r);
					Resume(r.owner, r.body);
				}
			}
			Each(b => b.Call("LateUpdate"), true);
			objects.RemoveAll(g => g.destroyed);
			Input.pressed.Clear();
		}

		static void Each(Action<MonoBehaviour> call, bool enabledOnly)
		{
			foreach (var g in objects.ToArray())
				foreach (var b in g.GetComponents<MonoBehaviour>())
					if (g.activeInHierarchy && !g.destroyed && (b.enabled || !enabledOnly))
						call(b);
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator body)
		{
			if (!body.MoveNext())
				return;
			var wait = body.Current as WaitForSeconds;
			routines.Add(new Routine { owner = owner, body = body, frame = frame, until = now + (wait == null ? 0 : wait.seconds) });
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double until;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return o != null && !(o is Component c ? c.gameObject : o).destroyed;
		}

		/// <summary>
		/// Only a GameObject is destroyed, at once with its children; a component passed here
		/// stays, unlike Unity, which removes it.
		/// </summary>
		public static void Destroy(Object obj)
		{
			(obj as GameObject)?.Kill();
		}

		public static Object Instantiate(Object original)
		{
			Transform t = ((GameObject)original).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		/// <summary>
		/// The copy gets no components or children, unlike Unity, which clones the whole object.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var g = (GameObject)original;
			var copy = new GameObject(g.name + "(Clone)") { tag = g.tag, layer = g.layer };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = g.transform.localScale;
			return copy;
		}

		public static T FindObjectOfType<T>()
		{
			return Engine.objects.Where(g => g.activeInHierarchy && !g.destroyed).SelectMany(g => g.GetComponents<T>()).FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// No OnEnable or OnDisable message is sent, unlike Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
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

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy && !g.destroyed);
		}

		public void SendMessage(string methodName)
		{
			if (!Send(methodName))
				Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
		}

		internal bool Send(string message, params object[] args)
		{
			bool received = false;
			foreach (var b in GetComponents<MonoBehaviour>())
				received |= b.Call(message, args);
			return received;
		}

		internal void Kill()
		{
			destroyed = true;
			foreach (var child in transform.children)
				child.gameObject.Kill();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return gameObject.GetComponents<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal bool awoken, started;

		public static void print(object message)
		{
			Console.Error.WriteLine(message);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(this, routine);
		}

		internal bool Call(string message, params object[] args)
		{
			var key = (GetType(), message, args.Length);
			if (!methods.TryGetValue(key, out MethodInfo m))
				methods[key] = m = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
			m?.Invoke(this, args);
			return m != null;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		Vector3 angles;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// Set by the host; the child keeps its localPosition.
		public Transform parent
		{
			get { return parentTransform; }
			// Unity, unlike this stub, keeps the world position when the parent is set.
			set { parentTransform = value; value.children.Add(this); }
		}

		public Vector3 position
		{
			// Parent rotation and scale are ignored, unlike Unity's world position.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 eulerAngles
		{
			get { return angles; }
			set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public Vector3 localEulerAngles
		{
			get { return eulerAngles; }
			set { eulerAngles = value; }
		}

		public Quaternion rotation
		{
			get { return Quaternion.Euler(angles.x, angles.y, angles.z); }
			set { eulerAngles = value.ToEuler(); }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}

		public void Rotate(Vector3 eulers)
		{
			eulerAngles = angles + eulers;
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			eulerAngles = new Vector3(-Quaternion.Degrees(Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z))), Quaternion.Degrees(Math.Atan2(d.x, d.z)), 0);
		}

		static float Wrap(float degrees)
		{
			degrees %= 360;
			if (degrees < 0)
				degrees += 360;
			return degrees >= 360 ? 0 : degrees;
		}
	}
}
