// Stand-in for the Unity engine's player loop: the scene, messages (Awake, Start, Update, SendMessage),
// coroutines, Instantiate and Destroy. Public so that the start (example/) and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		private class Routine
		{
			public MonoBehaviour m_Owner;
			public IEnumerator m_Enumerator;
			public Coroutine m_Handle;
			public Coroutine m_WaitCoroutine;
			public double m_dResumeTime = -1;
			public int m_nResumeFrame;
		}

		public const float FRAME_TIME = 1f / 60f;

		internal static readonly List<GameObject> m_Roots = new List<GameObject>();
		private static readonly List<Object> s_PendingDestroy = new List<Object>();
		private static readonly List<Routine> s_Routines = new List<Routine>();
		private static readonly Dictionary<(Type, string), MethodInfo[]> s_Methods = new Dictionary<(Type, string), MethodInfo[]>();

		public static int FrameCount { get; private set; }
		public static int ExceptionCount { get; private set; }
		public static bool IsRunning { get; internal set; } = true;

		/// <summary>Clears the scene and the engine's state, so that a test starts as a new run does.</summary>
		public static void Reset()
		{
			foreach (GameObject root in m_Roots.ToArray())
			{
				DestroyNow(root);
			}
			m_Roots.Clear();
			s_PendingDestroy.Clear();
			s_Routines.Clear();
			FrameCount = 0;
			ExceptionCount = 0;
			IsRunning = true;
			Time.Reset();
			Input.Reset();
		}

		/// <summary>One frame: time, then Start and Update, then coroutines, then pending destroys.</summary>
		public static void Step()
		{
			FrameCount++;
			Time.Advance(FRAME_TIME);
			Input.BeginFrame();

			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject obj in SceneObjects())
			{
				foreach (Component component in obj.m_Components)
				{
					if (component is MonoBehaviour behaviour)
					{
						behaviours.Add(behaviour);
					}
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (!behaviour.m_bStarted && IsLive(behaviour))
				{
					behaviour.m_bStarted = true;
					Call(behaviour, "Start", null, false);
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.m_bStarted && IsLive(behaviour))
				{
					Call(behaviour, "Update", null, false);
				}
			}

			foreach (Routine routine in s_Routines.ToArray())
			{
				// Coroutines end here only when their owner or its object is destroyed. In Unity
				// they also stop when the object is deactivated, so here they keep running on
				// inactive objects.
				if (routine.m_Owner.m_bDestroyed || routine.m_Owner.gameObject.m_bDestroyed)
				{
					s_Routines.Remove(routine);
				}
				else if (IsReady(routine))
				{
					Advance(routine);
					if (routine.m_Handle.m_bDone)
					{
						s_Routines.Remove(routine);
					}
				}
			}

			foreach (Object obj in s_PendingDestroy.ToArray())
			{
				DestroyNow(obj);
			}
			s_PendingDestroy.Clear();
			Input.EndFrame();
		}

		/// <summary>Runs frames for the given seconds (at the normal time scale).</summary>
		public static void Run(float fSeconds)
		{
			int nFrames = (int)Math.Round(fSeconds / FRAME_TIME);
			for (int i = 0; i < nFrames && IsRunning; i++)
			{
				Step();
			}
		}

		/// <summary>A tap reaches an active object with an enabled collider and sends it OnClick.</summary>
		public static bool CanTap(GameObject obj)
		{
			if (obj == null || !IsInScene(obj) || !obj.activeInHierarchy)
			{
				return false;
			}
			Collider collider = obj.GetComponent<Collider>();
			return collider != null && collider.enabled;
		}

		public static bool Tap(GameObject obj)
		{
			if (!CanTap(obj))
			{
				return false;
			}
			SendMessage(obj, "OnClick", null, false, SendMessageOptions.DontRequireReceiver);
			return true;
		}

		public static void PressKey(KeyCode key)
		{
			Input.Press(key);
		}

		/// <summary>Sends OnApplicationQuit to every MonoBehaviour, then ends the loop.</summary>
		public static void Quit()
		{
			foreach (GameObject obj in SceneObjects())
			{
				foreach (Component component in obj.m_Components.ToArray())
				{
					if (component is MonoBehaviour behaviour)
					{
						Call(behaviour, "OnApplicationQuit", null, false);
					}
				}
			}
			IsRunning = false;
		}

		/// <summary>Every object of the scene, parents before children, active or not.</summary>
		public static List<GameObject> SceneObjects()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject root in m_Roots.ToArray())
			{
				AddTree(root, list);
			}
			return list;
		}

		private static void AddTree(GameObject obj, List<GameObject> list)
		{
			list.Add(obj);
			foreach (Transform child in obj.transform.m_Children.ToArray())
			{
				AddTree(child.gameObject, list);
			}
		}

		internal static bool IsInScene(GameObject obj)
		{
			Transform top = obj.transform;
			while (!ReferenceEquals(top.m_Parent, null))
			{
				top = top.m_Parent;
			}
			return !obj.m_bDestroyed && m_Roots.Contains(top.gameObject);
		}

		private static bool IsLive(MonoBehaviour behaviour)
		{
			GameObject obj = behaviour.gameObject;
			return !behaviour.m_bDestroyed && behaviour.enabled && obj.activeInHierarchy && IsInScene(obj);
		}

		internal static void Awake(MonoBehaviour behaviour)
		{
			if (behaviour.m_bAwoken)
			{
				return;
			}
			behaviour.m_bAwoken = true;
			Call(behaviour, "Awake", null, false);
		}

		// Awake for the components of an object that has become active in the scene, and its children.
		internal static void AwakeTree(GameObject obj)
		{
			if (!obj.activeInHierarchy || !IsInScene(obj))
			{
				return;
			}
			foreach (Component component in obj.m_Components.ToArray())
			{
				if (component is MonoBehaviour behaviour && obj.activeInHierarchy)
				{
					Awake(behaviour);
				}
			}
			foreach (Transform child in obj.transform.m_Children.ToArray())
			{
				AwakeTree(child.gameObject);
			}
		}

		//--------------------------------------------------------------- messages

		internal static void SendMessage(GameObject obj, string methodName, object value, bool bHasValue, SendMessageOptions options)
		{
			if (obj == null)
			{
				return;
			}
			bool bReceived = false;
			foreach (Component component in obj.m_Components.ToArray())
			{
				if (component is MonoBehaviour behaviour && !behaviour.m_bDestroyed)
				{
					bReceived |= Call(behaviour, methodName, value, bHasValue);
				}
			}
			if (!bReceived && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + obj.name + "!");
			}
		}

		// Calls the named method, private or inherited; one without parameters also takes a message with a value.
		private static bool Call(MonoBehaviour behaviour, string methodName, object value, bool bHasValue)
		{
			MethodInfo[] methods = FindMethods(behaviour.GetType(), methodName);
			if (methods.Length == 0)
			{
				return false;
			}
			MethodInfo method = Array.Find(methods, m => m.GetParameters().Length == (bHasValue ? 1 : 0))
				?? Array.Find(methods, m => m.GetParameters().Length <= 1);
			if (null == method)
			{
				return false;
			}
			object[] args = method.GetParameters().Length == 1 ? new object[] { value } : null;
			try
			{
				method.Invoke(behaviour, args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException ?? e);
			}
			catch (Exception e)
			{
				Report(e);
			}
			return true;
		}

		private static MethodInfo[] FindMethods(Type type, string methodName)
		{
			MethodInfo[] methods;
			if (s_Methods.TryGetValue((type, methodName), out methods))
			{
				return methods;
			}
			methods = new MethodInfo[0];
			for (Type current = type; current != null && current != typeof(Behaviour); current = current.BaseType)
			{
				methods = Array.FindAll(current.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
					m => m.Name == methodName);
				if (methods.Length > 0)
				{
					break;
				}
			}
			s_Methods[(type, methodName)] = methods;
			return methods;
		}

		/// <summary>Prints an exception of a message, callback or coroutine; the frame goes on.</summary>
		public static void Report(Exception e)
		{
			ExceptionCount++;
			Console.WriteLine("Exception: " + e);
		}

		//--------------------------------------------------------------- coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator enumerator)
		{
			Routine routine = new Routine();
			routine.m_Owner = owner;
			routine.m_Enumerator = enumerator;
			routine.m_Handle = new Coroutine();
			Advance(routine);
			if (!routine.m_Handle.m_bDone)
			{
				s_Routines.Add(routine);
			}
			return routine.m_Handle;
		}

		private static void Advance(Routine routine)
		{
			bool bMore;
			try
			{
				bMore = routine.m_Enumerator.MoveNext();
			}
			catch (Exception e)
			{
				Report(e);
				bMore = false;
			}
			if (!bMore)
			{
				routine.m_Handle.m_bDone = true;
				return;
			}
			object current = routine.m_Enumerator.Current;
			routine.m_WaitCoroutine = current as Coroutine;
			WaitForSeconds wait = current as WaitForSeconds;
			routine.m_dResumeTime = null == wait ? -1 : Time.m_dTime + wait.m_fSeconds;
			// Any other yielded value, including null, resumes on the next frame, whereas in Unity
			// a WaitForEndOfFrame resumes within the same frame.
			routine.m_nResumeFrame = FrameCount + 1;
		}

		private static bool IsReady(Routine routine)
		{
			if (null != routine.m_WaitCoroutine)
			{
				return routine.m_WaitCoroutine.m_bDone;
			}
			if (routine.m_dResumeTime >= 0)
			{
				return Time.m_dTime >= routine.m_dResumeTime - 1e-6;
			}
			return FrameCount >= routine.m_nResumeFrame;
		}

		//--------------------------------------------------------------- instantiate and destroy

		internal static Object Clone(Object original)
		{
			if (ReferenceEquals(original, null))
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = CloneTree(source, null);
			copy.name = source.name + "(Clone)";
			m_Roots.Add(copy);
			AwakeTree(copy);
			if (original is Component)
			{
				return copy.m_Components[source.m_Components.IndexOf((Component)original)];
			}
			return copy;
		}

		private static GameObject CloneTree(GameObject source, Transform parent)
		{
			GameObject copy = new GameObject(source.name, false);
			copy.tag = source.tag;
			copy.m_bActive = source.m_bActive;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.localRotation = source.transform.localRotation;
			if (!ReferenceEquals(parent, null))
			{
				copy.transform.m_Parent = parent;
				parent.m_Children.Add(copy.transform);
			}
			foreach (Component component in source.m_Components)
			{
				if (component is Transform)
				{
					continue;
				}
				// Created new, so that its field initializers run, then given the original's settings.
				Component added = (Component)Activator.CreateInstance(component.GetType(), true);
				added.m_GameObject = copy;
				CopySettings(component, added);
				copy.m_Components.Add(added);
			}
			foreach (Transform child in source.transform.m_Children)
			{
				CloneTree(child.gameObject, copy.transform);
			}
			return copy;
		}

		// The settings of a component: its public fields and properties of plain values and engine objects.
		private static void CopySettings(Component source, Component target)
		{
			// Only public fields and read-write properties of these types are copied, so lists and
			// private serialized fields stay at their initial values. A reference into the
			// original's own hierarchy still points there, while Unity's Instantiate copies such
			// lists and fields and points those references at the copies.
			for (Type type = source.GetType(); type != typeof(Component); type = type.BaseType)
			{
				const BindingFlags FLAGS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly;
				foreach (FieldInfo field in type.GetFields(FLAGS))
				{
					if (!field.IsInitOnly && IsSetting(field.FieldType))
					{
						field.SetValue(target, field.GetValue(source));
					}
				}
				foreach (PropertyInfo property in type.GetProperties(FLAGS))
				{
					if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0 && IsSetting(property.PropertyType))
					{
						object value = property.GetValue(source);
						if (!Equals(value, property.GetValue(target)))
						{
							property.SetValue(target, value);
						}
					}
				}
			}
		}

		private static bool IsSetting(Type type)
		{
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Vector3)
				|| type == typeof(Color) || type == typeof(Quaternion) || typeof(Object).IsAssignableFrom(type);
		}

		internal static void Destroy(Object obj)
		{
			if (!ReferenceEquals(obj, null) && !s_PendingDestroy.Contains(obj))
			{
				s_PendingDestroy.Add(obj);
			}
		}

		private static void DestroyNow(Object obj)
		{
			if (obj.m_bDestroyed)
			{
				return;
			}
			// Destroying sends no message, whereas Unity calls OnDisable and OnDestroy on the
			// behaviours of the object and of its children.
			GameObject gameObject = obj as GameObject;
			if (null != (object)gameObject)
			{
				Transform parent = gameObject.transform.m_Parent;
				if (!ReferenceEquals(parent, null))
				{
					parent.m_Children.Remove(gameObject.transform);
				}
				m_Roots.Remove(gameObject);
				MarkDestroyed(gameObject);
				return;
			}
			// A Transform is removed here like any other component, whereas Unity refuses to
			// destroy one.
			Component component = obj as Component;
			if (null != (object)component && null != (object)component.gameObject)
			{
				component.gameObject.m_Components.Remove(component);
			}
			obj.m_bDestroyed = true;
		}

		private static void MarkDestroyed(GameObject obj)
		{
			obj.m_bDestroyed = true;
			foreach (Component component in obj.m_Components)
			{
				component.m_bDestroyed = true;
			}
			foreach (Transform child in obj.transform.m_Children)
			{
				MarkDestroyed(child.gameObject);
			}
		}
	}
}
