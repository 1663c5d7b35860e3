// Stand-in for Unity's physics: Rigidbody, colliders, WheelCollider and its structs, Physics, RaycastHit,
// LayerMask. Nothing is simulated: bodies and wheels keep their values, rays hit nothing, wheels touch no ground.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force = 0,
		Acceleration = 5
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public float mass { get; set; } = 1f;
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public Vector3 centerOfMass { get; set; }

		public void AddForce(Vector3 force) { }
		public void AddForce(Vector3 force, ForceMode mode) { }
		public void AddRelativeForce(Vector3 force) { }
		public void AddTorque(Vector3 torque) { }

		// The velocity of a point of the body: linear plus the angular part.
		public Vector3 GetPointVelocity(Vector3 worldPoint)
		{
			return velocity + Vector3.Cross(angularVelocity, worldPoint - transform.TransformPoint(centerOfMass));
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class MeshCollider : Collider
	{
	}

	public struct JointSpring
	{
		public float spring;
		public float damper;
	}

	public struct WheelFrictionCurve
	{
		public float extremumSlip { get; set; }
		public float extremumValue { get; set; }
		public float asymptoteSlip { get; set; }
		public float asymptoteValue { get; set; }
		public float stiffness { get; set; }
	}

	public struct WheelHit
	{
		public Vector3 point { get; set; }
	}

	public class WheelCollider : Collider
	{
		public float radius { get; set; } = 0.5f;
		public float suspensionDistance { get; set; } = 0.3f;
		public JointSpring suspensionSpring { get; set; }
		public WheelFrictionCurve forwardFriction { get; set; }
		public WheelFrictionCurve sidewaysFriction { get; set; }
		public float mass { get; set; } = 1f;

		public bool GetGroundHit(out WheelHit hit)
		{
			// Always false, unlike Unity, which reports a wheel touching ground.
			hit = new WheelHit();
			return false;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public int triangleIndex { get { return -1; } }
		public Collider collider { get { return null; } }
		public Transform transform { get { return null; } }
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			return false;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			// -5 is every layer but Ignore Raycast, as in Unity's default mask, though this stub's
			// Raycast hits nothing, unlike Unity, which tests the scene's colliders.
			return Raycast(origin, direction, out hitInfo, distance, -5);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity, -5);
		}
	}

	// Layers: Unity's built-in names, then each new name gets the next free layer from 8 (the project's own
	// layer table is not part of the code).
	public struct LayerMask
	{
		static readonly List<string> s_Names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
		int m_Mask;

		public int value { get { return m_Mask; } set { m_Mask = value; } }

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
		public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }

		public static int NameToLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName))
			{
				return -1;
			}
			int i = s_Names.IndexOf(layerName);
			if (i < 0 && s_Names.Count < 32)
			{
				// A name not yet known takes a new layer here, unlike Unity, which returns -1 for
				// a layer name that is not defined.
				s_Names.Add(layerName);
				i = s_Names.Count - 1;
			}
			return i;
		}
	}
}
