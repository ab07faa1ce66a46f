// Part of the UnityEngine stand-in (the engine can't run here): the player loop. It keeps the live
// objects, calls Awake, OnEnable, Start, FixedUpdate, Update and LateUpdate as Unity does, runs
// coroutines and Invoke, destroys objects at the end of the frame and loads scenes. The host
// (example/) and the tests drive it with Frame(); nothing in it is part of Unity's own API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>
	/// A static player loop: Frame runs Start, one FixedUpdate, a physics step, Update, due
	/// Invokes, coroutines, LateUpdate and end-of-frame coroutines, then timed and queued destroys,
	/// with SceneManager.LoadPending called before and after. Script messages are found by name
	/// through reflection and cached per type, and an exception thrown by a script is added to
	/// Errors and logged while the frame goes on. Build holds Awake back until a whole tree exists,
	/// and Clone builds inside it so that Instantiate copies fields before any Awake runs.
	/// </summary>
	public static class EngineLoop
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Component> components = new List<Component>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<KeyValuePair<Object, float>> delayedDestroys = new List<KeyValuePair<Object, float>>();
		static readonly List<Component> pendingAwake = new List<Component>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static int assetMode, buildDepth;

		/// <summary>Every exception thrown by a game script, as Unity logs them and goes on.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		class InvokeEntry { public MonoBehaviour target; public string method; public float due, rate; }

		/// <summary>Runs one frame of dt seconds of unscaled time.</summary>
		public static void Frame(float dt)
		{
			SceneManager.LoadPending(true);
			Time.Advance(dt);
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.started && mb.isActiveAndEnabled) { mb.started = true; Run(mb, "Start"); }
			// FixedUpdate runs exactly once per frame and physics steps by that frame's deltaTime,
			// whereas Unity runs FixedUpdate zero or more times per frame on a fixed timestep.
			foreach (MonoBehaviour mb in Behaviours()) if (mb.started && mb.isActiveAndEnabled) Call(mb, "FixedUpdate", null, false);
			Physics.Step(Time.deltaTime);
			foreach (MonoBehaviour mb in Behaviours()) if (mb.started && mb.isActiveAndEnabled) Call(mb, "Update", null, false);
			RunInvokes();
			StepCoroutines(false);
			foreach (MonoBehaviour mb in Behaviours()) if (mb.started && mb.isActiveAndEnabled) Call(mb, "LateUpdate", null, false);
			StepCoroutines(true);
			for (int i = delayedDestroys.Count - 1; i >= 0; i--)
				if (delayedDestroys[i].Value <= Time.time) { Object o = delayedDestroys[i].Key; delayedDestroys.RemoveAt(i); Object.Destroy(o); }
			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(o);
			}
			SceneManager.LoadPending();
		}

		/// <summary>Runs frames at 60 per second for the given seconds of unscaled time.</summary>
		public static void Run(float seconds)
		{
			int frames = Mathf.Max(1, Mathf.RoundToInt(seconds * 60f));
			for (int i = 0; i < frames; i++) Frame(1f / 60f);
		}

		/// <summary>The player quits: every active script hears OnApplicationQuit.</summary>
		public static void Quit()
		{
			foreach (MonoBehaviour mb in Behaviours()) if (mb.gameObject.activeInHierarchy) Call(mb, "OnApplicationQuit", null, false);
		}

		/// <summary>Destroys every object and forgets all state, for a fresh start in tests.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
			objects.Clear(); components.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear();
			delayedDestroys.Clear(); pendingAwake.Clear(); Errors.Clear();
			Time.Reset();
			Input.Reset();
			SceneManager.Reset();
			PlayerPrefs.Reload();
		}

		/// <summary>Builds objects whose fields are set before Awake, as a scene or prefab in the editor.</summary>
		public static void Build(Action build)
		{
			buildDepth++;
			try { build(); }
			finally { buildDepth--; }
			if (buildDepth == 0) AwakePending();
		}

		/// <summary>Builds an asset (a prefab): it takes no part in the loop until it is instantiated.</summary>
		public static GameObject Asset(Func<GameObject> build)
		{
			assetMode++;
			try { return build(); }
			finally { assetMode--; }
		}

		static void AwakePending()
		{
			List<Component> list = new List<Component>(pendingAwake);
			pendingAwake.Clear();
			foreach (Component c in list) Awaken(c);
		}

		internal static void Register(GameObject go) { if (!go.isAsset) objects.Add(go); }

		internal static void ComponentAdded(Component c)
		{
			if (c.gameObject.isAsset) return;
			components.Add(c);
			if (buildDepth > 0) pendingAwake.Add(c); else Awaken(c);
		}

		static void Awaken(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.destroyed || mb.awoken || !mb.gameObject.activeInHierarchy) return;
			mb.awoken = true;
			Run(mb, "Awake");
			if (mb.enabledValue && !mb.destroyed && mb.gameObject.activeInHierarchy) Run(mb, "OnEnable");
		}

		internal static void ActiveChanged(GameObject go, bool active)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed) continue;
				if (active)
				{
					if (!mb.awoken) { if (buildDepth > 0) { if (!pendingAwake.Contains(mb)) pendingAwake.Add(mb); } else Awaken(mb); }
					else if (mb.enabledValue) Run(mb, "OnEnable");
				}
				else if (mb.awoken)
				{
					if (mb.enabledValue) Run(mb, "OnDisable");
					StopCoroutines(mb, co => true);
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, active);
		}

		internal static void EnabledChanged(Behaviour b, bool enabled)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || !mb.awoken) return;
			Run(mb, enabled ? "OnEnable" : "OnDisable");
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed && !mb.gameObject.isAsset) yield return mb;
		}

		internal static IEnumerable<GameObject> SceneObjects()
		{
			foreach (GameObject go in objects.ToArray()) if (!go.destroyed) yield return go;
		}

		internal static IEnumerable<Object> FindAll(Type type)
		{
			if (type == typeof(GameObject) || type == typeof(Object))
			{
				foreach (GameObject go in SceneObjects()) if (go.activeInHierarchy) yield return go;
				yield break;
			}
			foreach (Component c in components.ToArray())
				if (!c.destroyed && type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy) yield return c;
		}

		static MethodInfo Find(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length <= 1 && !mi.IsGenericMethod) { m = mi; break; }
			methods[key] = m;
			return m;
		}

		/// <summary>Calls a method by name as Unity's messages do; answers whether it was found.</summary>
		internal static bool Call(MonoBehaviour mb, string name, object arg, bool message)
		{
			MethodInfo m = Find(mb.GetType(), name);
			if (m == null) return false;
			object result = Invoke(mb, m, arg);
			if (result is IEnumerator e && mb.gameObject.activeInHierarchy) StartCoroutine(mb, e, name);
			return true;
		}

		static void Run(MonoBehaviour mb, string name) { Call(mb, name, null, false); }

		internal static object Invoke(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo m = Find(mb.GetType(), name);
			if (m == null) { Debug.LogError("Trying to call " + name + " on " + mb.name + ": no such method"); return null; }
			return Invoke(mb, m, arg);
		}

		static object Invoke(MonoBehaviour mb, MethodInfo m, object arg)
		{
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0) return m.Invoke(mb, null);
				if (arg == null && ps[0].ParameterType.IsValueType) arg = Activator.CreateInstance(ps[0].ParameterType);
				return m.Invoke(mb, new[] { arg });
			}
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			catch (Exception e) { LogException(e); }
			return null;
		}

		public static void LogException(Exception e)
		{
			Errors.Add(e);
			Debug.LogException(e);
		}

		// Coroutines: the first step runs at once, the rest after Update each frame.
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine co = new Coroutine(owner, routine, methodName);
			coroutines.Add(co);
			Step(co, false);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (co.owner == owner && match(co)) { co.done = true; coroutines.Remove(co); }
		}

		static void StepCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) { coroutines.Remove(co); continue; }
				if (co.owner == null || !co.owner.gameObject.activeInHierarchy) { co.done = true; coroutines.Remove(co); continue; }
				if (co.waitEndOfFrame != endOfFrame || (!endOfFrame && co.started == Time.frameCount)) continue;
				Step(co, endOfFrame);
			}
		}

		static void Step(Coroutine co, bool endOfFrame)
		{
			object w = co.waitingFor;
			if (w is WaitForSeconds ws) { if (Time.time < co.resumeAt) return; }
			else if (w is WaitForSecondsRealtime) { if (Time.realtimeSinceStartup < co.resumeAt) return; }
			else if (w is CustomYieldInstruction cy) { if (cy.keepWaiting) return; }
			else if (w is Coroutine other) { if (!other.done) return; }
			else if (w is AsyncOperation op) { if (!op.isDone) return; }
			co.started = Time.frameCount;
			co.waitingFor = null; co.waitEndOfFrame = false;
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { LogException(e); moved = false; co.stack.Clear(); }
				if (co.done) return;
				if (!moved)
				{
					if (co.stack.Count > 0) co.stack.Pop();
					if (co.stack.Count == 0) { co.done = true; coroutines.Remove(co); return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { co.stack.Push(nested); continue; }
				co.waitingFor = y;
				if (y is WaitForSeconds s) co.resumeAt = Time.time + s.seconds;
				else if (y is WaitForSecondsRealtime r) co.resumeAt = Time.realtimeSinceStartup + r.waitTime;
				else if (y is WaitForEndOfFrame) co.waitEndOfFrame = true;
				return;
			}
		}

		internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate)
		{
			invokes.Add(new InvokeEntry { target = mb, method = name, due = Time.time + Mathf.Max(0f, time), rate = rate });
		}
		internal static void CancelInvoke(MonoBehaviour mb, string name) { invokes.RemoveAll(i => i.target == mb && (name == null || i.method == name)); }

		static void RunInvokes()
		{
			foreach (InvokeEntry e in invokes.ToArray())
			{
				if (!invokes.Contains(e) || e.due > Time.time) continue;
				if (e.target == null) { invokes.Remove(e); continue; }
				if (e.rate > 0f) e.due += e.rate; else invokes.Remove(e);
				if (e.target.gameObject.activeInHierarchy || e.rate <= 0f) Invoke(e.target, e.method, null);
			}
		}

		internal static void QueueDestroy(Object o) { if (!destroyQueue.Contains(o)) destroyQueue.Add(o); }
		internal static void DestroyLater(Object o, float t) { delayedDestroys.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }

		internal static void DestroyNow(Object o)
		{
			if (o == null) return;
			if (o is GameObject go)
			{
				if (go.activeInHierarchy) ActiveChanged(go, false);
				if (go.transform.parentValue != null) go.transform.parentValue.children.Remove(go.transform);
				DestroyTree(go);
			}
			else if (o is Component c) DestroyComponent(c, true);
			else o.destroyed = true;
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) DestroyComponent(c, false);
			go.destroyed = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.children.ToArray()) DestroyTree(child.gameObject);
		}

		static void DestroyComponent(Component c, bool alone)
		{
			if (c is MonoBehaviour mb)
			{
				if (alone && mb.awoken && mb.enabledValue && mb.gameObject.activeInHierarchy) Run(mb, "OnDisable");
				if (mb.awoken) Run(mb, "OnDestroy");
				StopCoroutines(mb, co => true);
				CancelInvoke(mb, null);
			}
			c.destroyed = true;
			components.Remove(c);
			if (alone) c.gameObject.components.Remove(c);
		}

		// Instantiate: clones the whole hierarchy with its components; serialized fields are copied
		// and references inside the clone point at the clone's own objects, as in Unity.
		internal static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
			{
				Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
				CopyFields(original, copy, new Dictionary<Object, Object>(), 0);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = null;
			int oldAsset = assetMode;
			assetMode = 0;
			Build(() =>
			{
				clone = CloneTree(source, map);
				clone.name = source.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in new List<KeyValuePair<Object, Object>>(map))
					if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map, 0);
				if (parent != null) clone.transform.SetParent(parent, worldSpace && !position.HasValue);
				if (position.HasValue) { clone.transform.position = position.Value; clone.transform.rotation = rotation.Value; }
			});
			assetMode = oldAsset;
			return original is GameObject ? (Object)clone : map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name, source.transform is RectTransform);
			go.tag = source.tag; go.layer = source.layer; go.activeSelfValue = source.activeSelfValue;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.CopyFrom(source.transform);
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.gameObjectValue = go;
				if (c is Behaviour b) ((Behaviour)copy).enabledValue = b.enabledValue;
				go.components.Add(copy);
				map[c] = copy;
				ComponentAdded(copy);
			}
			foreach (Transform child in source.transform.children)
				CloneTree(child.gameObject, map).transform.SetParent(go.transform, false);
			return go;
		}

		static bool Serialized(FieldInfo f, bool engineType)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || (f.Attributes & FieldAttributes.NotSerialized) != 0) return false;
			if (typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
			// Fields from UnityEngine.Events, such as a UnityEvent, are not copied and stay as the
			// new instance's constructor left them, whereas Unity's Instantiate copies them with
			// their persistent listeners.
			if (f.FieldType.Namespace == "UnityEngine.Events") return false;
			return engineType || f.IsPublic || f.IsDefined(typeof(SerializeField), true);
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				bool engineType = t.Namespace != null && t.Namespace.StartsWith("UnityEngine");
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Serialized(f, engineType)) f.SetValue(to, CopyValue(f.GetValue(from), map, depth));
			}
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
			if (v is Object o) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			// Past depth 7 a nested class or collection is shared with the original rather than
			// copied; Unity copies serialized data and has its own, deeper limit.
			if (depth > 7) return v;
			if (v is Array a)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
				return copy;
			}
			if (v is IList l && v.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object item in l) copy.Add(CopyValue(item, map, depth + 1));
				return copy;
			}
			Type type = v.GetType();
			if (type.IsDefined(typeof(SerializableAttribute), false) && (type.IsValueType || type.GetConstructor(Type.EmptyTypes) != null))
			{
				object copy = type.IsValueType ? v : Activator.CreateInstance(type);
				// A struct comes back as the same boxed value, so Object references inside a
				// [Serializable] struct still point into the original; Unity remaps them to the
				// clone's objects as it does in classes.
				if (type.IsValueType) return v;
				CopyFields(v, copy, map, depth + 1);
				return copy;
			}
			return v;
		}
	}
}
