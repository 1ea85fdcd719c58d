// Stand-in for the Unity engine (headless): an orthographic camera and box physics. A collider's
// box is its object's world position and lossyScale.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 1f;
		public Rect rect = new Rect(0, 0, 1, 1);
		public static Camera mainCamera
		{
			get
			{
				foreach(GameObject go in Engine.objects)
					if(go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
				return null;
			}
		}
		public float aspect { get { return Screen.width * rect.width / (Screen.height * rect.height); } }
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			return transform.position + new Vector3((v.x * 2 - 1) * orthographicSize * aspect, (v.y * 2 - 1) * orthographicSize, v.z);
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 viewport = new Vector3((p.x - rect.x * Screen.width) / (rect.width * Screen.width), (p.y - rect.y * Screen.height) / (rect.height * Screen.height), 0);
			return new Ray(ViewportToWorldPoint(viewport), Vector3.forward);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		internal Vector3 min { get { return transform.position - Size() * 0.5f; } }
		internal Vector3 max { get { return transform.position + Size() * 0.5f; } }
		Vector3 Size() { Vector3 s = transform.lossyScale; return new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)); }
		internal bool Overlaps(Collider o)
		{
			for(int i = 0; i < 3; i++)
				if(max[i] < o.min[i] || o.max[i] < min[i]) return false;
			return true;
		}
		internal bool Raycast(Ray ray, out float distance)
		{
			float near = float.MinValue, far = float.MaxValue;
			distance = 0;
			for(int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i];
				if(Mathf.Abs(d) < 1e-6f)
				{
					if(o < min[i] || o > max[i]) return false;
					continue;
				}
				float t1 = (min[i] - o) / d, t2 = (max[i] - o) / d;
				near = Mathf.Max(near, Mathf.Min(t1, t2));
				far = Mathf.Min(far, Mathf.Max(t1, t2));
			}
			if(far < near || far < 0) return false;
			distance = Mathf.Max(near, 0);
			return true;
		}
	}

	/// <summary>
	/// No code in this stub reads these fields, so a capsule collides and is hit as a box, unlike
	/// in Unity.
	/// </summary>
	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;
		public int direction = 1;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
		// Pushes the body away from the point when it lies within the radius.
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			Vector3 away = transform.position - explosionPosition;
			if(away.magnitude > explosionRadius) return;
			// The full force is added to the velocity anywhere within the radius, while Unity's
			// version falls off with distance and depends on the body's mass.
			velocity = velocity + (away.magnitude > 1e-5f ? away.normalized : new Vector3(0, 1, 0)) * explosionForce;
		}
	}

	public class Collision
	{
		public GameObject gameObject { get; private set; }
		public Collision(GameObject other) { gameObject = other; }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static List<Collider> Active()
		{
			return Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<Collider>()).Where(c => c.enabled).ToList();
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue, distance;
			foreach(Collider c in Active())
				if(c.Raycast(ray, out distance) && distance < best) { best = distance; hitInfo.collider = c; hitInfo.distance = distance; }
			return hitInfo.collider != null;
		}
		internal static void Step(float deltaTime)
		{
			foreach(Rigidbody body in Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<Rigidbody>()).ToList())
			{
				if(body.isKinematic) continue;
				body.velocity = body.velocity + gravity * deltaTime;
				body.transform.position = body.transform.position + body.velocity * deltaTime;
			}
			Engine.Collisions(Active());
		}
	}
}
