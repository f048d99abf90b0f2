// Stand-in for the Unity engine, which can't be had here: the built-in components and a plain
// physics step (velocities, forces, gravity, sphere colliders), with only the members used.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

public class Camera : Behaviour {
	public float fieldOfView = 60;

	public static Camera main { get { return Engine.All<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); } }

	// A point at viewport (vx, vy), z units in front of the camera, in the camera's own axes.
	Vector3 Local(float vx, float vy, float z) {
		float tan = (float)Math.Tan(fieldOfView * Math.PI / 360), aspect = (float)Screen.width / Screen.height;
		return new Vector3((2 * vx - 1) * tan * aspect * z, (2 * vy - 1) * tan * z, z);
	}

	public Vector3 ViewportToWorldPoint(Vector3 position) {
		return transform.position + transform.rotation * Local(position.x, position.y, position.z);
	}

	public Ray ScreenPointToRay(Vector3 position) {
		return new Ray(transform.position, transform.rotation * Local(position.x / Screen.width, position.y / Screen.height, 1));
	}

	// The way back, in pixels from the bottom left, with z the depth in front of the camera.
	public Vector3 WorldToScreenPoint(Vector3 position) {
		Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position), unit = Local(1, 1, p.z);
		return new Vector3((p.x / unit.x + 1) / 2 * Screen.width, (p.y / unit.y + 1) / 2 * Screen.height, p.z);
	}
}

public class Rigidbody : Component {
	public Vector3 velocity;
	public bool useGravity = true;
	public bool isKinematic;
	internal Vector3 force;

	// Mass 1: the force changes the velocity over the next physics step.
	public void AddForce(float x, float y, float z) { force = force + new Vector3(x, y, z); }
}

public class ConstantForce : Behaviour {
	public Vector3 force;
}

// Every collider is a sphere of this radius around its object.
public class Collider : Behaviour {
	public float radius = 0.5f;
}

public class Collision {
}

public class Renderer : Behaviour {
}

// Play starts the clip from its beginning, even when it is already playing; the frame loop moves
// time on while it plays.
public class AudioSource : Behaviour {
	public bool isPlaying;
	public float time;
	public void Play() { isPlaying = true; time = 0; }
	public void Stop() { isPlaying = false; }
}

public class ParticleSystem : Component {
}

public class TextMesh : Component {
	public Color color;
}

public class Texture : Object {
}

public static class Physics {
	static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
	static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

	// Moves the rigidbodies, then sends OnTriggerEnter to both sides of each pair that starts to
	// touch: two spheres touch when their paths in this step come within the sum of their radii.
	internal static void Step() {
		float dt = Time.deltaTime;
		List<Collider> colliders = Engine.All<Collider>().Where(c => c.enabled).ToList();
		List<Vector3> from = colliders.Select(c => c.transform.position).ToList();
		foreach (Rigidbody body in Engine.All<Rigidbody>()) {
			Vector3 push = body.force;
			body.force = Vector3.zero;
			if (body.isKinematic) continue;
			if (body.constantForce) push = push + body.constantForce.force;
			if (body.useGravity) push = push + gravity;
			body.velocity = body.velocity + push * dt;
			body.transform.position = body.transform.position + body.velocity * dt;
		}
		HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
		List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
		for (int i = 0; i < colliders.Count; i++)
			for (int j = i + 1; j < colliders.Count; j++) {
				Collider a = colliders[i], b = colliders[j];
				Vector3 start = from[i] - from[j], move = a.transform.position - b.transform.position - start;
				float t = move.sqrMagnitude > 0 ? Math.Clamp(-Vector3.Dot(start, move) / move.sqrMagnitude, 0, 1) : 0;
				if ((start + move * t).magnitude <= a.radius + b.radius && now.Add((a, b)) && !touching.Contains((a, b)))
					entered.Add((a, b));
			}
		touching = now;
		foreach ((Collider a, Collider b) in entered) {
			Engine.SendAll(a.gameObject, "OnTriggerEnter", b);
			Engine.SendAll(b.gameObject, "OnTriggerEnter", a);
		}
	}

	// The nearest collider that the ray passes through.
	public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
		hitInfo = new RaycastHit();
		float nearest = float.MaxValue;
		foreach (Collider c in Engine.All<Collider>().Where(c => c.enabled)) {
			Vector3 to = c.transform.position - ray.origin;
			float along = Vector3.Dot(to, ray.direction), miss = to.sqrMagnitude - along * along, reach = c.radius * c.radius;
			if (along < 0 || miss > reach) continue;
			float distance = along - (float)Math.Sqrt(reach - miss);
			if (distance < nearest) {
				nearest = distance;
				hitInfo.collider = c;
				hitInfo.point = ray.origin + ray.direction * distance;
			}
		}
		return !(hitInfo.collider is null);
	}
}
}
