// Stand-in for the Unity engine (not Unity's code): the player loop, messages, coroutines, Invoke,
// deferred Destroy, scene loading and Instantiate's copy of a hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	internal static class World
	{
		internal class Pending { public MonoBehaviour owner; public string method; public float at; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Pending> invokes = new List<Pending>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<GameObject> deferred;
		internal static bool buildingPrefab;
		internal static string pendingScene;
		internal static int frame;

		internal static void Reset()
		{
			foreach (var go in objects) { go.destroyed = true; foreach (var c in go.components) c.destroyed = true; }
			objects = new List<GameObject>(); behaviours = new List<MonoBehaviour>();
			coroutines = new List<Coroutine>(); invokes = new List<Pending>(); destroyQueue = new List<Object>();
			deferred = null; buildingPrefab = false; pendingScene = null; frame = 0;
		}

		internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed && !g.IsAsset).ToList(); }
		internal static IEnumerable<GameObject> Roots() { return Live().Where(g => g.transform.parent == null); }

		internal static List<MonoBehaviour> Behaviours(GameObject go, bool children)
		{
			var list = go.components.OfType<MonoBehaviour>().Where(b => !b.destroyed).ToList();
			if (children) foreach (var c in go.transform.children.ToList()) list.AddRange(Behaviours(c.gameObject, true));
			return list;
		}

		// Awake and OnEnable for the behaviours of an object and its children that are now active.
		internal static void Wake(GameObject go)
		{
			if (go.IsAsset || buildingPrefab) return;
			if (deferred != null) { deferred.Add(go); return; }
			foreach (var b in Behaviours(go, true))
			{
				if (b.destroyed || !b.gameObject.activeInHierarchy) continue;
				if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
				if (b.enabled && !b.enabledCalled && !b.destroyed && b.gameObject.activeInHierarchy)
				{
					b.enabledCalled = true;
					Call(b, "OnEnable");
				}
			}
		}

		internal static void Disabled(MonoBehaviour b, bool stopCoroutines = true)
		{
			if (stopCoroutines) StopCoroutines(c => c.owner == b);
			if (!b.enabledCalled) return;
			b.enabledCalled = false;
			Call(b, "OnDisable");
		}

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name, int args = -1)
		{
			string key = type.FullName + ":" + name + ":" + args;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (var t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && (args < 0 || x.GetParameters().Length == args));
			return methods[key] = m;
		}

		// Sends a message as Unity does: a missing method is skipped, a thrown exception is logged.
		internal static void Call(MonoBehaviour b, string name, params object[] args)
		{
			var m = FindMethod(b.GetType(), name);
			if (m == null) return;
			try { m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}

		internal static void Frame()
		{
			foreach (var go in Live())
			{
				var rb = go.GetComponent<Rigidbody2D>();
				// A Rigidbody2D here only moves by its velocity times deltaTime once per frame,
				// before Update, with no gravity, drag or collisions, whereas Unity simulates
				// physics in fixed time steps.
				if (rb != null && go.activeInHierarchy) go.transform.position += (Vector3)(rb.velocity * Time.deltaTime);
			}
			bool any = true;
			while (any)
			{
				any = false;
				foreach (var b in behaviours.ToList())
					if (!b.started && b.awoken && !b.destroyed && !b.destroyPending && !b.gameObject.destroyPending && b.isActiveAndEnabled)
					{
						b.started = true; any = true;
						Call(b, "Start");
					}
			}
			foreach (var b in behaviours.ToList())
				if (b.started && !b.destroyed && b.isActiveAndEnabled) Call(b, "Update");
			foreach (var c in coroutines.ToList())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
				if (Ready(c)) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
			foreach (var p in invokes.Where(p => p.at <= Time.time).ToList())
			{
				invokes.Remove(p);
				if (!p.owner.destroyed)
				{
					var m = FindMethod(p.owner.GetType(), p.method, 0);
					try { m.Invoke(p.owner, null); }
					catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
				}
			}
			foreach (var b in behaviours.ToList())
				if (b.started && !b.destroyed && b.isActiveAndEnabled) Call(b, "LateUpdate");
			while (destroyQueue.Count > 0)
			{
				var o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(o);
			}
			if (pendingScene != null) LoadNow();
			Input.EndFrame();
			Time.time += Time.deltaTime;
			frame++;
		}


		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine, method = method };
			c.stack.Push(routine);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(Func<Coroutine, bool> match)
		{
			foreach (var c in coroutines.Where(match).ToList()) c.done = true;
		}

		static bool Ready(Coroutine c)
		{
			if (c.waitFrame == frame) return false;
			var www = c.waitFor as WWW;
			if (www != null) return www.isDone;
			var co = c.waitFor as Coroutine;
			if (co != null) return co.done;
			// Any other yielded value, WaitForSeconds and WaitForEndOfFrame included, resumes on
			// the next frame here, whereas Unity holds WaitForSeconds for its time and resumes
			// WaitForEndOfFrame at the end of the same frame.
			return true;
		}

		static void Step(Coroutine c)
		{
			while (!c.done)
			{
				var top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); c.done = true; return; }
				if (c.done) return;
				if (!more)
				{
					c.stack.Pop();
					if (c.stack.Count == 0) { c.done = true; return; }
					continue;
				}
				var y = top.Current;
				if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
				c.waitFor = y;
				c.waitFrame = frame;
				return;
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			var go = obj as GameObject;
			if (go != null)
			{
				var all = Behaviours(go, true);
				foreach (var b in all) Disabled(b);
				foreach (var b in all) if (b.awoken) Call(b, "OnDestroy");
				Forget(go);
				if (go.transform._parent != null) go.transform._parent.children.Remove(go.transform);
				return;
			}
			var comp = obj as Component;
			if (comp != null)
			{
				var b = comp as MonoBehaviour;
				if (b != null) { Disabled(b); if (b.awoken) Call(b, "OnDestroy"); behaviours.Remove(b); }
				comp.gameObject.components.Remove(comp);
			}
			obj.destroyed = true;
		}

		static void Forget(GameObject go)
		{
			foreach (var c in go.transform.children.ToList()) Forget(c.gameObject);
			foreach (var c in go.components) { c.destroyed = true; if (c is MonoBehaviour) behaviours.Remove((MonoBehaviour)c); }
			invokes.RemoveAll(p => p.owner.gameObject == go);
			go.destroyed = true;
			objects.Remove(go);
		}

		static void LoadNow()
		{
			var name = pendingScene;
			pendingScene = null;
			foreach (var root in Roots().Where(r => !r.kept).ToList()) DestroyNow(root);
			var kept = Roots().ToList();
			SceneManager.active = new Scene(name);
			// The new scene's objects are whatever Host.SceneBuilder creates for its name, and
			// none when it is unset, unlike Unity, which loads the scene's saved contents.
			Build(() => { if (Host.SceneBuilder != null) Host.SceneBuilder(name); });
			SceneManager.Loaded(SceneManager.active);
			foreach (var root in kept.Where(r => !r.destroyed))
				foreach (var b in Behaviours(root, true))
					if (b.isActiveAndEnabled) Call(b, "OnLevelWasLoaded", SceneManager.active.buildIndex);
		}

		// Objects created inside build get their Awake/OnEnable once all of them exist, as a scene load does.
		internal static void Build(Action build)
		{
			var outer = deferred;
			deferred = new List<GameObject>();
			var list = deferred;
			try { build(); }
			finally { deferred = outer; }
			foreach (var go in list) if (!go.destroyed) Wake(go);
		}

		// Instantiate: copies the hierarchy, its components' serialized fields, and points references into
		// the original at their copies.
		internal static Object Clone(Object original, Transform parent, Action<Transform> place = null)
		{
			var srcGo = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>();
			var wasBuilding = buildingPrefab;
			buildingPrefab = true;
			GameObject copy;
			try { copy = CloneTree(srcGo, map); }
			finally { buildingPrefab = wasBuilding; }
			foreach (var pair in map.ToList())
				if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			copy.name = srcGo.name + "(Clone)";
			if (parent != null) { copy.transform._parent = parent; parent.children.Add(copy.transform); }
			if (place != null) place(copy.transform);
			Wake(copy);
			return original is GameObject ? copy : (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
		{
			var go = new GameObject(src.name);
			go.asset = false;
			go.tag = src.tag; go.layer = src.layer; go._active = src._active;
			map[src] = go;
			foreach (var c in src.components)
			{
				var n = c is Transform ? (c is RectTransform ? go.AddInternal(typeof(RectTransform), false) : go.transform)
					: go.AddInternal(c.GetType(), false);
				map[c] = n;
				if (c is Transform) ((Transform)n).CopyFrom((Transform)c);
			}
			foreach (var child in src.transform.children)
			{
				var cg = CloneTree(child.gameObject, map);
				cg.transform._parent = go.transform;
				go.transform.children.Add(cg.transform);
			}
			return go;
		}

		static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			if (src is Transform) return;
			if (src is Behaviour) ((Behaviour)dst).CopyEnabled((Behaviour)src);
			for (var t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Serialized(f, src is MonoBehaviour)) f.SetValue(dst, CopyValue(f.GetValue(src), map));
		}

		static bool Serialized(FieldInfo f, bool script)
		{
			if (f.IsInitOnly || f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
			return !script || (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && Serializable(f.FieldType);
		}

		// The field types Unity's serializer keeps; a script's field of any other type keeps its initial value.
		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return Serializable(t.GetElementType());
			if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0]);
			return t.Namespace == "UnityEngine" || t.IsSerializable && t.Assembly != typeof(object).Assembly;
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
			object mapped;
			if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
			var type = v.GetType();
			if (type.IsArray)
			{
				var a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(CopyValue(a.GetValue(i), map), i);
				return a;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (IList)Activator.CreateInstance(type);
				foreach (var e in (IList)v) list.Add(CopyValue(e, map));
				return list;
			}
			if (!type.IsValueType && Serializable(type))
			{
				var o = FormatterServices.GetUninitializedObject(type);
				for (var t = type; t != null; t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(o, CopyValue(f.GetValue(v), map));
				return o;
			}
			return v;
		}
	}
}
