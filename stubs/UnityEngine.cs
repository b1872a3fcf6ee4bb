// Stand-in for the Unity engine's object model (UnityEngine): objects, components, their life cycle and the frame loop.
// There is no physics, rendering, input or sound device; the host sends the messages those would send.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>
	/// Keeps every GameObject in one list and runs Awake, OnEnable, OnDisable, Start, Update and
	/// OnDestroy by reflection as objects are added, activated, copied and destroyed;
	/// Engine.RunFrame runs Start, Update, the coroutine and Invoke list and pending scene loads,
	/// in that order, each frame.
	/// </summary>
	public class Object
	{
		public string name;

		internal bool destroyed;

		public static implicit operator bool(Object obj)
		{
			return (object)obj != null && !obj.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			return (!a && !b) || ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static T FindObjectOfType<T>()
		{
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Destroy takes effect at once here, so the object tests false straight after the call,
		/// whereas Unity waits until the end of the frame.
		/// </summary>
		public static void Destroy(GameObject obj)
		{
			if (!obj)
			{
				return;
			}
			foreach (Transform child in obj.transform.children.ToList())
			{
				Destroy(child.gameObject);
			}
			bool wasActive = obj.activeInHierarchy;
			obj.destroyed = true;
			obj.components.ForEach(c => c.destroyed = true);
			GameObject.all.Remove(obj);
			obj.transform.parent = null;
			foreach (Behaviour behaviour in obj.components.OfType<Behaviour>().Where(b => b.awake))
			{
				if (wasActive)
				{
					behaviour.Activate(false);
				}
				behaviour.Call("OnDestroy");
			}
		}

		public static void Destroy(GameObject obj, float t)
		{
			Engine.Start(null, Engine.After(t, () => Destroy(obj)), null);
		}

		public static void DontDestroyOnLoad(GameObject target)
		{
			target.kept = true;
		}

		public static GameObject Instantiate(GameObject original)
		{
			return original.Copy(null);
		}

		/// <summary>
		/// The rotation is ignored here, while Unity's Instantiate sets it.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Instantiate(original);
			copy.transform.position = position;
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();

		internal List<Component> components = new List<Component>();

		internal bool kept;

		public string tag = "Untagged";

		public int layer;

		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return Attach(new T());
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Activates or deactivates this object; Awake, OnEnable and OnDisable run on each object below
		/// it whose activeInHierarchy changes, parents first.
		/// </summary>
		public void SetActive(bool value)
		{
			List<GameObject> tree = Tree().ToList();
			List<bool> before = tree.Select(g => g.activeInHierarchy).ToList();
			activeSelf = value;
			for (int i = 0; i < tree.Count; i++)
			{
				if (tree[i].activeInHierarchy != before[i])
				{
					foreach (Behaviour behaviour in tree[i].components.OfType<Behaviour>().ToList())
					{
						behaviour.Activate(!before[i]);
					}
				}
			}
		}

		/// <summary>
		/// A message that no component handles is dropped silently here, while Unity's SendMessage
		/// logs an error by default.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToList())
			{
				component.Call(methodName, value);
			}
		}

		/// <summary>
		/// Only a plain name is matched here, while Unity's Find also takes a path with slashes.
		/// </summary>
		public static GameObject Find(string name)
		{
			return all.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return all.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
		}

		internal T Attach<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			if (activeInHierarchy && component is Behaviour behaviour)
			{
				behaviour.Activate(true);
			}
			return component;
		}

		/// <summary>
		/// Copies this object, its components and its children under parent, built inactive and then
		/// given this object's activeSelf, so the copy's life cycle starts with the whole copy in place.
		/// </summary>
		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.activeSelf = false;
			copy.tag = tag;
			copy.layer = layer;
			copy.transform.parent = parent;
			copy.transform.position = transform.position;
			foreach (Component component in components.Skip(1))
			{
				copy.Attach(component.Clone());
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Copy(copy.transform);
			}
			copy.SetActive(activeSelf);
			return copy;
		}

		private IEnumerable<GameObject> Tree()
		{
			return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Clone()
		{
			// This is a shallow copy, so fields that point at objects in the copied hierarchy
			// still point at the originals, whereas Unity's Instantiate points them at the copies.
			Component clone = (Component)MemberwiseClone();
			if (clone is Behaviour behaviour)
			{
				behaviour.awake = false;
				behaviour.started = false;
			}
			return clone;
		}

		/// <summary>
		/// Calls this component's method of that name, private ones too, passing value when the method
		/// takes it; a component without the method is left alone.
		/// </summary>
		internal object Call(string methodName, object value = null)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class Behaviour : Component
	{
		private bool on = true;

		internal bool awake;

		internal bool started;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on != value)
				{
					on = value;
					if (awake && gameObject.activeInHierarchy)
					{
						Call(value ? "OnEnable" : "OnDisable");
					}
				}
			}
		}

		internal void Activate(bool active)
		{
			if (active && !awake)
			{
				awake = true;
				Call("Awake");
			}
			if (on && gameObject.activeInHierarchy == active)
			{
				Call(active ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Engine.Start(this, Engine.After(time, () => Call(methodName)), methodName);
		}

		public void CancelInvoke()
		{
			Engine.routines.RemoveAll(r => r.owner == (object)this && r.invoke != null);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.routines.RemoveAll(r => r.owner == (object)this && r.invoke == methodName);
		}

		public void StartCoroutine(string methodName, object value)
		{
			StartCoroutine((IEnumerator)Call(methodName, value));
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Start(this, routine, null);
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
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

	/// <summary>
	/// An Invoke (invoke holds its method name), a coroutine or a delayed Destroy (no owner).
	/// </summary>
	internal class Routine
	{
		public MonoBehaviour owner;

		public IEnumerator steps;

		public string invoke;

		public float wake;

		public void Step()
		{
			if (steps.MoveNext())
			{
				wake = Time.time + (steps.Current is WaitForSeconds wait ? wait.seconds : Time.deltaTime);
			}
			else
			{
				Engine.routines.Remove(this);
			}
		}
	}

	/// <summary>
	/// The frame loop that Unity's player runs; the host calls RunFrame once a frame.
	/// </summary>
	public static class Engine
	{
		internal static List<Routine> routines = new List<Routine>();

		public static void RunFrame()
		{
			Time.time += Time.deltaTime;
			List<MonoBehaviour> behaviours = GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (!behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.Call("Update");
				}
			}
			foreach (Routine routine in routines.ToList())
			{
				if (!routines.Contains(routine))
				{
					continue;
				}
				if (routine.owner is not null && !routine.owner.gameObject.activeInHierarchy)
				{
					routines.Remove(routine);
				}
				else if (Time.time >= routine.wake)
				{
					routine.Step();
				}
			}
			SceneManager.LoadPending();
		}

		internal static void Start(MonoBehaviour owner, IEnumerator steps, string invoke)
		{
			Routine routine = new Routine { owner = owner, steps = steps, invoke = invoke };
			routines.Add(routine);
			routine.Step();
		}

		internal static IEnumerator After(float seconds, Action action)
		{
			yield return new WaitForSeconds(seconds);
			action();
		}
	}
}
