// Plain stand-in for the Unity engine, from what the game and the start call. Engine.PlayFrame plays
// a frame, Engine.NewScene empties the scene; messages such as Awake are called by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		/// <summary>
		/// Unity's single-argument overload keeps the original's position and rotation; this stub
		/// places the copy at the origin. It also copies only a GameObject's own components, not
		/// its children.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object => Instantiate(original, default, default);

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
			(T)(Object)((GameObject)(Object)original).Copy(position);

		public static void Destroy(Object obj)
		{
			// Marks the object destroyed at once. Unity waits until the end of the frame and also
			// destroys child objects.
			obj.destroyed = true;
			(obj as GameObject)?.components.ForEach(c => c.destroyed = true);
		}

		public static void DontDestroyOnLoad(Object obj) { }

		public static T FindObjectOfType<T>() where T : Component =>
			(T)Engine.components.Find(c => c is T && c && c.gameObject.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => this.gameObject.transform;

		internal Component Clone() => (Component)this.MemberwiseClone();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;

		public Transform Find(string name) => (Transform)this.Children().Find(c => c.gameObject.name == name);

		internal List<Component> Children() => Engine.components.FindAll(c => c is Transform t && t.parent == this && c);
	}

	public class Collider : Component { }

	public class Animator : Component { }

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
	}

	public class GameObject : Object
	{
		public string name;
		public bool activeSelf { get; private set; } = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			this.Attach(new Transform());
		}

		public Transform transform => (Transform)this.components[0];
		public bool activeInHierarchy => this.activeSelf && (this.transform.parent?.gameObject.activeInHierarchy ?? true);

		public T AddComponent<T>() where T : Component, new() => (T)this.Attach(new T());

		public T GetComponent<T>() => (T)(object)this.components.Find(c => c is T);

		/// <summary>
		/// Deactivating calls no OnDisable here, unlike Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			if (this.activeSelf == value)
				return;
			this.activeSelf = value;
			if (this.activeInHierarchy)
				this.Enable();
		}

		public void SendMessage(string methodName, object value) => this.components.ForEach(c => Engine.Call(c, methodName, value));

		private Component Attach(Component c)
		{
			c.gameObject = this;
			this.components.Add(c);
			Engine.components.Add(c);
			// Awake runs even on an inactive object here. Unity delays it until the object is
			// first activated.
			Engine.Call(c, "Awake");
			if (this.activeInHierarchy)
				Engine.Call(c, "OnEnable");
			return c;
		}

		private void Enable()
		{
			this.components.ForEach(c => Engine.Call(c, "OnEnable"));
			this.transform.Children().FindAll(c => c.gameObject.activeSelf).ForEach(c => c.gameObject.Enable());
		}

		internal GameObject Copy(Vector3 position)
		{
			GameObject copy = new GameObject(this.name);
			copy.transform.position = position;
			this.components.GetRange(1, this.components.Count - 1).ForEach(c => copy.Attach(c.Clone()));
			return copy;
		}
	}

	public static class Engine
	{
		internal static List<Component> components = new List<Component>();
		private static List<(MonoBehaviour owner, IEnumerator body, int frame, float wakeTime)> _routines = new();
		private static int _frame;

		public static void PlayFrame(float seconds)
		{
			Time.deltaTime = seconds;
			Time.time += seconds;
			_frame++;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour mb && mb && !mb.started && mb.gameObject.activeInHierarchy)
				{
					mb.started = true;
					Call(mb, "Start");
				}
			foreach (var r in _routines.ToArray())
			{
				bool alive = r.owner && r.owner.gameObject.activeInHierarchy;
				if (alive && (r.frame == _frame || Time.time < r.wakeTime))
					continue;
				_routines.Remove(r);
				if (alive)
					Run(r.owner, r.body);
			}
		}

		public static void NewScene()
		{
			components.ForEach(c => c.destroyed = true);
			components.Clear();
			_routines.Clear();
		}

		internal static void Run(MonoBehaviour owner, IEnumerator body)
		{
			if (body.MoveNext())
				_routines.Add((owner, body, _frame, body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f));
		}

		internal static void Call(object target, string name, params object[] args)
		{
			MethodInfo method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
	}

	public struct Quaternion
	{
		/// <summary>
		/// Identity is all zeros here; in Unity it is (0, 0, 0, 1).
		/// </summary>
		public static Quaternion identity => default;
	}

	public struct AnimatorStateInfo { }

	public class StateMachineBehaviour : Object
	{
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public static class Application
	{
		public static bool isEditor => false;
	}

	public static class Time
	{
		public static float deltaTime, time;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class WaitForEndOfFrame { }

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class SerializeField : Attribute { }
}
