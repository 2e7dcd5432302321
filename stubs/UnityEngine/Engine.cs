// Stand-in for the Unity engine's player loop. Not a Unity API: the host (the example, the tests)
// plays each frame with Engine.Frame, loads "another scene" with Engine.LoadScene and clears the
// whole scene with Engine.Reset. Messages are found by reflection, whatever their access.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Invoke { public MonoBehaviour target; public string method; public float next, rate; }

		static readonly List<GameObject> s_Scene = new List<GameObject>();
		static readonly List<Invoke> s_Invokes = new List<Invoke>();
		static readonly Dictionary<Tuple<Type, string, int>, MethodInfo> s_Methods = new Dictionary<Tuple<Type, string, int>, MethodInfo>();

		internal static void Register(GameObject go) { s_Scene.Add(go); }
		internal static void Unregister(GameObject go) { s_Scene.Remove(go); }
		internal static List<GameObject> SceneObjects() { return s_Scene.ToList(); }

		/// <summary>Plays one frame: Start where due, Update, due InvokeRepeating calls, LateUpdate.</summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> live = LiveBehaviours();
			foreach (MonoBehaviour mb in live.Where(b => !b.m_Started))
			{
				if (!mb.m_Live) continue;
				mb.m_Started = true;
				Call(mb, "Start");
			}
			foreach (MonoBehaviour mb in live) if (mb.m_Live && mb.m_Started) Call(mb, "Update");
			foreach (Invoke inv in s_Invokes.ToList())
			{
				if (inv.target.m_Destroyed) { s_Invokes.Remove(inv); continue; }
				if (inv.next > Time.time || !inv.target.gameObject.activeInHierarchy) continue;
				Call(inv.target, inv.method);
				if (inv.rate > 0) inv.next += inv.rate; else s_Invokes.Remove(inv);
			}
			foreach (MonoBehaviour mb in live) if (mb.m_Live && mb.m_Started) Call(mb, "LateUpdate");
		}

		/// <summary>Destroys every object but those kept by DontDestroyOnLoad, as loading a scene does.</summary>
		public static void LoadScene()
		{
			foreach (GameObject go in s_Scene.Where(g => g.transform.parent == null && !g.m_KeepOnLoad).ToList()) go.DestroyNow();
		}

		/// <summary>Clears the whole scene, the clock, the loaded assets and the host's settings.</summary>
		public static void Reset()
		{
			foreach (GameObject go in s_Scene.Where(g => g.transform.parent == null).ToList()) go.DestroyNow();
			s_Scene.Clear();
			s_Invokes.Clear();
			Time.time = Time.deltaTime = 0;
			Resources.s_Loaded.Clear();
			Application.Reset();
			Input.Reset();
			Screen.dpi = 0;
		}

		static List<MonoBehaviour> LiveBehaviours()
		{
			return s_Scene.SelectMany(go => go.m_Components).OfType<MonoBehaviour>().Where(b => b.m_Live).ToList();
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float next, float rate)
		{
			s_Invokes.Add(new Invoke { target = target, method = method, next = next, rate = rate });
		}

		// Awake once the object is active, then OnEnable or OnDisable when the script's state changes.
		internal static void Refresh(MonoBehaviour mb)
		{
			if (mb.m_Destroyed || !mb.gameObject.activeInHierarchy)
			{
				if (mb.m_Live) { mb.m_Live = false; Call(mb, "OnDisable"); }
				return;
			}
			if (!mb.m_Awoken) { mb.m_Awoken = true; Call(mb, "Awake"); }
			bool live = !mb.m_Destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
			if (live != mb.m_Live) { mb.m_Live = live; Call(mb, live ? "OnEnable" : "OnDisable"); }
		}

		internal static void Kill(MonoBehaviour mb)
		{
			if (mb.m_Live) { mb.m_Live = false; Call(mb, "OnDisable"); }
			if (mb.m_Awoken) Call(mb, "OnDestroy");
			s_Invokes.RemoveAll(inv => inv.target == mb);
		}

		/// <summary>Calls the named method if the script has one taking these arguments; an exception is logged, as Unity does.</summary>
		internal static void Call(MonoBehaviour mb, string name, params object[] args)
		{
			Tuple<Type, string, int> key = Tuple.Create(mb.GetType(), name, args.Length);
			MethodInfo m;
			if (!s_Methods.TryGetValue(key, out m))
			{
				for (Type t = mb.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
				s_Methods[key] = m;
			}
			if (m == null) return;
			try { m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Debug.Write(LogType.Exception, e.InnerException); }
		}

		// Instantiate: copies the tree with its components, points references inside the original
		// tree at their copies, then wakes the copy in the scene.
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(original, null, map);
			root.name = original.name + "(Clone)";
			foreach (Component c in map.Values.OfType<Component>()) Remap(c, map);
			root.RefreshTree();
			return root;
		}

		static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(original.name);
			go.m_Active = original.m_Active;
			Transform t = go.transform, o = original.transform;
			t.m_Parent = parent;
			if (parent != null) parent.m_Children.Add(t);
			t.m_LocalPosition = o.m_LocalPosition; t.m_LocalRotation = o.m_LocalRotation; t.m_LocalScale = o.m_LocalScale;
			map[original] = go;
			map[o] = t;
			foreach (Component c in original.m_Components.Where(c => !(c is Transform)))
			{
				Component copy = (Component)c.CloneShallow();
				copy.m_GameObject = go;
				copy.OnCloned();
				go.m_Components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in o.m_Children) CloneTree(child.gameObject, t, map);
			return go;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					Object o = value as Object;
					if (o is not null && map.ContainsKey(o)) f.SetValue(c, map[o]);
					else if (value is IList && value.GetType().IsGenericType && !f.IsInitOnly)
					{
						// Serialized lists are copied, not shared with the original.
						IList copy = (IList)Activator.CreateInstance(value.GetType());
						foreach (object item in (IList)value) copy.Add(item is Object && map.ContainsKey((Object)item) ? map[(Object)item] : item);
						f.SetValue(c, copy);
					}
				}
			}
		}
	}
}
