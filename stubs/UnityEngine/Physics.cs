// Stand-in for the Unity engine: 2D bodies and colliders, the physics step with its contacts, and overlap queries.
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
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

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

		internal static void Step(float deltaTime)
		{
			var colliders = Colliders();
			var bodies = Engine.scene.Where(g => g.activeSelf).Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null).ToList();
			var moving = bodies.Select(b => b.gameObject).ToHashSet();
			var ground = colliders.Where(c => !c.isTrigger && !moving.Contains(c.gameObject)).ToList();
			foreach (var body in bodies)
			{
				body.velocity.y -= 9.81f * body.gravityScale * deltaTime;
				var move = body.velocity * deltaTime;
				body.transform.position += (Vector3)move;
				// Only a body moving down is stopped, and only by the top of a collider on an
				// object without a Rigidbody2D. Unlike Unity, bodies pass through sides,
				// undersides and one another.
				if (move.y >= 0)
					continue;
				foreach (var feet in colliders.Where(c => c.gameObject == body.gameObject && !c.isTrigger))
					foreach (var floor in ground)
						if (feet.Bottom < floor.Top && feet.Bottom - move.y >= floor.Top - 0.01f
							&& Math.Abs(feet.Centre.x - floor.Centre.x) < feet.Half.x + feet.Round + floor.Half.x + floor.Round)
						{
							body.transform.position += new Vector3(0, floor.Top - feet.Bottom, 0);
							body.velocity.y = 0;
						}
			}

			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || !moving.Contains(a.gameObject) && !moving.Contains(b.gameObject)
						|| !Touch(a.Centre, a.Half, a.Round, b))
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					// Only enter messages are sent, never Stay or Exit ones, unlike Unity.
					if (a.isTrigger || b.isTrigger)
					{
						Tell(a, "OnTriggerEnter2D", b);
						Tell(b, "OnTriggerEnter2D", a);
					}
					else
					{
						Tell(a, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
						Tell(b, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
					}
				}
			touching = now;
		}

		static void Tell(Collider2D collider, string message, object argument)
		{
			foreach (var script in collider.gameObject.components.OfType<MonoBehaviour>().ToList())
				if (Engine.Live(script))
					Engine.Send(script, message, argument);
		}
	}
}
