// Stand-in for the Unity engine (not Unity's code): plain axis-aligned colliders, raycasts and
// cameras with the real perspective or orthographic projection. No simulation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		bool enabledFlag = true;
		public bool isTrigger;

		public bool enabled { get { return enabledFlag; } set { enabledFlag = value; } }

		public virtual Bounds bounds { get { return new Bounds (transform.position, transform.lossyScale); } }

		internal bool Live { get { return enabledFlag && !destroyed && gameObject.activeInHierarchy; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;

		public override Bounds bounds {
			get {
				Vector3 s = Vector3.Scale (size, transform.lossyScale);
				// Rotation is ignored here, because the box is scaled and centred but never
				// turned, so a rotated box gets the bounds of an unrotated one; Unity's bounds
				// enclose the rotated box.
				return new Bounds (transform.TransformPoint (center), new Vector3 (Math.Abs (s.x), Math.Abs (s.y), Math.Abs (s.z)));
			}
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }

		public Transform transform { get { return collider == null ? null : collider.transform; } }

		public float distance { get; internal set; }
	}

	public static class Physics
	{
		internal static IEnumerable<Collider> Colliders ()
		{
			return Engine.objects.ToArray ().Where (g => g.activeInHierarchy).SelectMany (g => g.GetComponents<Collider> ()).Where (c => c.Live);
		}

		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			return Raycast (ray, out hit, float.PositiveInfinity);
		}

		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = default(RaycastHit);
			float best = maxDistance;
			bool found = false;
			foreach (Collider c in Colliders ()) {
				float d;
				// Rays are tested against each collider's axis-aligned bounds rather than its
				// shape, unlike Unity, and on equal distances the later collider wins.
				if (c.bounds.IntersectRay (ray, out d) && d <= best) {
					best = d;
					found = true;
					hit = new RaycastHit { collider = c, distance = d };
				}
			}
			return found;
		}

		public static Collider[] OverlapSphere (Vector3 position, float radius)
		{
			return Colliders ().Where (c => {
				Bounds b = c.bounds;
				Vector3 p = new Vector3 (Mathf.Clamp (position.x, b.min.x, b.max.x), Mathf.Clamp (position.y, b.min.y, b.max.y), Mathf.Clamp (position.z, b.min.z, b.max.z));
				return (p - position).sqrMagnitude <= radius * radius;
			}).ToArray ();
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, orthographicSize = 5f, depth;
		public bool orthographic;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Rect rect = new Rect (0, 0, 1, 1);

		public static Camera main {
			get { return allCameras.FirstOrDefault (c => c.tag == "MainCamera"); }
		}

		public static Camera[] allCameras {
			get { return Object.FindObjectsOfType<Camera> ().Where (c => c.enabled).OrderByDescending (c => c.depth).ToArray (); }
		}

		public float aspect { get { return (Screen.width * rect.width) / (Screen.height * rect.height); } }

		public Rect pixelRect { get { return new Rect (rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }

		// Camera-space offset (x right, y up) of a screen point at distance z in front of the camera.
		Vector3 Local (Vector3 screen, float z)
		{
			Rect p = pixelRect;
			float nx = (screen.x - p.x) / p.width * 2f - 1f, ny = (screen.y - p.y) / p.height * 2f - 1f;
			float h = orthographic ? orthographicSize : z * (float)Math.Tan (fieldOfView * Mathf.Deg2Rad / 2f);
			return new Vector3 (nx * h * aspect, ny * h, z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			return transform.position + transform.rotation * Local (position, position.z);
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			Vector3 near = ScreenToWorldPoint (new Vector3 (position.x, position.y, nearClipPlane));
			if (orthographic)
				return new Ray (near, transform.forward);
			return new Ray (near, near - transform.position);
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 l = Quaternion.Inverse (transform.rotation) * (position - transform.position);
			float h = orthographic ? orthographicSize : l.z * (float)Math.Tan (fieldOfView * Mathf.Deg2Rad / 2f);
			Rect p = pixelRect;
			float nx = l.x / (h * aspect), ny = l.y / h;
			return new Vector3 (p.x + (nx + 1f) / 2f * p.width, p.y + (ny + 1f) / 2f * p.height, l.z);
		}
	}
}
