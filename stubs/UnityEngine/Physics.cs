// Stand-in for the Unity engine (not Unity): bodies, joints, colliders, cameras and ray tests, as
// plain as the game's scripts need them.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool useGravity;

		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		public void MoveRotation(Quaternion rot) { rotation = rot; }
	}

	public class HingeJoint : Component
	{
		public Rigidbody connectedBody;
	}

	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component
	{
		public float angularVelocity;
		public float angularDrag;

		public void AddTorque(float torque, ForceMode2D mode) { angularVelocity += torque; }
	}

	public class Collider2D : Component { }

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int mask) { return new LayerMask { value = mask }; }

		public static int NameToLayer(string layerName) { return layerName == "Default" ? 0 : -1; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
	}

	public class Camera : Behaviour
	{
		public int cullingMask = -1;

		public static Camera main
		{
			get
			{
				foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = g.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 pos) { return new Ray(transform.position, transform.rotation * Vector3.forward); }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}

	public class Animator : Behaviour
	{
		public void SetBool(string name, bool value) { }
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft }

	public static class Screen
	{
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
	}
}
