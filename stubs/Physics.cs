// Stand-in for the Unity engine: rigidbodies, box colliders and the physics settings that the
// game's scripts use.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point;
	}

	public struct LayerMask
	{
		int value;

		static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water" };

		public static int NameToLayer(string layerName)
		{
			return System.Array.IndexOf(builtIn, layerName);
		}

		public static implicit operator LayerMask(int layer)
		{
			return new LayerMask { value = layer };
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	// A box of the given size around its object's position.
	public class Collider : Component
	{
		public Vector3 size;
		public bool isTrigger;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		internal Vector3 force;
		internal Vector3 torque;
		internal float maxAngularVelocity = 7;
		internal bool sleeping;
		internal HashSet<Collider> touching = new HashSet<Collider>();

		public Vector3 position { get { return transform.position; } }

		public void AddForce(Vector3 force)
		{
			this.force = this.force + force;
			sleeping = false;
		}

		public void AddTorque(Vector3 torque)
		{
			this.torque = this.torque + torque;
			sleeping = false;
		}

		public void SetMaxAngularVelocity(float maxAngularVelocity)
		{
			this.maxAngularVelocity = maxAngularVelocity;
		}

		public void Sleep()
		{
			velocity = angularVelocity = Vector3.zero;
			sleeping = true;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		// The nearest box, trigger or solid, that the ray meets within the distance.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			Vector3 end = origin + direction * (distance / direction.magnitude);
			float nearest = 2;
			int axis;
			foreach (Collider box in Boxes())
				nearest = Mathf.Min(nearest, Meets(box, origin, end, out axis));
			hitInfo = new RaycastHit { point = origin + (end - origin) * nearest };
			return nearest <= 1;
		}

		// One fixed step for each body that is awake: forces and gravity go into the velocity, torque
		// into the angular velocity, and the velocity into the position. A trigger box that the body
		// enters sends its scripts OnTriggerEnter; a solid one sends OnCollisionEnter once, and the
		// body stops on the face that it came through. The messages go out nearest box first.
		internal static void Step()
		{
			float step = Time.fixedDeltaTime;
			foreach (GameObject go in Engine.objects.ToArray())
			{
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body == null || !go.active || body.sleeping)
					continue;
				body.velocity = body.velocity + (body.force + gravity) * step;
				body.angularVelocity = body.angularVelocity + body.torque * step;
				if (body.angularVelocity.magnitude > body.maxAngularVelocity)
					body.angularVelocity = body.angularVelocity * (body.maxAngularVelocity / body.angularVelocity.magnitude);
				body.force = body.torque = Vector3.zero;
				Vector3 from = body.transform.position;
				Vector3 to = from + body.velocity * step;
				Vector3 reach = to;
				List<Collider> entered = new List<Collider>();
				foreach (Collider box in Boxes())
				{
					int axis;
					if (box.gameObject == go || Meets(box, from, to, out axis) > 1)
					{
						body.touching.Remove(box);
						continue;
					}
					if (!box.isTrigger)
					{
						to[axis] = box.transform.position[axis] + box.size[axis] / (to[axis] > from[axis] ? -2 : 2);
						Vector3 velocity = body.velocity;
						velocity[axis] = 0;
						body.velocity = velocity;
					}
					if (body.touching.Add(box))
						entered.Add(box);
				}
				body.transform.position = to;
				entered.Sort((a, b) => Meets(a, from, reach, out _).CompareTo(Meets(b, from, reach, out _)));
				foreach (Collider box in entered)
					Engine.Broadcast(go, box.isTrigger ? "OnTriggerEnter" : "OnCollisionEnter", box.isTrigger ? (object)box : new Collision { gameObject = box.gameObject });
			}
		}

		static IEnumerable<Collider> Boxes()
		{
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.active && go.GetComponent<Collider>() != null)
					yield return go.GetComponent<Collider>();
		}

		// Where the path from one point to another first meets the box, as a fraction of the path
		// (0 when it starts inside), and the axis of the face that it comes in through; above 1
		// when it misses.
		static float Meets(Collider box, Vector3 from, Vector3 to, out int axis)
		{
			float enter = float.MinValue;
			float leave = 1;
			axis = 1;
			for (int a = 0; a < 3; a++)
			{
				float low = (box.transform.position[a] - box.size[a] / 2 - from[a]) / (to[a] - from[a]);
				float high = (box.transform.position[a] + box.size[a] / 2 - from[a]) / (to[a] - from[a]);
				if (float.IsNaN(low) || float.IsNaN(high))
					return 2;
				if (Mathf.Min(low, high) > enter)
				{
					enter = Mathf.Min(low, high);
					axis = a;
				}
				leave = Mathf.Min(leave, Mathf.Max(low, high));
			}
			return enter <= leave && leave > 0 ? Mathf.Max(enter, 0) : 2;
		}
	}
}
