// Stand-in for the Unity engine (not Unity): bodies, joints, colliders, cameras and ray tests, as
// plain as the game's scripts need them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A body that falls when it has gravity; its rotation is its transform's.</summary>
	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public Vector3 velocity;

		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		public void MoveRotation(Quaternion rot) { rotation = rot; }

		internal void Step(float dt)
		{
			if (useGravity) velocity += new Vector3(0, -9.81f, 0) * dt;
			transform.position += velocity * dt;
		}
	}

	public class HingeJoint : Component
	{
		public Rigidbody connectedBody;
	}

	public enum ForceMode2D { Force, Impulse }

	/// <summary>A body that turns about z: angularVelocity in degrees a second, slowed by angularDrag
	/// each physics step; a slow spin comes to rest at exactly 0.</summary>
	public class Rigidbody2D : Component
	{
		public float angularVelocity;
		public float angularDrag;

		/// <summary>As on a body of unit inertia: an impulse of torque adds that many radians a second.</summary>
		public void AddTorque(float torque, ForceMode2D mode)
		{
			angularVelocity += torque * (mode == ForceMode2D.Impulse ? 1 : Engine.fixedTime) * 180 / (float)Math.PI;
		}

		internal void Step(float dt)
		{
			angularVelocity *= 1 / (1 + dt * angularDrag);
			if (Math.Abs(angularVelocity) < 2) angularVelocity = 0;
			transform.Rotate(new Vector3(0, 0, angularVelocity * dt));
		}
	}

	public class Collider2D : Component
	{
		public bool isTrigger;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal float worldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
	}

	internal static class Simulation
	{
		/// <summary>One physics step: bodies move and turn, then OnTriggerStay2D goes to both objects
		/// of each overlapping pair where one is a trigger.</summary>
		internal static void Step()
		{
			var circles = new List<CircleCollider2D>();
			foreach (GameObject g in Engine.sceneObjects)
			{
				if (!g.activeInHierarchy) continue;
				Rigidbody body = g.GetComponent<Rigidbody>();
				if (body != null) body.Step(Engine.fixedTime);
				Rigidbody2D body2D = g.GetComponent<Rigidbody2D>();
				if (body2D != null) body2D.Step(Engine.fixedTime);
				circles.AddRange(g.GetComponents<CircleCollider2D>());
			}
			for (int i = 0; i < circles.Count; i++)
			{
				for (int j = i + 1; j < circles.Count; j++)
				{
					CircleCollider2D a = circles[i], b = circles[j];
					Vector3 apart = a.transform.position - b.transform.position;
					if (!(a.isTrigger || b.isTrigger) || new Vector3(apart.x, apart.y).magnitude >= a.worldRadius + b.worldRadius) continue;
					Engine.Touch(a.gameObject, "OnTriggerStay2D", b);
					Engine.Touch(b.gameObject, "OnTriggerStay2D", a);
				}
			}
		}
	}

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
		public float distance { get; internal set; }
	}

	public class Collider : Component { }

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	/// <summary>A perspective camera looking along its forward axis.</summary>
	public class Camera : Behaviour
	{
		public int cullingMask = -1;
		public float fieldOfView = 60;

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

		float Reach { get { return (float)Math.Tan(fieldOfView * Math.PI / 360); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 pos)
		{
			float x = (2 * pos.x / Screen.width - 1) * Reach * Aspect, y = (2 * pos.y / Screen.height - 1) * Reach;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((p.x / (p.z * Reach * Aspect) + 1) * Screen.width / 2, (p.y / (p.z * Reach) + 1) * Screen.height / 2, p.z);
		}
	}

	public static class Physics
	{
		/// <summary>The nearest sphere collider on active objects that the ray meets.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (GameObject g in Engine.sceneObjects)
			{
				SphereCollider sphere = g.GetComponent<SphereCollider>();
				if (sphere == null || !g.activeInHierarchy) continue;
				Vector3 toCentre = g.transform.position - ray.origin, s = g.transform.lossyScale;
				float along = toCentre.x * ray.direction.x + toCentre.y * ray.direction.y + toCentre.z * ray.direction.z;
				float r = sphere.radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
				float miss = (toCentre - ray.direction * along).magnitude;
				if (along > 0 && miss <= r && along < hitInfo.distance) hitInfo = new RaycastHit { transform = g.transform, distance = along };
			}
			return hitInfo.transform != null;
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out bool value) && value; }
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft }

	public static class Screen
	{
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
		public static int width = 1280, height = 720;
	}
}
