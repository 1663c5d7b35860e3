// Stand-in for the Unity player loop. Not a Unity type: the one static frame loop a host calls, and
// the content the host gives a level (Engine.levels) and the prefabs it hands in (Engine.prefabs).
// Engine.Step() runs one frame (Time, Awake/Start, FixedUpdate, Update, coroutines, Invoke, LateUpdate,
// end-of-frame coroutines, destroys, level loads).
// Everything runs on the thread that calls Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// ---- host settings ----

		// Seconds of game time one Step advances (Time.deltaTime before timeScale).
		public static float frameTime = 0.02f;

		// Folder of this machine under which Application's paths and PlayerPrefs live.
		public static string dataRoot = Environment.GetEnvironmentVariable("UNITY_STANDIN_DATA") is string s && s.Length > 0
			? s : System.IO.Path.Combine(System.IO.Path.GetTempPath(), "unity-standin");

		// What Application.platform answers: the player of the machine this runs on.
		public static RuntimePlatform platform = OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
			: OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

		// What a level holds: the host adds a level's objects here, by level name, as Unity would
		// load them from the scene file (scenes are not written; a level without one loads empty).
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();

		// The prefabs the game loads by name (Resources.Load): the host hands in a builder of each one's
		// objects, as it hands in levels (prefabs are not written either; one not handed in loads blank).
		public static Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();

		// ---- scene state ----

		internal static List<Transform> s_Roots = new List<Transform>();
		static List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static List<MonoBehaviour> s_PendingStart = new List<MonoBehaviour>();
		static List<Coroutine> s_Coroutines = new List<Coroutine>();
		static List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
		static float s_FixedTime;

		class InvokeEntry
		{
			public MonoBehaviour owner;
			public string name;
			public float time;
			public float repeat;
		}

		// ---- the frame ----

		public static void Step()
		{
			// Every frame advances by the same frameTime, however long the Step or the gap before
			// it took, whereas Unity measures the real time between frames for deltaTime.
			Time.Advance(frameTime);
			RunStarts();
			// Nothing limits how many fixed steps one frame catches up on, whereas Unity caps a
			// frame's advance, and so its FixedUpdate calls, with Time.maximumDeltaTime.
			while (s_FixedTime + Time.fixedDeltaTime <= Time.time)
			{
				s_FixedTime += Time.fixedDeltaTime;
				CallAll("FixedUpdate");
			}
			RunStarts();
			CallAll("Update");
			RunCoroutines(false);
			RunInvokes();
			CallAll("LateUpdate");
			RunCoroutines(true);
			RunDestroys();
			Application.RunLevelLoads();
			// Changed prefs are written to the file at the end of every frame that changed them,
			// whereas Unity writes PlayerPrefs only on PlayerPrefs.Save or when the application
			// quits.
			PlayerPrefs.SaveIfDirty();
		}

		static void RunStarts()
		{
			while (s_PendingStart.Count > 0)
			{
				MonoBehaviour[] list = s_PendingStart.ToArray();
				s_PendingStart.Clear();
				foreach (MonoBehaviour mb in list)
				{
					if (mb.m_Destroyed || mb.m_Started || !mb.m_EnableCalled)
					{
						continue;
					}
					mb.m_Started = true;
					object r = CallLifecycle(mb, "Start");
					if (r is IEnumerator && mb.m_GameObject.activeInHierarchy)
					{
						StartCoroutine(mb, (IEnumerator)r, "Start");
					}
				}
			}
		}

		static void CallAll(string method)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (!mb.m_Destroyed && mb.m_Started && mb.m_EnableCalled)
				{
					CallLifecycle(mb, method);
				}
			}
		}

		// ---- reflection ----

		static Dictionary<KeyValuePair<Type, string>, MethodInfo> s_Lifecycle = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// A parameterless method of the script's class or a base class up to MonoBehaviour, public or not.
		static MethodInfo FindMethod(Type type, string name)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
			MethodInfo m;
			if (!s_Lifecycle.TryGetValue(key, out m))
			{
				for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					m = t.GetMethod(name, Declared, null, Type.EmptyTypes, null);
				}
				s_Lifecycle[key] = m;
			}
			return m;
		}

		static object CallLifecycle(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			return m == null ? null : Call(mb, m, null);
		}

		// Calls and logs what it throws, as Unity does for script code.
		internal static object Call(object target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
			catch (Exception e)
			{
				Debug.LogException(e, target as Object);
				return null;
			}
		}

		// The method a message or string coroutine reaches: the overload whose parameter takes the value,
		// else a parameterless one; with no value, the parameterless one first.
		internal static MethodInfo FindMessageMethod(Type type, string name, object value, bool hasValue)
		{
			MethodInfo none = null;
			MethodInfo one = null;
			MethodInfo convertible = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(Declared))
				{
					if (m.Name != name || m.IsGenericMethodDefinition)
					{
						continue;
					}
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0)
					{
						none = none ?? m;
					}
					else if (ps.Length == 1)
					{
						Type pt = ps[0].ParameterType;
						if (value == null ? !pt.IsValueType : pt.IsInstanceOfType(value))
						{
							one = one ?? m;
						}
						else if (value is IConvertible && (pt.IsPrimitive || pt.IsEnum))
						{
							convertible = convertible ?? m;
						}
					}
				}
			}
			if (hasValue && value != null)
			{
				return one ?? convertible ?? none;
			}
			return none ?? one;
		}

		internal static object[] MessageArgs(MethodInfo m, object value)
		{
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 0)
			{
				return null;
			}
			Type pt = ps[0].ParameterType;
			if (value == null || pt.IsInstanceOfType(value))
			{
				return new object[] { value };
			}
			return new object[] { pt.IsEnum ? Enum.ToObject(pt, value) : Convert.ChangeType(value, pt) };
		}

		internal static T[] Cast<T>(Component[] list)
		{
			T[] r = new T[list.Length];
			for (int i = 0; i < list.Length; i++)
			{
				r[i] = (T)(object)list[i];
			}
			return r;
		}

		// ---- tree and lifecycle ----

		internal static void Register(GameObject go)
		{
			s_Roots.Add(go.m_Transform);
		}

		internal static void Detach(Transform t)
		{
			if ((object)t.m_Parent == null)
			{
				s_Roots.Remove(t);
			}
			else
			{
				t.m_Parent.m_Children.Remove(t);
			}
		}

		internal static void Attach(Transform t)
		{
			((object)t.m_Parent == null ? s_Roots : t.m_Parent.m_Children).Add(t);
		}

		// Every live GameObject, roots and their children depth first.
		internal static List<GameObject> AllObjects()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (Transform t in s_Roots)
			{
				Collect(t, list);
			}
			return list;
		}

		internal static List<GameObject> Roots()
		{
			return s_Roots.ConvertAll(t => t.m_GameObject);
		}

		static void Collect(Transform t, List<GameObject> list)
		{
			list.Add(t.m_GameObject);
			foreach (Transform c in t.m_Children)
			{
				Collect(c, list);
			}
		}

		internal static IEnumerable<Object> FindActive(Type type)
		{
			foreach (GameObject go in AllObjects())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				if (type.IsInstanceOfType(go))
				{
					yield return go;
				}
				foreach (Component c in go.m_Components.ToArray())
				{
					if (type.IsInstanceOfType(c) && (!(c is Behaviour) || ((Behaviour)c).m_Enabled))
					{
						yield return c;
					}
				}
			}
		}

		internal static void OnComponentAdded(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb == null)
			{
				return;
			}
			s_Behaviours.Add(mb);
			if (c.m_GameObject.m_ActiveNotified)
			{
				Activate(mb);
			}
		}

		static void Activate(MonoBehaviour mb)
		{
			if (!mb.m_Awoken)
			{
				mb.m_Awoken = true;
				CallLifecycle(mb, "Awake");
			}
			if (mb.m_Enabled && !mb.m_EnableCalled && !mb.m_Destroyed && mb.m_GameObject.m_ActiveNotified)
			{
				mb.m_EnableCalled = true;
				CallLifecycle(mb, "OnEnable");
				if (!mb.m_Started)
				{
					s_PendingStart.Add(mb);
				}
			}
		}

		static void Deactivate(MonoBehaviour mb, bool stopCoroutines)
		{
			if (mb.m_EnableCalled)
			{
				mb.m_EnableCalled = false;
				CallLifecycle(mb, "OnDisable");
			}
			if (stopCoroutines)
			{
				StopCoroutines(mb, c => true);
			}
		}

		internal static void OnEnabledChanged(MonoBehaviour mb)
		{
			if ((object)mb.m_GameObject == null || !mb.m_GameObject.m_ActiveNotified || !mb.m_Awoken)
			{
				return;
			}
			if (mb.m_Enabled)
			{
				Activate(mb);
			}
			else
			{
				Deactivate(mb, false);
			}
		}

		// Tells the components of go and its children about a change of activeInHierarchy.
		internal static void RefreshActive(GameObject go)
		{
			if (go.m_Destroyed)
			{
				return;
			}
			bool now = go.activeInHierarchy;
			if (now != go.m_ActiveNotified)
			{
				go.m_ActiveNotified = now;
				foreach (Component c in go.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if ((object)mb == null || mb.m_Destroyed)
					{
						continue;
					}
					if (now)
					{
						Activate(mb);
					}
					else
					{
						Deactivate(mb, true);
					}
					if (go.m_ActiveNotified != now)
					{
						return;
					}
				}
			}
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
			{
				RefreshActive(child.m_GameObject);
			}
		}

		// ---- destroy ----

		internal static void QueueDestroy(Object obj, float t)
		{
			s_Destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void RunDestroys()
		{
			List<Object> due = new List<Object>();
			for (int i = 0; i < s_Destroys.Count; i++)
			{
				if (s_Destroys[i].Value <= Time.time)
				{
					due.Add(s_Destroys[i].Key);
					s_Destroys.RemoveAt(i--);
				}
			}
			foreach (Object o in due)
			{
				DestroyNow(o);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.m_Destroyed)
			{
				return;
			}
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if ((object)go != null)
			{
				List<GameObject> tree = new List<GameObject>();
				Collect(go.m_Transform, tree);
				foreach (GameObject g in tree)
				{
					DisableForDestroy(g);
				}
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.m_Components.ToArray())
					{
						DestroyComponent(c);
					}
					g.m_Destroyed = true;
				}
				Detach(go.m_Transform);
			}
			else if ((object)comp != null)
			{
				if (comp is Transform)
				{
					Debug.LogError("Can't destroy Transform component of '" + comp.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
					return;
				}
				if (comp is MonoBehaviour)
				{
					Deactivate((MonoBehaviour)comp, true);
				}
				DestroyComponent(comp);
				if ((object)comp.m_GameObject != null)
				{
					comp.m_GameObject.m_Components.Remove(comp);
				}
			}
			else
			{
				obj.m_Destroyed = true;
			}
		}

		static void DisableForDestroy(GameObject g)
		{
			foreach (Component c in g.m_Components.ToArray())
			{
				if (c is MonoBehaviour)
				{
					Deactivate((MonoBehaviour)c, true);
				}
			}
		}

		static void DestroyComponent(Component c)
		{
			if (c.m_Destroyed)
			{
				return;
			}
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null)
			{
				if (mb.m_Awoken)
				{
					CallLifecycle(mb, "OnDestroy");
				}
				s_Behaviours.Remove(mb);
				StopCoroutines(mb, x => true);
				CancelInvoke(mb, null);
			}
			c.m_Destroyed = true;
		}

		// ---- Instantiate ----

		internal static Object Clone(Object original)
		{
			GameObject srcRoot = original as GameObject;
			if ((object)srcRoot == null && original is Component)
			{
				srcRoot = ((Component)original).m_GameObject;
			}
			if ((object)srcRoot == null)
			{
				return original.CloneAsset();
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(srcRoot, map);
			copy.name = srcRoot.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields(pair.Key, pair.Value, map);
				}
			}
			Transform t = copy.m_Transform;
			t.localPosition = srcRoot.m_Transform.position;
			t.localRotation = srcRoot.m_Transform.rotation;
			t.localScale = srcRoot.m_Transform.localScale;
			s_Roots.Add(t);
			RefreshActive(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject dst = new GameObject(src.name, true);
			dst.tag = src.tag;
			dst.layer = src.layer;
			dst.m_ActiveSelf = src.m_ActiveSelf;
			map[src] = dst;
			map[src.m_Transform] = dst.m_Transform;
			foreach (Component c in src.m_Components)
			{
				if (c is Transform)
				{
					continue;
				}
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.m_GameObject = dst;
				if (c is Behaviour)
				{
					((Behaviour)cc).m_Enabled = ((Behaviour)c).m_Enabled;
				}
				dst.m_Components.Add(cc);
				map[c] = cc;
				if (cc is MonoBehaviour)
				{
					s_Behaviours.Add((MonoBehaviour)cc);
				}
			}
			foreach (Transform child in src.m_Transform.m_Children)
			{
				GameObject cg = CopyTree(child.m_GameObject, map);
				Transform ct = cg.m_Transform;
				ct.m_Parent = dst.m_Transform;
				ct.localPosition = child.localPosition;
				ct.localRotation = child.localRotation;
				ct.localScale = child.localScale;
				dst.m_Transform.m_Children.Add(ct);
			}
			return dst;
		}

		// Game scripts: public fields, as Unity serializes them. Scripts of the stand-ins
		// (NGUI...): private fields too, as their real ones are serialized. Engine components: every field.
		static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map)
		{
			bool script = src is MonoBehaviour;
			for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				bool standIn = t.Assembly == typeof(Engine).Assembly;
				foreach (FieldInfo f in t.GetFields(Declared))
				{
					if (script && !Serialized(f, standIn))
					{
						continue;
					}
					bool ok;
					object v = script ? CopyValue(f.GetValue(src), f.FieldType, map, 0, out ok) : Remap(f.GetValue(src), map, out ok);
					if (ok)
					{
						f.SetValue(dst, v);
					}
				}
			}
		}

		static bool Serialized(FieldInfo f, bool anyAccess)
		{
			// For a game script, anyAccess is false, so only public fields are copied. Unity also
			// serializes private fields marked SerializeField; here an instantiated copy does not
			// get them and keeps the values its constructor and field initializers set.
			return (anyAccess || f.IsPublic) && !f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false);
		}

		static object Remap(object v, Dictionary<Object, Object> map, out bool ok)
		{
			ok = true;
			Object o = v as Object;
			Object m;
			return (object)o != null && map.TryGetValue(o, out m) ? m : v;
		}

		static object CopyValue(object v, Type ft, Dictionary<Object, Object> map, int depth, out bool ok)
		{
			ok = true;
			if (typeof(Object).IsAssignableFrom(ft))
			{
				return Remap(v, map, out ok);
			}
			if (typeof(Delegate).IsAssignableFrom(ft) || ft.IsInterface || ft == typeof(object) || ft.IsPointer)
			{
				ok = false;
				return null;
			}
			if (v == null || ft.IsValueType || v is string)
			{
				return v;
			}
			bool ignored;
			if (ft.IsArray)
			{
				Array a = (Array)v;
				Type et = ft.GetElementType();
				Array n = Array.CreateInstance(et, a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					n.SetValue(CopyValue(a.GetValue(i), et, map, depth + 1, out ignored), i);
				}
				return n;
			}
			if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type et = ft.GetGenericArguments()[0];
				IList n = (IList)Activator.CreateInstance(ft);
				foreach (object item in (IList)v)
				{
					n.Add(CopyValue(item, et, map, depth + 1, out ignored));
				}
				return n;
			}
			if (ft.IsGenericType || ft.IsAbstract || !ft.IsDefined(typeof(SerializableAttribute), false) || depth > 7)
			{
				ok = false;
				return null;
			}
			object copy = Activator.CreateInstance(v.GetType(), true);
			for (Type t = v.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(Declared))
				{
					if (Serialized(f, false))
					{
						object fv = CopyValue(f.GetValue(v), f.FieldType, map, depth + 1, out ok);
						if (ok)
						{
							f.SetValue(copy, fv);
						}
					}
				}
			}
			ok = true;
			return copy;
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if ((object)owner.m_GameObject != null && !owner.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.m_Owner = owner;
			co.m_MethodName = methodName;
			co.m_Stack.Push(routine);
			s_Coroutines.Add(co);
			Advance(co);
			return co;
		}

		// Runs the coroutine up to its next wait.
		static void Advance(Coroutine co)
		{
			while (!co.m_Done)
			{
				IEnumerator top = co.m_Stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e, co.m_Owner);
					Finish(co);
					return;
				}
				if (!moved)
				{
					co.m_Stack.Pop();
					if (co.m_Stack.Count == 0)
					{
						Finish(co);
					}
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator)
				{
					co.m_Stack.Push((IEnumerator)y);
					continue;
				}
				co.m_Wait = y;
				co.m_WaitFrame = Time.frameCount;
				WaitForSeconds w = y as WaitForSeconds;
				co.m_WaitUntil = w == null ? 0f : Time.time + w.m_Seconds;
				return;
			}
		}

		static void Finish(Coroutine co)
		{
			co.m_Done = true;
			s_Coroutines.Remove(co);
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			object w = co.m_Wait;
			if (w is WaitForEndOfFrame)
			{
				return endOfFrame;
			}
			if (endOfFrame)
			{
				return false;
			}
			if (w is WaitForSeconds)
			{
				return Time.time >= co.m_WaitUntil;
			}
			if (w is Coroutine)
			{
				return ((Coroutine)w).m_Done;
			}
			if (w is AsyncOperation)
			{
				return ((AsyncOperation)w).isDone;
			}
			if (w is WWW)
			{
				return ((WWW)w).isDone;
			}
			return Time.frameCount > co.m_WaitFrame;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (!co.m_Done && Ready(co, endOfFrame))
				{
					Advance(co);
				}
			}
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if ((object)co.m_Owner == owner && match(co))
				{
					Finish(co);
				}
			}
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour owner, string name, float time, float repeat)
		{
			InvokeEntry e = new InvokeEntry();
			e.owner = owner;
			e.name = name;
			e.time = Time.time + time;
			e.repeat = repeat;
			s_Invokes.Add(e);
		}

		internal static void CancelInvoke(MonoBehaviour owner, string name)
		{
			s_Invokes.RemoveAll(e => (object)e.owner == owner && (name == null || e.name == name));
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in s_Invokes.ToArray())
			{
				if (e.time > Time.time || !s_Invokes.Contains(e))
				{
					continue;
				}
				if (e.repeat > 0f)
				{
					e.time += e.repeat;
				}
				else
				{
					s_Invokes.Remove(e);
				}
				MethodInfo m = FindMethod(e.owner.GetType(), e.name);
				if (m == null)
				{
					Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.name + " couldn't be called.");
					continue;
				}
				Call(e.owner, m, null);
			}
		}
	}

	// SendMessage: by name, on the active object's scripts.
	static class Messages
	{
		static bool Deliver(GameObject go, string methodName, object value, bool hasValue)
		{
			bool received = false;
			if (!go.activeInHierarchy)
			{
				return false;
			}
			foreach (Component c in go.m_Components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.m_Destroyed)
				{
					continue;
				}
				MethodInfo m = Engine.FindMessageMethod(c.GetType(), methodName, value, hasValue);
				if (m != null)
				{
					received = true;
					object[] args;
					try
					{
						args = Engine.MessageArgs(m, value);
					}
					catch (Exception)
					{
						Debug.LogError("Failed to call function " + methodName + " of class " + c.GetType().Name);
						continue;
					}
					Engine.Call(c, m, args);
				}
			}
			return received;
		}

		static void NoReceiver(bool received, string methodName, SendMessageOptions options)
		{
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		internal static void Send(GameObject go, string methodName, object value, bool hasValue, SendMessageOptions options)
		{
			bool received = Deliver(go, methodName, value, hasValue);
			NoReceiver(received || !go.activeInHierarchy, methodName, options);
		}
	}
}
