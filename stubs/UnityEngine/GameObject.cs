// Stand-in for the Unity engine (not Unity's code): GameObject, Component, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, asset, _active = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			asset = World.buildingPrefab;
			World.objects.Add(this);
			AddInternal(typeof(Transform), false);
			foreach (var t in components) AddInternal(t, false);
			World.Wake(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return _active; } }
		public bool activeInHierarchy
		{
			get
			{
				if (!_active) return false;
				var p = transform.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}
		internal bool IsAsset { get { return transform.root.gameObject.asset; } }

		public void SetActive(bool value)
		{
			if (_active == value) return;
			var before = World.Behaviours(this, true).Where(b => b.gameObject.activeInHierarchy).ToList();
			_active = value;
			if (value) World.Wake(this);
			else foreach (var b in before) World.Disabled(b);
		}


		internal Component AddInternal(Type type, bool wake)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			if (type == typeof(RectTransform) && components.Count > 0 && components[0].GetType() == typeof(Transform))
			{
				var old = (Transform)components[0];
				((Transform)c).CopyFrom(old);
				c.gameObject = this;
				components[0] = c;
				return c;
			}
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour) World.behaviours.Add((MonoBehaviour)c);
			if (wake) World.Wake(this);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddInternal(typeof(T), true); }

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>(false).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var found = new List<T>();
			if (!includeInactive && !activeInHierarchy) return found.ToArray();
			found.AddRange(GetComponents<T>());
			foreach (var c in transform.children.ToList()) found.AddRange(c.gameObject.GetComponentsInChildren<T>(includeInactive));
			return found.ToArray();
		}

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				var parts = name.Trim('/').Split('/');
				foreach (var root in World.Roots())
				{
					if (root.name != parts[0]) continue;
					var t = root.transform.Find(string.Join("/", parts.Skip(1)));
					if (parts.Length == 1) t = root.transform;
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			return World.Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return World.Live().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}

	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public bool CompareTag(string t) { return gameObject.tag == t; }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public T GetComponentInParent<T>()
		{
			for (var t = transform; t != null; t = t.parent)
				if (t.gameObject.activeInHierarchy && t.GetComponent<T>() != null) return t.GetComponent<T>();
			return default(T);
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				bool was = isActiveAndEnabled;
				_enabled = value;
				var mb = this as MonoBehaviour;
				if (mb == null || gameObject == null) return;
				if (value && isActiveAndEnabled) World.Wake(gameObject);
				else if (was) World.Disabled(mb, false);
			}
		}
		internal void CopyEnabled(Behaviour b) { _enabled = b._enabled; }
		public bool isActiveAndEnabled { get { return _enabled && gameObject != null && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enabledCalled;

		public Coroutine StartCoroutine(IEnumerator routine) { return World.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName)
		{
			var m = World.FindMethod(GetType(), methodName, 0);
			return World.StartCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
		}
		public void StopCoroutine(IEnumerator routine) { World.StopCoroutines(c => c.owner == this && c.routine == routine); }

		public void Invoke(string methodName, float time)
		{
			World.invokes.Add(new World.Pending { owner = this, method = methodName, at = Time.time + time });
		}

	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitFor;
		internal int waitFrame;
		internal bool done;
	}
}
