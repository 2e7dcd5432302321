// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour and MonoBehaviour.
// Only the members the game's scripts call, with the behaviour Unity gives them: a scene of
// GameObjects with components, the messages (Awake, OnEnable, OnDisable, Start...) and the
// null-equality of destroyed objects. Engine.cs plays the frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool m_Destroyed;
		string m_Name;

		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		internal Object CloneShallow() { return (Object)MemberwiseClone(); }

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }

		static IEnumerable<Object> FindObjectsOfType(Type type)
		{
			// Only components are searched in this stub, so asking for GameObject finds nothing,
			// unlike Unity, which also returns active GameObjects.
			return Engine.SceneObjects().Where(go => go.activeInHierarchy)
				.SelectMany(go => go.m_Components).Where(type.IsInstanceOfType).ToList();
		}

		public static Object Instantiate(Object original)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject;
			// Only a GameObject can be copied in this stub, unlike Unity, which also instantiates
			// a component by copying its GameObject.
			if (go == null) throw new NotSupportedException("The stand-in instantiates GameObjects only.");
			return Engine.Clone(go);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (obj == null) return;
			// This stub removes a Transform like any other component, unlike Unity, which refuses
			// to destroy a Transform and logs an error.
			if (obj is GameObject) ((GameObject)obj).DestroyNow();
			else if (obj is Component) ((Component)obj).gameObject.RemoveComponent((Component)obj);
			else obj.m_Destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (go != null) go.transform.root.gameObject.m_KeepOnLoad = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_Active = true;
		internal bool m_IsAsset;     // a prefab loaded by Resources: kept out of the scene
		internal bool m_KeepOnLoad;  // marked by DontDestroyOnLoad
		readonly Transform m_Transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			m_IsAsset = asset;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			if (!asset) Engine.Register(this);
		}

		public Transform transform { get { return m_Transform; } }
		public bool activeSelf { get { return m_Active; } }
		public bool activeInHierarchy
		{
			get { return !m_IsAsset && !m_Destroyed && m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			m_Active = value;
			RefreshTree();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			if (c is MonoBehaviour) Engine.Refresh((MonoBehaviour)c);
			return c;
		}

		internal void RemoveComponent(Component c)
		{
			if (c is MonoBehaviour) Engine.Kill((MonoBehaviour)c);
			c.m_Destroyed = true;
			m_Components.Remove(c);
		}

		public T GetComponent<T>() { return m_Components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return m_Components.OfType<T>().ToArray(); }

		public T[] GetComponentsInChildren<T>()
		{
			List<T> result = new List<T>();
			CollectInChildren(result);
			return result.ToArray();
		}

		void CollectInChildren<T>(List<T> result)
		{
			if (!activeInHierarchy) return;
			result.AddRange(m_Components.OfType<T>());
			foreach (Transform child in transform.m_Children) child.gameObject.CollectInChildren(result);
		}

		public static GameObject Find(string name)
		{
			// The name must match whole in this stub, unlike Unity, which follows a name
			// containing a slash as a path through the hierarchy.
			return Engine.SceneObjects().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		/// <summary>Calls the method of that name on every script of this object, whatever its access.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A message that no script answers is dropped silently in this stub, unlike Unity,
			// whose default options log an error when there is no receiver.
			object[] args = value == null ? new object[0] : new object[] { value };
			foreach (MonoBehaviour mb in m_Components.OfType<MonoBehaviour>().ToList())
				Engine.Call(mb, methodName, args);
		}

		// Sends Awake, OnEnable and OnDisable wherever the activation of this tree has changed.
		internal void RefreshTree()
		{
			foreach (MonoBehaviour mb in m_Components.OfType<MonoBehaviour>().ToList()) Engine.Refresh(mb);
			foreach (Transform child in transform.m_Children.ToList()) child.gameObject.RefreshTree();
		}

		internal void DestroyNow()
		{
			if (m_Destroyed) return;
			foreach (Transform child in transform.m_Children.ToList()) child.gameObject.DestroyNow();
			foreach (MonoBehaviour mb in m_Components.OfType<MonoBehaviour>().ToList()) Engine.Kill(mb);
			foreach (Component c in m_Components) c.m_Destroyed = true;
			m_Destroyed = true;
			if (transform.parent != null) transform.parent.m_Children.Remove(transform);
			Engine.Unregister(this);
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public override string name
		{
			get { return m_GameObject != null ? m_GameObject.name : base.name; }
			set { if (m_GameObject != null) m_GameObject.name = value; else base.name = value; }
		}
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }

		// Resets what a copy made by Instantiate must not share with its original.
		internal virtual void OnCloned() { }
	}

	public class Behaviour : Component
	{
		bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				m_Enabled = value;
				if (this is MonoBehaviour && m_GameObject != null) Engine.Refresh((MonoBehaviour)this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken, m_Started, m_Live;

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.AddInvoke(this, methodName, Time.time + time, repeatRate);
		}

		internal override void OnCloned() { m_Awoken = m_Started = m_Live = false; }
	}
}
