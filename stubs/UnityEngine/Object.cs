// Stand-in for the Unity engine (headless): objects, components and their life cycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		public static void Destroy(Object obj)
		{
			// Destruction happens at once here, while Unity's Destroy waits until the end of the
			// current frame.
			if(obj != null) obj.DestroyNow();
		}
		internal virtual void DestroyNow()
		{
			destroyed = true;
		}
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.keep = true;
		}
		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be copied here, and any other argument fails at the cast;
			// Unity also accepts a component and returns the copy's matching component.
			return Engine.Copy((GameObject)original);
		}
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			if(aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
			Engine.Sync(this);
		}
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Engine.Sync(this);
			return component;
		}
		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}
		public void SendMessage(string methodName)
		{
			Engine.Send(this, methodName, null, true);
		}
		public void SendMessage(string methodName, object value)
		{
			Engine.Send(this, methodName, value, true);
		}
		// "Parent/Child" paths match the end of an active object's path.
		public static GameObject Find(string name)
		{
			string[] parts = name.Trim('/').Split('/');
			foreach(GameObject go in Engine.objects)
			{
				if(!go.activeInHierarchy) continue;
				Transform t = go.transform;
				int i = parts.Length - 1;
				while(i >= 0 && t != null && t.gameObject.name == parts[i]) { t = t.parent; i--; }
				if(i < 0) return go;
			}
			return null;
		}
		internal override void DestroyNow()
		{
			if(destroyed) return;
			foreach(Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
			foreach(Component c in components.ToArray()) c.DestroyNow();
			destroyed = true;
			transform.parent = null;
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		internal override void DestroyNow()
		{
			if(destroyed) return;
			Behaviour b = this as Behaviour;
			// Only OnDisable is called here; Unity also calls OnDestroy, which this stub never
			// calls.
			if(b != null && b.live) { b.live = false; Engine.Call(b, "OnDisable"); }
			destroyed = true;
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		internal bool awoken, live, started;
		public bool enabled
		{
			get { return _enabled; }
			set { _enabled = value; if(gameObject != null) Engine.Sync(gameObject); }
		}
		internal void Sync()
		{
			if(destroyed) return;
			bool active = gameObject.activeInHierarchy;
			if(active && !awoken) { awoken = true; Engine.Call(this, "Awake"); }
			bool on = active && _enabled && !destroyed;
			if(on == live) return;
			live = on;
			Engine.Call(this, on ? "OnEnable" : "OnDisable");
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Coroutine c = new Engine.Coroutine { owner = this, routine = routine };
			if(routine.MoveNext()) Engine.coroutines.Add(c);
		}
	}

	public class Transform : Component
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if(_parent != null) _parent.children.Remove(this);
				_parent = value;
				if(value != null) value.children.Add(this);
				if(gameObject != null && !gameObject.destroyed) Engine.Sync(gameObject);
			}
		}
		public Quaternion localRotation { get { return Quaternion.Euler(localEulerAngles); } }
		// World values go through the parents' positions and scales; rotation is left out.
		public Vector3 lossyScale
		{
			get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
		}
		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition); }
			set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}
		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 d = point - position, s = lossyScale;
			return new Vector3(d.x / s.x, d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute {}
}
