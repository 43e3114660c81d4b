// Stand-in for the Unity engine: 2D bodies and colliders, and overlap queries.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1, gravityScale = 1;

		public void AddForce(Vector2 force) => velocity += force * (0.02f / mass);
	}

	// Each collider is a box (Half) with rounded corners (Round): a circle is a box of no size.
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		internal virtual Vector2 Half => default;
		internal virtual float Round => 0;
		internal Vector2 Centre => (Vector2)transform.position + offset;
		internal float Bottom => Centre.y - Half.y - Round;
		internal float Top => Centre.y + Half.y + Round;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override float Round => radius;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 Half => size * 0.5f;
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public static class Physics2D
	{
		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
			Colliders().FirstOrDefault(c => (layerMask & 1 << c.gameObject.layer) != 0 && Touch(point, default, radius, c));

		public static Collider2D OverlapPoint(Vector2 point) => Colliders().FirstOrDefault(c => Touch(point, default, 0, c));

		static List<Collider2D> Colliders() =>
			Engine.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();

		static bool Touch(Vector2 centre, Vector2 half, float round, Collider2D other)
		{
			float dx = Math.Max(0, Math.Abs(centre.x - other.Centre.x) - half.x - other.Half.x);
			float dy = Math.Max(0, Math.Abs(centre.y - other.Centre.y) - half.y - other.Half.y);
			return Math.Sqrt(dx * dx + dy * dy) <= round + other.Round + 0.001f;
		}
	}
}
