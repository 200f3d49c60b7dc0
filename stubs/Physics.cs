// Stand-in for the Unity engine: rigidbodies, box colliders and the physics settings that the
// game's scripts use.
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
		public float mass = 1;
		public Vector3 velocity;
		public Vector3 angularVelocity;
		internal Vector3 force;
		internal Vector3 torque;
		internal float maxAngularVelocity = 7;
		internal bool sleeping;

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

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			return false;
		}

		internal static void Step()
		{
		}
	}
}
