// Stand-in for the Unity engine (UnityEngine): plain physics. A collider is a sphere of radius around
// its object (moved by center), the ground is the plane y = 0, rigidbodies fall under gravity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public float radius = 0.5f;
		public Vector3 center;
		public bool isTrigger;

		internal Vector3 Center { get { return transform.position + center; } }
	}

	public class BoxCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
		public bool detectCollisions;
		public float stepOffset;

		// Moves along the ground by speed times the frame's time.
		public void SimpleMove(Vector3 speed) { transform.position += new Vector3(speed.x, 0, speed.z) * Time.deltaTime; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		// Mass 1: the force changes the velocity over one physics step.
		public void AddForce(Vector3 force) { velocity += force * Time.fixedDeltaTime; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
		public float range = 5;
	}

	public class Camera : Behaviour
	{
		// 60 degrees of vertical view; the screen's centre gives the camera's forward.
		public Ray ScreenPointToRay(Vector3 point)
		{
			float tan = (float)Math.Tan(Math.PI / 6);
			var direction = new Vector3((point.x / Screen.width * 2 - 1) * tan * Screen.width / Screen.height, (point.y / Screen.height * 2 - 1) * tan, 1);
			return new Ray(transform.position, transform.rotation * direction);
		}
	}

	public static class Physics
	{
		static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
		static HashSet<(int, int)> touching = new HashSet<(int, int)>();

		static (int, int) Pair(Collider a, Collider b) { return a.id < b.id ? (a.id, b.id) : (b.id, a.id); }

		static List<T> Live<T>() where T : Component
		{
			return Engine.scene.Where(g => g.Live).SelectMany(g => g.components.OfType<T>()).Where(c => !c.destroyed).ToList();
		}

		public static void IgnoreCollision(Collider a, Collider b) { ignored.Add(Pair(a, b)); }

		internal static void Reset()
		{
			ignored.Clear();
			touching.Clear();
		}

		// The nearest non-trigger collider along the ray, skipping one that the ray starts in.
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = default(RaycastHit);
			foreach (var collider in Live<Collider>().Where(c => !c.isTrigger))
			{
				Vector3 offset = ray.origin - collider.Center;
				float b = Vector3.Dot(offset, ray.direction), c = Vector3.Dot(offset, offset) - collider.radius * collider.radius;
				if (c <= 0 || b * b - c < 0)
					continue;
				float t = -b - (float)Math.Sqrt(b * b - c);
				if (t < 0 || t > distance)
					continue;
				distance = t;
				Vector3 point = ray.origin + ray.direction * t;
				hit = new RaycastHit { collider = collider, point = point, normal = (point - collider.Center).normalized, distance = t };
			}
			return hit.collider != null;
		}

		internal static void Step()
		{
			foreach (var body in Live<Rigidbody>())
			{
				body.velocity += new Vector3(0, -9.81f, 0) * Time.fixedDeltaTime;
				Vector3 position = body.transform.position + body.velocity * Time.fixedDeltaTime;
				if (position.y <= 0 && body.velocity.y < 0)
				{
					position.y = 0;
					body.velocity = Vector3.zero;
				}
				body.transform.position = position;
			}
			foreach (var emitter in Live<ParticleEmitter>().Where(e => e.emit))
				if (Raycast(new Ray(emitter.transform.position, emitter.transform.forward), out RaycastHit hit, emitter.range))
					emitter.gameObject.SendMessage("OnParticleCollision", hit.collider.gameObject, SendMessageOptions.DontRequireReceiver);
			// Colliders under one root move as one body and do not meet each other.
			var colliders = Live<Collider>();
			var now = new HashSet<(int, int)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					var pair = Pair(a, b);
					if (!a.isTrigger && !b.isTrigger || a.transform.root == b.transform.root || ignored.Contains(pair)
						|| Vector3.Distance(a.Center, b.Center) > a.radius + b.radius)
						continue;
					now.Add(pair);
					string message = touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
					a.gameObject.SendMessage(message, b, SendMessageOptions.DontRequireReceiver);
					b.gameObject.SendMessage(message, a, SendMessageOptions.DontRequireReceiver);
				}
			touching = now;
		}
	}
}
