// Stand-in for the Unity engine (headless): the host's side. The example and the tests play
// Unity's part through this class: they register scenes, run frames and set the input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Coroutine { public MonoBehaviour owner; public IEnumerator routine; }
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static bool building;

		public static IList<GameObject> Objects { get { return objects.AsReadOnly(); } }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
		public static void SetTouches(params Touch[] touches) { Input.touches = touches; }

		// A new start of the game: every object goes, PlayerPrefs are read again from their file.
		public static void Reset()
		{
			foreach(GameObject go in objects.ToArray()) go.DestroyNow();
			coroutines.Clear();
			touching.Clear();
			Input.touches = new Touch[0];
			Application.logCallback = null;
			PlayerPrefs.Reload();
		}

		internal static void LoadLevel(string name)
		{
			foreach(GameObject go in objects.ToArray())
				if(go.transform.parent == null && !go.keep) go.DestroyNow();
			building = true;
			try { scenes[name](); }
			finally { building = false; }
			foreach(GameObject go in objects.ToArray())
				if(go.transform.parent == null) Sync(go);
		}

		// One frame: Start, Update, coroutines, physics and collisions.
		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			List<Behaviour> live = objects.SelectMany(go => go.components).OfType<Behaviour>().Where(b => b.live).ToList();
			foreach(Behaviour b in live)
				if(b.live && !b.started) { b.started = true; Call(b, "Start"); }
			foreach(Behaviour b in live)
				if(b.live) Call(b, "Update");
			foreach(Coroutine c in coroutines.ToArray())
			{
				if(c.owner == null || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); continue; }
				WWW www = c.routine.Current as WWW;
				if(www != null && !www.isDone) continue;
				if(!c.routine.MoveNext()) coroutines.Remove(c);
			}
			// Physics runs once per frame with that frame's delta, unlike Unity, which steps
			// physics on a fixed time step.
			Physics.Step(deltaTime);
		}

		internal static void Collisions(List<Collider> colliders)
		{
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			List<(Collider, Collider)> enter = new List<(Collider, Collider)>();
			for(int i = 0; i < colliders.Count; i++)
				for(int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if(a.gameObject == b.gameObject || (a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null)) continue;
					if(!a.Overlaps(b)) continue;
					now.Add((a, b));
					if(!touching.Contains((a, b))) enter.Add((a, b));
				}
			touching = now;
			foreach((Collider a, Collider b) in enter)
			{
				// Only OnCollisionEnter is sent, for pairs that were not touching last frame;
				// Unity also sends OnCollisionStay and OnCollisionExit, which this stub never
				// calls.
				Send(a.gameObject, "OnCollisionEnter", new Collision(b.gameObject), false);
				Send(b.gameObject, "OnCollisionEnter", new Collision(a.gameObject), false);
			}
		}

		internal static void Sync(GameObject go)
		{
			if(building || go.destroyed) return;
			foreach(Behaviour b in go.components.OfType<Behaviour>().ToArray()) b.Sync();
			foreach(Transform child in go.transform.children.ToArray()) Sync(child.gameObject);
		}

		static MethodInfo Find(Type type, string name)
		{
			MethodInfo m;
			if(methods.TryGetValue((type, name), out m)) return m;
			for(Type t = type; m == null && t != null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[(type, name)] = m;
		}

		internal static bool Call(Component target, string name, object value = null)
		{
			MethodInfo m = Find(target.GetType(), name);
			if(m == null) return false;
			try { m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { value }); }
			catch(TargetInvocationException e) { Debug.LogError(e.InnerException.ToString()); }
			return true;
		}

		internal static void Send(GameObject go, string name, object value, bool requireReceiver)
		{
			bool received = false;
			foreach(Component c in go.components.ToArray())
				if(c is MonoBehaviour && !c.destroyed) received |= Call(c, name, value);
			if(!received && requireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// Instantiate: copies the object, its children and the public fields of their components;
		// references inside the copied hierarchy point at the copies.
		internal static GameObject Copy(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool wasBuilding = building;
			building = true;
			GameObject copy = CopyTree(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach(KeyValuePair<Object, Object> pair in map)
			{
				if(!(pair.Key is Component) || pair.Key is Transform) continue;
				// Only public fields that are not delegates are copied here, while Unity's
				// Instantiate also copies private fields marked SerializeField.
				for(Type t = pair.Key.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(pair.Key);
						if(value is Delegate) continue;
						Object target = value as Object;
						if(target != null && map.ContainsKey(target)) value = map[target];
						f.SetValue(pair.Value, value);
					}
				Behaviour b = pair.Key as Behaviour;
				if(b != null) ((Behaviour)pair.Value).enabled = b.enabled;
			}
			building = wasBuilding;
			Sync(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(original.name);
			go.tag = original.tag;
			go.SetActive(original.activeSelf);
			go.transform.parent = parent;
			go.transform.localPosition = original.transform.localPosition;
			go.transform.localScale = original.transform.localScale;
			go.transform.localEulerAngles = original.transform.localEulerAngles;
			map[original] = go;
			map[original.transform] = go.transform;
			foreach(Component c in original.components)
			{
				if(c is Transform) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType());
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach(Transform child in original.transform.children) CopyTree(child.gameObject, go.transform, map);
			return go;
		}
	}
}
