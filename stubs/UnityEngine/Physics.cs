// Stand-in for Unity's physics, kept plain: colliders are axis-aligned boxes on their object's
// world position; trigger pairs send OnTriggerEnter/OnTriggerExit after the frame's Updates; the
// CharacterController stands on the ground plane y = 0 and reports the solid colliders it touches.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal bool Alive => !destroyed && enabled && gameObject.active && !gameObject.isPrefab;
		/// <summary>The box in world space: the size turned with the object, as its extents.</summary>
		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(center);
			Vector3 s = transform.rotation * Size;
			Vector3 half = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)) * 0.5f;
			min = c - half;
			max = c + half;
		}
		internal virtual Vector3 Size => size;
		internal bool Touches(Collider other)
		{
			Bounds(out Vector3 a0, out Vector3 a1);
			other.Bounds(out Vector3 b0, out Vector3 b1);
			const float e = 0.001f;
			return a0.x <= b1.x + e && b0.x <= a1.x + e && a0.y <= b1.y + e && b0.y <= a1.y + e && a0.z <= b1.z + e && b0.z <= a1.z + e;
		}
	}

	public class BoxCollider : Collider { }

	public class Collision { }

	public class ControllerColliderHit
	{
		public Collider collider { get; internal set; }
		public Transform transform => collider.transform;
	}

	public class CharacterController : Collider
	{
		public float height = 2f;
		public float radius = 0.5f;
		public bool isGrounded { get; private set; }
		internal override Vector3 Size => new Vector3(radius * 2, height, radius * 2);

		/// <summary>Moves the object, keeps its foot on y = 0 and reports each solid collider it touches.</summary>
		public void Move(Vector3 motion)
		{
			transform.position = transform.position + motion;
			float foot = transform.position.y + center.y - height / 2;
			isGrounded = foot <= 0.001f;
			if (foot < 0) transform.position = transform.position + new Vector3(0, -foot, 0);
			foreach (Collider c in Engine.Colliders().Where(c => !c.isTrigger && c.gameObject != gameObject && !(c is CharacterController)).ToList())
				if (c.Alive && Alive && Touches(c))
					gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = c });
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float mass = 1f;
		public Vector3 velocity;
		public Vector3 angularVelocity;
		/// <summary>A push over one physics step of 1/50 s; the body then moves on by itself.</summary>
		public void AddForce(Vector3 force) { if (!isKinematic) velocity = velocity + force * (0.02f / mass); }
		public void AddTorque(Vector3 torque) { if (!isKinematic) angularVelocity = angularVelocity + torque * (0.02f / mass); }
	}

	public static partial class Engine
	{
		static readonly HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
		static void ResetPhysics() => overlaps.Clear();

		internal static IEnumerable<Collider> Colliders() => Active<Collider>().Where(c => c.Alive);

		static bool Moves(GameObject go) => go.GetComponent<Rigidbody>() != null || go.GetComponent<CharacterController>() != null;

		/// <summary>Moves the rigid bodies, then sends trigger enter and exit for pairs with a moving body in them.</summary>
		static void StepPhysics()
		{
			foreach (Rigidbody rb in Active<Rigidbody>())
			{
				rb.transform.position = rb.transform.position + rb.velocity * Time.deltaTime;
				if (rb.angularVelocity.sqrMagnitude > 0) rb.transform.Rotate(rb.angularVelocity * (Time.deltaTime * 57.3f));
			}
			overlaps.RemoveWhere(p => !p.Item1.Alive || !p.Item2.Alive);
			List<Collider> all = Colliders().ToList();
			foreach (Collider a in all.Where(c => Moves(c.gameObject)).ToList())
				foreach (Collider b in all)
				{
					if (a == b || !(a.isTrigger || b.isTrigger) || (Moves(b.gameObject) && overlaps.Contains((b, a)))) continue;
					if (!a.Alive || !b.Alive) continue;
					bool touching = a.Touches(b), known = overlaps.Contains((a, b));
					if (touching == known) continue;
					if (touching) overlaps.Add((a, b)); else overlaps.Remove((a, b));
					string message = touching ? "OnTriggerEnter" : "OnTriggerExit";
					a.gameObject.SendMessage(message, b);
					if (b.Alive || !touching) b.gameObject.SendMessage(message, a);
				}
		}
	}
}
