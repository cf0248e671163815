// A plain stand-in for the Unity engine, written from what src/ calls: colliders as
// spheres, the ray test and the camera that aims it.
using System.Linq;

namespace UnityEngine
{
	// A sphere of that radius around its object; a plain Collider serves for walls.
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public class CapsuleCollider : Collider
	{
	}

	public static class Physics
	{
		// The nearest active collider that the ray meets, with the point where it enters.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default;
			var nearest = float.MaxValue;
			foreach (var c in Engine.components.OfType<Collider>().Where(c => c.gameObject.activeInHierarchy))
			{
				var toCentre = c.transform.position - ray.origin;
				var along = Vector3.Dot(toCentre, ray.direction);
				var gap = Vector3.Dot(toCentre, toCentre) - along * along;
				if (gap > c.radius * c.radius) continue;
				var distance = along - System.MathF.Sqrt(c.radius * c.radius - gap);
				if (distance < 0f || distance >= nearest) continue;
				nearest = distance;
				hitInfo.point = ray.origin + ray.direction * distance;
				hitInfo.normal = (hitInfo.point - c.transform.position).normalized;
				hitInfo.collider = c;
			}
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main =>
			Engine.components.OfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.activeInHierarchy && c.tag == "MainCamera");

		// The ray from the camera along the way it faces; the game asks only for the view's centre.
		public Ray ViewportPointToRay(Vector3 position) => new Ray(transform.position, transform.rotation * Vector3.forward);
	}
}
