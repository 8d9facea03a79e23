// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour and the colliders, with only the members that the scripts in src/ call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		private string m_Name = string.Empty;
		internal bool m_bDestroyed;

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		// A destroyed object equals null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool bANull = ReferenceEquals(a, null) || a.m_bDestroyed;
			bool bBNull = ReferenceEquals(b, null) || b.m_bDestroyed;
			if (bANull || bBNull)
			{
				return bANull && bBNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			// This is reference identity only; Unity's Equals also treats a destroyed object as
			// equal to null.
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			// This returns just the name, whereas Unity adds the type in parentheses.
			return name;
		}

		public static Object Instantiate(Object original)
		{
			return Engine.Clone(original);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Engine.Clone(original);
		}

		public static void Destroy(Object obj)
		{
			Engine.Destroy(obj);
		}

		public static void DestroyObject(Object obj)
		{
			Engine.Destroy(obj);
		}

		// There is one scene, so nothing is ever unloaded.
		public static void DontDestroyOnLoad(Object target)
		{
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver,
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_bActive = true;
		private readonly Transform m_Transform;

		public string tag = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, true)
		{
		}

		// A template (a loaded view) is not in the scene and gets no messages.
		internal GameObject(string name, bool bInScene)
		{
			this.name = name;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			if (bInScene)
			{
				Engine.m_Roots.Add(this);
			}
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_bActive; } }

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = m_Transform.m_Parent;
				return m_bActive && (ReferenceEquals(parent, null) || parent.m_GameObject.activeInHierarchy);
			}
		}

		public void SetActive(bool value)
		{
			// No OnEnable or OnDisable is sent, unlike in Unity; activating only runs Awake for
			// behaviours that have not yet awoken.
			m_bActive = value;
			if (value)
			{
				Engine.AwakeTree(this);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			Component component = (Component)Activator.CreateInstance(componentType, true);
			component.m_GameObject = this;
			m_Components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (!ReferenceEquals(behaviour, null) && activeInHierarchy && Engine.IsInScene(this))
			{
				Engine.Awake(behaviour);
			}
			return component;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component component in m_Components)
			{
				if (type.IsInstanceOfType(component) && !component.m_bDestroyed)
				{
					return component;
				}
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			CollectInChildren(found);
			return found.ToArray();
		}

		private void CollectInChildren<T>(List<T> found)
		{
			if (!activeInHierarchy)
			{
				return;
			}
			foreach (Component component in m_Components)
			{
				if (component is T && !component.m_bDestroyed)
				{
					found.Add((T)(object)component);
				}
			}
			foreach (Transform child in m_Transform.m_Children)
			{
				child.m_GameObject.CollectInChildren(found);
			}
		}

		public void SendMessage(string methodName)
		{
			Engine.SendMessage(this, methodName, null, false, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			Engine.SendMessage(this, methodName, value, true, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			Engine.SendMessage(this, methodName, null, false, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			Engine.SendMessage(this, methodName, value, true, options);
		}

		// Active objects anywhere in the scene, by name or by a path of names joined with '/'.
		public static GameObject Find(string name)
		{
			// The leading slash is trimmed, so "/Hand" finds any object named Hand, whereas in
			// Unity it finds only a root object.
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject obj in Engine.SceneObjects())
			{
				if (obj.name != parts[0] || !obj.activeInHierarchy)
				{
					continue;
				}
				Transform found = obj.transform;
				for (int i = 1; i < parts.Length && !ReferenceEquals(found, null); i++)
				{
					found = found.FindChild(parts[i]);
				}
				if (!ReferenceEquals(found, null) && found.m_GameObject.activeInHierarchy)
				{
					return found.m_GameObject;
				}
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject obj in Engine.SceneObjects())
			{
				// An undefined tag simply gives an empty array here, whereas Unity throws for a
				// tag that is not defined.
				if (obj.tag == tag && obj.activeInHierarchy)
				{
					found.Add(obj);
				}
			}
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }

		public override string name
		{
			get { return m_GameObject.name; }
			set { m_GameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return m_GameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return m_GameObject.GetComponentsInChildren<T>();
		}

		public void SendMessage(string methodName)
		{
			m_GameObject.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value)
		{
			m_GameObject.SendMessage(methodName, value);
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();

		public Vector3 localPosition = Vector3.zero;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				bool bInScene = Engine.IsInScene(m_GameObject);
				if (!ReferenceEquals(m_Parent, null))
				{
					m_Parent.m_Children.Remove(this);
				}
				Engine.m_Roots.Remove(m_GameObject);
				// Local position, rotation and scale are kept as they are, whereas setting parent
				// in Unity keeps the world position instead.
				m_Parent = value;
				if (!ReferenceEquals(value, null))
				{
					value.m_Children.Add(this);
				}
				else if (bInScene)
				{
					Engine.m_Roots.Add(m_GameObject);
				}
				Engine.AwakeTree(m_GameObject);
			}
		}

		// A direct child by name, or a path of child names joined with '/'; inactive children included.
		public Transform FindChild(string name)
		{
			Transform current = this;
			foreach (string part in name.Split('/'))
			{
				current = current.m_Children.Find(child => child.m_GameObject.name == part);
				if (ReferenceEquals(current, null))
				{
					return null;
				}
			}
			return current;
		}

		public IEnumerator GetEnumerator()
		{
			return m_Children.ToArray().GetEnumerator();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_bAwoken;
		internal bool m_bStarted;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// The coroutine starts even on an inactive object, whereas Unity refuses with an error
			// there.
			return Engine.StartCoroutine(this, routine);
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
	}
}
