// A plain stand-in for the Unity engine's physics and camera, not the engine's code: bodies, sphere colliders,
// the pointer's ray and an orthographic camera looking along +z. Engine.cs moves the bodies each frame.
namespace UnityEngine
{
	public enum RigidbodyConstraints
	{
		None,
		FreezeAll,
	}

	public enum ForceMode
	{
		Force,
		Acceleration,
		Impulse,
		VelocityChange,
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;
		public bool useGravity = true;
		/// <summary>A body that has any does not move and drops forces.</summary>
		public RigidbodyConstraints constraints;

		public void AddForce (Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (constraints != RigidbodyConstraints.None)
				return;
			if (mode == ForceMode.Force)
				velocity += force * (Time.deltaTime / mass);
			else if (mode == ForceMode.Acceleration)
				velocity += force * Time.deltaTime;
			else if (mode == ForceMode.Impulse)
				velocity += force * (1 / mass);
			else
				velocity += force;
		}
	}

	/// <summary>A sphere centred on its object.</summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>The nearest active scene collider that the ray (of unit direction) meets.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit ();
			float nearest = float.PositiveInfinity;
			foreach (var g in Engine.Live ()) {
				var collider = g.GetComponent<Collider> ();
				if (collider == null)
					continue;
				var to = g.transform.position - ray.origin;
				float along = to.x * ray.direction.x + to.y * ray.direction.y + to.z * ray.direction.z;
				float miss = to.magnitude * to.magnitude - along * along;
				float distance = along - (float)System.Math.Sqrt (collider.radius * collider.radius - miss);
				if (miss <= collider.radius * collider.radius && distance >= 0 && distance < nearest) {
					nearest = distance;
					hit.collider = collider;
				}
			}
			return hit.collider != null;
		}
	}

	/// <summary>Orthographic: a pixel is 2 × orthographicSize / Screen.height units.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>The first scene camera tagged MainCamera.</summary>
		public static Camera main {
			get {
				foreach (var g in GameObject.FindGameObjectsWithTag ("MainCamera")) {
					var camera = g.GetComponent<Camera> ();
					if (camera != null)
						return camera;
				}
				return null;
			}
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			float unit = 2 * orthographicSize / Screen.height;
			var offset = new Vector3 ((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, 0);
			return new Ray (transform.position + offset, new Vector3 (0, 0, 1));
		}
	}
}
