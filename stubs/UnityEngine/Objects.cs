// Stand-in for the Unity engine's object model (not the engine): objects, components, the scene and its
// frame loop, as far as the game's scripts call them. The console player (player/) drives it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool IsDestroyed => destroyed;

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			var clone = new GameObject(source.name + "(Clone)") { activeSelf = source.activeSelf };
			foreach (Component c in source.components.Where(c => !(c is Transform)))
				clone.Attach((Component)c.MemberwiseClone());
			foreach (MonoBehaviour b in clone.components.OfType<MonoBehaviour>().ToList())
			{
				b.awoken = b.started = false;
				SceneManagement.SceneManager.Awake(b);
			}
			return original is GameObject ? clone as T : clone.components.Find(c => c.GetType() == original.GetType()) as T;
		}

		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.IsDestroyed, bNull = b is null || b.IsDestroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
	}

	public class GameObject : Object
	{
		public bool activeSelf = true;
		public readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			SceneManagement.SceneManager.objects.Add(this);
		}

		public Transform transform => GetComponent<Transform>();

		public void SetActive(bool value) => activeSelf = value;

		/// <summary>The active object of that name; a name never made in this scene is made here, as there is no scene file.</summary>
		public static GameObject Find(string name)
		{
			var named = SceneManagement.SceneManager.objects.Where(o => o.name == name && !o.IsDestroyed).ToList();
			if (named.Count == 0)
				return new GameObject(name);
			return named.FirstOrDefault(o => o.activeSelf);
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			c.name = name;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			Attach(c);
			if (c is MonoBehaviour b)
				SceneManagement.SceneManager.Awake(b);
			return c;
		}

		/// <summary>An engine component that is missing is added, as the scene would have it; a script is not.</summary>
		public T GetComponent<T>()
		{
			Component found = components.Find(c => c is T);
			if (found == null && typeof(T).Assembly == typeof(Object).Assembly && !typeof(T).IsAbstract)
			{
				found = (Component)Activator.CreateInstance(typeof(T));
				Attach(found);
			}
			return found is T t ? t : default;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal override bool IsDestroyed => destroyed || gameObject == null || gameObject.destroyed;

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Quaternion rotation = Quaternion.identity;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;

		public bool isActiveAndEnabled => enabled && gameObject.activeSelf && !IsDestroyed;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal void Call(string method)
		{
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
				{
					try { m.Invoke(this, null); }
					catch (TargetInvocationException e) { Console.WriteLine($"Exception: {e.InnerException}"); }
					return;
				}
			}
		}
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main => SceneManagement.SceneManager.objects
			.Where(o => o.activeSelf && !o.IsDestroyed)
			.Select(o => o.components.OfType<Camera>().FirstOrDefault()).FirstOrDefault(c => c != null);
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static readonly List<GameObject> objects = new List<GameObject>();

		/// <summary>The host's part: builds the objects of scene n (the player sets it).</summary>
		public static Action<int> build;
		public static int loadedScene = -1;
		static int? pending;
		static bool building;

		/// <summary>As in Unity, the scene changes at the end of the current frame or command.</summary>
		public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

		internal static void Awake(MonoBehaviour b)
		{
			if (building || b.awoken || !b.gameObject.activeSelf)
				return;
			b.awoken = true;
			b.Call("Awake");
		}

		/// <summary>Loads a requested scene: the old scene's objects are destroyed, then Awake and Start run for all new ones.</summary>
		public static void LoadPending()
		{
			while (pending is int n)
			{
				pending = null;
				foreach (GameObject o in objects)
					Object.Destroy(o);
				objects.Clear();
				building = true;
				try { build(n); }
				finally { building = false; }
				loadedScene = n;
				foreach (MonoBehaviour b in Behaviours())
					Awake(b);
				foreach (MonoBehaviour b in Behaviours())
					Start(b);
			}
		}

		static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

		static void Start(MonoBehaviour b)
		{
			if (b.started || !b.isActiveAndEnabled)
				return;
			b.started = true;
			b.Call("Start");
		}

		/// <summary>One frame: Start for scripts new since the last one, then Update on every active script.</summary>
		public static void RunFrame()
		{
			Input.BeginFrame();
			List<MonoBehaviour> all = Behaviours();
			foreach (MonoBehaviour b in all)
				Start(b);
			foreach (MonoBehaviour b in all)
				if (b.isActiveAndEnabled)
					b.Call("Update");
			LoadPending();
		}
	}
}
