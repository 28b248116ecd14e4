// Stand-in for the Unity engine: rigidbodies, sphere colliders with trigger and collision messages, and a
// navigation agent that goes straight to its destination.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		public bool useGravity = true;
		public Vector3 velocity;
		public Vector3 angularVelocity;

		// Unity's default force mode: a change of velocity of force / mass x 0.02.
		public void AddForce(Vector3 force)
		{
			velocity += force / mass * 0.02f;
		}

		public void AddRelativeForce(Vector3 force)
		{
			AddForce(transform.rotation * force);
		}

		public void AddTorque(Vector3 torque)
		{
			angularVelocity += torque / mass * 0.02f;
		}
	}

	// Every collider is a sphere of this radius at its object's position.
	public class Collider : Component
	{
		public bool isTrigger;
		public float radius = 0.5f;
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3 destination;
		bool hasPath;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			hasPath = true;
			// Always true in this stub; Unity returns false when the destination could not be
			// requested.
			return true;
		}

		internal void Move(float dt)
		{
			Vector3 way = destination - transform.position;
			float step = speed * dt;
			if (!hasPath || way.sqrMagnitude == 0f)
			{
				return;
			}
			Vector3 flat = new Vector3(way.x, 0, way.z);
			if (flat.sqrMagnitude > 0f)
			{
				// Turns at once to face the move; Unity's agent turns at most its angularSpeed
				// degrees per second.
				transform.rotation = Quaternion.LookRotation(flat);
			}
			transform.position = way.magnitude <= step ? destination : transform.position + way.normalized * step;
		}
	}

	public static partial class Engine
	{
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// One physics step: gravity, drag and motion of bodies, agents, then trigger and collision messages.
		static void Simulate(List<Component> live, float dt)
		{
			List<Collider> colliders = new List<Collider>();
			foreach (Component c in live)
			{
				if (!Live(c))
				{
					continue;
				}
				Rigidbody body = c as Rigidbody;
				if (body != null)
				{
					if (body.useGravity)
					{
						body.velocity.y -= 9.81f * dt;
					}
					body.velocity *= Mathf.Clamp(1f - body.drag * dt, 0f, 1f);
					body.angularVelocity *= Mathf.Clamp(1f - body.angularDrag * dt, 0f, 1f);
					body.transform.position += body.velocity * dt;
					float turn = body.angularVelocity.magnitude * dt * 57.29578f;
					if (turn > 0f)
					{
						body.transform.rotation = Quaternion.AngleAxis(turn, body.angularVelocity) * body.transform.rotation;
					}
				}
				if (c is NavMeshAgent)
				{
					((NavMeshAgent)c).Move(dt);
				}
				if (c is Collider)
				{
					colliders.Add((Collider)c);
				}
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					float reach = a.radius + b.radius;
					if (a.gameObject != b.gameObject && (a.transform.position - b.transform.position).sqrMagnitude < reach * reach)
					{
						now.Add((a, b));
					}
				}
			}
			foreach ((Collider a, Collider b) in now)
			{
				if (touching.Contains((a, b)))
				{
					continue;
				}
				if (a.isTrigger || b.isTrigger)
				{
					Tell(a.gameObject, "OnTriggerEnter", b);
					Tell(b.gameObject, "OnTriggerEnter", a);
				}
				else
				{
					Tell(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
					Tell(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
				}
			}
			// Only pairs with a trigger get an exit message: this stub sends no OnCollisionExit
			// and no Stay messages, both of which Unity sends.
			foreach ((Collider a, Collider b) in touching)
			{
				if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger) && Live(a) && Live(b))
				{
					Tell(a.gameObject, "OnTriggerExit", b);
					Tell(b.gameObject, "OnTriggerExit", a);
				}
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Tell(GameObject go, string message, object argument)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour && Live(c))
				{
					Send(c, message, argument);
				}
			}
		}
	}
}
