// Stand-in for UnityEngine's physics types. There is no simulation: colliders are boxes for rays,
// forces are only summed, and the host reports contacts with a Collision.
namespace UnityEngine {
	// A box: its transform's position and lossy scale.
	public class Collider : Component { }

	public class WheelCollider : Collider {
		public float radius = 0.5f;
		public float suspensionDistance = 0.3f;
		public float motorTorque;
		public float brakeTorque;
		public float rpm;

		// Ground within radius + suspensionDistance below the wheel.
		public bool GetGroundHit(out WheelHit hit) {
			hit = new WheelHit();
			RaycastHit r;
			if(!Physics.Raycast(transform.position, -transform.up, out r) || r.distance > radius + suspensionDistance) return false;
			hit.point = r.point;
			return true;
		}
	}

	public struct RaycastHit {
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public struct WheelHit {
		public Vector3 point;
	}

	public static class Physics {
		// The nearest active box collider that the ray enters.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) {
			hit = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = float.MaxValue;
			foreach(GameObject go in GameObject.scene) {
				if(!go.activeInHierarchy) continue;
				foreach(Component k in go.components) {
					Collider c = k as Collider;
					if(c == null || c is WheelCollider) continue;
					float t = Enter(origin, d, c.transform.position, c.transform.lossyScale);
					if(t >= 0 && t < best) {
						best = t;
						hit.collider = c;
						hit.distance = t;
						hit.point = origin + d * t;
					}
				}
			}
			return hit.collider != null;
		}

		static float Enter(Vector3 o, Vector3 d, Vector3 c, Vector3 size) {
			float tmin = float.MinValue, tmax = float.MaxValue;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, cs = { c.x, c.y, c.z }, ss = { size.x, size.y, size.z };
			for(int i = 0; i < 3; i++) {
				float lo = cs[i] - Mathf.Abs(ss[i]) / 2, hi = cs[i] + Mathf.Abs(ss[i]) / 2;
				if(ds[i] == 0) {
					if(os[i] < lo || os[i] > hi) return -1;
					continue;
				}
				float t1 = (lo - os[i]) / ds[i], t2 = (hi - os[i]) / ds[i];
				tmin = Mathf.Max(tmin, Mathf.Min(t1, t2));
				tmax = Mathf.Min(tmax, Mathf.Max(t1, t2));
			}
			return tmin <= tmax && tmin >= 0 ? tmin : -1;
		}
	}

	public class Rigidbody : Component {
		public Vector3 centerOfMass;
		// What the host would integrate: the summed force and its torque about the body.
		public Vector3 force;
		public Vector3 torque;
		public void AddForceAtPosition(Vector3 force, Vector3 position) {
			this.force += force;
			torque += Vector3.Cross(position - transform.TransformPoint(centerOfMass), force);
		}
	}

	public class Joint : Component {
		public Rigidbody connectedBody;
	}
	public class HingeJoint : Joint { }
	public class FixedJoint : Joint { }

	public class Collision {
		public Collision(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
	}
}
