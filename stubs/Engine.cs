// Stand-in for the Unity engine's player loop, and the host side that the editor plays: a scene is
// built, then Play runs Awake and Start, and Step runs one frame of 1/60 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Component> order = new List<Component>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool playing;

		public static int frameCount { get; private set; }
		internal static double time;

		/// <summary>Every line Debug has written, oldest first.</summary>
		public static readonly List<string> Log = new List<string>();

		/// <summary>Where Debug lines go as they are written (the console, in the example).</summary>
		public static Action<string> Output;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;
			public int lastFrame;
		}

		/// <summary>An empty scene, as a new scene load leaves it; saved PlayerPrefs stay.</summary>
		public static void NewScene()
		{
			objects.Clear();
			order.Clear();
			toDestroy.Clear();
			routines.Clear();
			touching.Clear();
			Log.Clear();
			Input.Clear();
			playing = false;
			frameCount = 0;
			time = 0;
		}

		/// <summary>An object kept out of the scene, such as a prefab: it neither runs nor is found.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		/// <summary>Any object of the scene by name, hidden ones too, as the editor's hierarchy shows them.</summary>
		public static GameObject Named(string name) { return objects.Find(o => o.name == name && o.Alive); }

		/// <summary>Starts the scene: Awake for every component in the order added, then Start.</summary>
		public static void Play()
		{
			playing = true;
			WakeAndStart();
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds * 60); i > 0; i--)
				Step();
		}

		public static void Step()
		{
			if (!playing)
				Play();
			frameCount++;
			time = frameCount / 60.0;
			Input.NextFrame();
			WakeAndStart();
			Touches();
			Broadcast("Update");
			foreach (Component c in order.ToArray())
				if (c is NavMeshAgent agent && Runs(agent))
					agent.Advance(Time.deltaTime);
			foreach (Routine r in routines.ToArray())
				if (r.lastFrame != frameCount && time + 1e-6 >= r.resumeAt && Runs(r.owner))
					Resume(r);
			Broadcast("LateUpdate");
			foreach (Object o in toDestroy.ToArray())
				Remove(o);
			toDestroy.Clear();
		}

		static bool Runs(Component c) { return c.Alive && c.gameObject.activeInHierarchy && objects.Contains(c.gameObject); }

		static void WakeAndStart()
		{
			foreach (Component c in order.ToArray())
				if (c is MonoBehaviour m && !m.awoken && Runs(m))
				{
					m.awoken = true;
					Call(m, "Awake", null);
				}
			foreach (Component c in order.ToArray())
				if (c is MonoBehaviour m && m.awoken && !m.started && Runs(m))
				{
					m.started = true;
					if (Method(m.GetType(), "Start")?.Invoke(m, null) is IEnumerator routine)
						StartCoroutine(m, routine);
				}
		}

		static void Broadcast(string message)
		{
			foreach (Component c in order.ToArray())
				if (c is MonoBehaviour m && m.started && Runs(m))
					Call(m, message, null);
		}

		internal static void Added(Component c)
		{
			order.Add(c);
			if (playing && c is MonoBehaviour m && Runs(m))
			{
				m.awoken = true;
				Call(m, "Awake", null);
			}
		}

		/// <summary>As Unity's serializer leaves a new script: its Lists and arrays empty, its strings "".</summary>
		internal static void Serialize(Component c)
		{
			if (c is not MonoBehaviour)
				return;
			foreach (FieldInfo f in c.GetType().GetFields(AnyInstance))
			{
				if (f.GetValue(c) != null || !(f.IsPublic || f.IsDefined(typeof(SerializeField))))
					continue;
				Type t = f.FieldType;
				if (t == typeof(string))
					f.SetValue(c, "");
				else if (t.IsArray)
					f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
					f.SetValue(c, Activator.CreateInstance(t));
			}
		}

		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found))
				return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				found = t.GetMethod(name, AnyInstance | BindingFlags.DeclaredOnly);
			return methods[(type, name)] = found;
		}

		/// <summary>Calls a message method by name, private ones too; false when the component has none.</summary>
		internal static bool Call(Component c, string name, object value)
		{
			MethodInfo m = c is MonoBehaviour && !c.destroyed ? Method(c.GetType(), name) : null;
			if (m == null)
				return false;
			try
			{
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Resume(r);
		}

		static void Resume(Routine r)
		{
			r.lastFrame = frameCount;
			if (!r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			r.resumeAt = r.body.Current is WaitForSeconds wait ? time + wait.seconds : time;
		}

		/// <summary>Sphere colliders: a pair that begins to overlap sends its enter message to both objects.</summary>
		static void Touches()
		{
			List<Collider> all = new List<Collider>();
			foreach (Component c in order)
				if (c is Collider col && Runs(col))
					all.Add(col);
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					bool overlap = a.gameObject != b.gameObject
						&& Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius;
					if (!overlap)
						touching.Remove((a, b));
					else if (touching.Add((a, b)))
					{
						bool trigger = a.isTrigger || b.isTrigger;
						Send(a, b, trigger);
						Send(b, a, trigger);
					}
				}
		}

		static void Send(Collider to, Collider other, bool trigger)
		{
			if (!Runs(to))
				return;
			foreach (Component c in to.gameObject.components.ToArray())
				if (trigger)
					Call(c, "OnTriggerEnter", other);
				else
					Call(c, "OnCollisionEnter", new Collision(other));
		}

		internal static void DestroyLater(Object o) { toDestroy.Add(o); }

		static void Remove(Object o)
		{
			if (o is GameObject g)
			{
				if (!objects.Contains(g))
					return;
				foreach (Transform child in g.transform)
					Remove(child.gameObject);
				objects.Remove(g);
				foreach (Component c in g.components)
					Remove(c);
			}
			else if (o is Component c)
				order.Remove(c);
			o.destroyed = true;
			routines.RemoveAll(r => !r.owner.Alive);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
