// A stand-in for the Unity engine: 2D physics with solid boxes and trigger enter/exit.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		/// <summary>
		/// No gravity acts here, unlike on a dynamic body in Unity; velocity changes only when
		/// scripts or a blocked move set it.
		/// </summary>
		public Vector2 velocity;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;

		internal Rigidbody2D attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody2D>(); } }
	}

	// A box centred on its object.
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal bool Overlaps(BoxCollider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x - 0.0001f
				&& Math.Abs(a.y - b.y) * 2 < size.y + other.size.y - 0.0001f;
		}
	}

	internal static class Physics2D
	{
		internal static readonly HashSet<(BoxCollider2D, BoxCollider2D)> pairs = new HashSet<(BoxCollider2D, BoxCollider2D)>();

		// Moves each body by its velocity; a move into another solid box is taken back and stops it.
		internal static void Step()
		{
			List<BoxCollider2D> boxes = PlayerLoop.Objects.SelectMany(go => go.GetComponents<BoxCollider2D>()).ToList();
			foreach (Rigidbody2D body in PlayerLoop.Objects.SelectMany(go => go.GetComponents<Rigidbody2D>()))
			{
				Vector3 from = body.transform.position;
				body.transform.position = from + new Vector3(body.velocity.x, body.velocity.y) * Time.deltaTime;
				bool blocked = boxes.Any(a => !a.isTrigger && a.attachedRigidbody == body
					&& boxes.Any(b => !b.isTrigger && b.attachedRigidbody != body && a.Overlaps(b)));
				if (blocked)
				{
					body.transform.position = from;
					body.velocity = new Vector2(0, body.velocity.y);
				}
			}

			HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			foreach (BoxCollider2D a in boxes)
				foreach (BoxCollider2D b in boxes)
				{
					Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					// Both colliders need a body here; Unity also reports a trigger against a
					// collider that has none.
					if (a.id < b.id && (a.isTrigger || b.isTrigger) && ra != null && rb != null && ra != rb && a.Overlaps(b))
						now.Add((a, b));
				}
			foreach ((BoxCollider2D a, BoxCollider2D b) in now.Except(pairs).ToList())
			{
				a.gameObject.SendMessage("OnTriggerEnter2D", b);
				b.gameObject.SendMessage("OnTriggerEnter2D", a);
			}
			foreach ((BoxCollider2D a, BoxCollider2D b) in pairs.Except(now).Where(p => p.Item1 && p.Item2).ToList())
			{
				a.gameObject.SendMessage("OnTriggerExit2D", b);
				b.gameObject.SendMessage("OnTriggerExit2D", a);
			}
			pairs.Clear();
			pairs.UnionWith(now);
		}
	}
}
