// Part of the UnityEngine stand-in (the engine can't run here): plain physics. A rigidbody's
// velocity moves it each frame; trigger and collision callbacks fire when two enabled colliders'
// bounds overlap and one of them has a rigidbody; raycasts hit nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool useGravity = true;
		public bool isKinematic;
		public float mass = 1f;
		public float drag;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		/// <summary>
		/// The transform moves at once in this stub, unlike Unity, which moves the body to the
		/// position during its next physics step.
		/// </summary>
		public void MovePosition(Vector3 p) { transform.position = p; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			switch (mode)
			{
				// Unity adds a force during the body's next physics step. This stub changes
				// velocity at once, so a read right after the call already shows the change.
				case ForceMode.Force: velocity += force / mass * Time.fixedDeltaTime; break;
				case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				default: velocity += force; break;
			}
		}
		internal void Step(float dt)
		{
			if (isKinematic) return;
			if (useGravity) velocity += Physics.gravity * dt;
			velocity *= Mathf.Clamp01(1f - drag * dt);
			transform.position += velocity * dt;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f;
		public bool isKinematic;
		public void MovePosition(Vector2 p) { transform.position = new Vector3(p.x, p.y, transform.position.z); }
		internal void Step(float dt)
		{
			if (isKinematic) return;
			// Unity's 2D bodies fall by Physics2D.gravity. This stub uses the 3D Physics.gravity,
			// cut down to its x and y.
			velocity += (Vector2)Physics.gravity * gravityScale * dt;
			transform.position += (Vector3)(velocity * dt);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
		internal virtual Vector3 LocalSize { get { return Vector3.one; } }
		public Bounds bounds
		{
			// Rotation is left out here: the box is the local size times the absolute world scale,
			// centred on the world centre. Unity's bounds instead enclose the rotated collider, so
			// a box turned 45 degrees gives a larger box there than here.
			get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(LocalSize, Abs(transform.lossyScale))); }
		}
		internal static Vector3 Abs(Vector3 v) { return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z)); }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 LocalSize { get { return size; } }
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		public int direction = 1;
		internal override Vector3 LocalSize
		{
			get { float d = radius * 2f, h = Mathf.Max(height, d); return new Vector3(direction == 0 ? h : d, direction == 1 ? h : d, direction == 2 ? h : d); }
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }
		internal virtual Vector2 LocalSize { get { return Vector2.one; } }
		public Bounds bounds
		{
			get
			{
				Vector3 s = Collider.Abs(transform.lossyScale);
				return new Bounds(transform.TransformPoint(offset), new Vector3(LocalSize.x * s.x, LocalSize.y * s.y, 0f));
			}
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal override Vector2 LocalSize { get { return size; } }
	}

	public class Collision
	{
		internal Collision(Collider other, Vector3 relative) { collider = other; relativeVelocity = relative; }
		public Collider collider { get; private set; }
		public Vector3 relativeVelocity { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class Collision2D
	{
		internal Collision2D(Collider2D other) { collider = other; }
		public Collider2D collider { get; private set; }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		static readonly HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { return false; }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { hitInfo = default(RaycastHit); return false; }

		internal static void Step(float dt)
		{
			foreach (Rigidbody rb in Object.FindObjectsOfType<Rigidbody>()) rb.Step(dt);
			foreach (Rigidbody2D rb in Object.FindObjectsOfType<Rigidbody2D>()) rb.Step(dt);
			Collider[] c3 = Array.FindAll(Object.FindObjectsOfType<Collider>(), c => c.enabled);
			Collider2D[] c2 = Array.FindAll(Object.FindObjectsOfType<Collider2D>(), c => c.enabled);
			HashSet<(Component, Component)> now = new HashSet<(Component, Component)>();
			// Each collider's body and bounds are read once a frame, not once a pair.
			Rigidbody[] b3 = Array.ConvertAll(c3, c => c.attachedRigidbody);
			Bounds[] x3 = Array.ConvertAll(c3, c => c.bounds);
			for (int i = 0; i < c3.Length; i++)
				for (int j = i + 1; j < c3.Length; j++)
					if ((b3[i] != null || b3[j] != null) && b3[i] != b3[j] && x3[i].Intersects(x3[j]))
						now.Add((c3[i], c3[j]));
			Rigidbody2D[] b2 = Array.ConvertAll(c2, c => c.attachedRigidbody);
			Bounds[] x2 = Array.ConvertAll(c2, c => c.bounds);
			for (int i = 0; i < c2.Length; i++)
				for (int j = i + 1; j < c2.Length; j++)
					if ((b2[i] != null || b2[j] != null) && Overlap2D(x2[i], x2[j]))
						now.Add((c2[i], c2[j]));
			foreach ((Component, Component) pair in now)
				if (!touching.Contains(pair)) Notify(pair.Item1, pair.Item2, "Enter");
			foreach ((Component, Component) pair in touching)
				if (!now.Contains(pair) && pair.Item1 != null && pair.Item2 != null) Notify(pair.Item1, pair.Item2, "Exit");
			touching.Clear();
			touching.UnionWith(now);
		}

		static bool Overlap2D(Bounds a, Bounds b)
		{
			return a.min.x <= b.max.x && a.max.x >= b.min.x && a.min.y <= b.max.y && a.max.y >= b.min.y;
		}

		static void Notify(Component a, Component b, string phase)
		{
			Send(a, b, phase);
			Send(b, a, phase);
		}

		static void Send(Component self, Component other, string phase)
		{
			if (self == null || other == null) return;
			object arg;
			string message;
			if (self is Collider2D s2)
			{
				bool trigger = s2.isTrigger || ((Collider2D)other).isTrigger;
				message = (trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
				arg = trigger ? (object)other : new Collision2D((Collider2D)other);
			}
			else
			{
				Collider s3 = (Collider)self, o3 = (Collider)other;
				bool trigger = s3.isTrigger || o3.isTrigger;
				message = (trigger ? "OnTrigger" : "OnCollision") + phase;
				Vector3 v = (o3.attachedRigidbody != null ? o3.attachedRigidbody.velocity : Vector3.zero) - (s3.attachedRigidbody != null ? s3.attachedRigidbody.velocity : Vector3.zero);
				arg = trigger ? (object)other : new Collision(o3, v);
			}
			self.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}
	}
}
