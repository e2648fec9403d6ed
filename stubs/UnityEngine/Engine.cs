// Stand-in for the Unity engine (not Unity itself): scene objects, components, messages, coroutines and
// the player loop, doing only what the game's scripts and the example host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object obj)
		{
			Host.destroyed.Add((GameObject)obj);
		}

		/// <summary>
		/// Copies a prefab object and its components with their field values into the running scene,
		/// where the copy gets Awake at once.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(original.name + "(Clone)");
			foreach (Component c in ((GameObject)original).components)
			{
				if (!(c is Transform))
				{
					copy.Add((Component)c.MemberwiseClone());
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Send(copy, "Awake", Host.awoken);
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			Add(new Transform());
			Host.scene.Add(this);
		}

		internal void Add(Component c)
		{
			c.gameObject = this;
			if (c is Transform t)
			{
				// A RectTransform takes the place of the plain Transform, as on UI objects.
				components.Remove(transform);
				transform = t;
			}
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T t)
				{
					return t;
				}
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found)
		{
			if (!activeSelf)
			{
				return;
			}
			foreach (Component c in components)
			{
				if (c is T t)
				{
					found.Add(t);
				}
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Collect(found);
			}
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public void SendMessage(string methodName)
		{
			Host.Send(this, methodName, null);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Host.scene.Find(o => o.activeSelf && o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public bool CompareTag(string tag)
		{
			return gameObject.CompareTag(tag);
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return gameObject.GetComponentsInChildren<T>();
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.GetComponent<T>();
				if (c != null)
				{
					return c;
				}
			}
			return default(T);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine, frame = Host.frame };
			Host.coroutines.Add(c);
			c.Step();
			return c;
		}
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal int frame;
		internal bool done;

		internal void Step()
		{
			if (routine.Current is Coroutine other && !other.done)
			{
				return;
			}
			try
			{
				done = !routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.Log(e);
				done = true;
			}
		}
	}

	public class Transform : Component
	{
		Vector3 localPosition;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// Setting it keeps the world position; a child moves with its parent.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				parentTransform = value;
				value.children.Add(this);
				position = p;
			}
		}

		public Transform Find(string n)
		{
			return children.Find(c => c.gameObject.name == n);
		}
	}

	/// <summary>
	/// What the host calls: the running scene, one frame of the player loop, and physics contacts.
	/// </summary>
	public static class Host
	{
		public static List<GameObject> scene = new List<GameObject>();
		internal static List<GameObject> destroyed = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static HashSet<Component> awoken = new HashSet<Component>();
		static HashSet<Component> started = new HashSet<Component>();
		internal static int frame;

		public static void Frame()
		{
			frame++;
			Send("Awake", awoken);
			Send("Start", started);
			Send("FixedUpdate", null);
			foreach (GameObject o in scene.ToArray())
			{
				Rigidbody2D body = o.GetComponent<Rigidbody2D>();
				if (o.activeSelf && body != null)
				{
					body.Step();
				}
			}
			Send("Start", started);
			Send("Update", null);
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.frame < frame)
				{
					c.Step();
				}
			}
			coroutines.RemoveAll(c => c.done);
			scene.RemoveAll(o => destroyed.Contains(o));
			destroyed.Clear();
			if (SceneManager.pending >= 0)
			{
				scene.Clear();
				coroutines.Clear();
				awoken.Clear();
				started.Clear();
				SceneManager.loadedIndex = SceneManager.pending;
				SceneManager.pending = -1;
				if (SceneManager.builders.TryGetValue(SceneManager.loadedIndex, out Action build))
				{
					build();
				}
				Send("Awake", awoken);
			}
		}

		/// <summary>
		/// A contact between two objects: each one's behaviours get OnTriggerEnter2D with the other's
		/// collider.
		/// </summary>
		public static void Touch(GameObject a, GameObject b)
		{
			Send(a, "OnTriggerEnter2D", null, b.GetComponent<Collider2D>());
			Send(b, "OnTriggerEnter2D", null, a.GetComponent<Collider2D>());
		}

		static void Send(string message, HashSet<Component> once)
		{
			foreach (GameObject o in scene.ToArray())
			{
				if (o.activeSelf)
				{
					Send(o, message, once);
				}
			}
		}

		/// <summary>
		/// Calls the method of that name, whatever its access, on each behaviour of o (only once for each
		/// behaviour when once is given). A script's exception is logged and the loop goes on; a returned
		/// IEnumerator runs as a coroutine.
		/// </summary>
		internal static void Send(GameObject o, string message, HashSet<Component> once, params object[] args)
		{
			foreach (Component c in o.components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (c is MonoBehaviour b && m != null && (once == null || once.Add(c)))
				{
					try
					{
						if (m.Invoke(c, args.Length == 0 ? null : args) is IEnumerator routine)
						{
							b.StartCoroutine(routine);
						}
					}
					catch (TargetInvocationException e)
					{
						Debug.Log(e.InnerException);
					}
				}
			}
		}
	}
}
