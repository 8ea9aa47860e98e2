// Stand-in for the Unity engine's maths types: only what the scripts and the example call.
using System;

namespace UnityEngine {
	
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public override string ToString () { return string.Format("({0:F2}, {1:F2})", x, y); }
	}
	
	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0f, 0f, 0f);
		public static readonly Vector3 up = new Vector3(0f, 1f, 0f);
		public static readonly Vector3 forward = new Vector3(0f, 0f, 1f);
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		
		public float magnitude { get { return MathF.Sqrt(Dot(this, this)); } }
		/// <summary>
		/// A zero vector gives NaN components here, from dividing by a zero magnitude, unlike
		/// Unity, which returns Vector3.zero.
		/// </summary>
		public Vector3 normalized { get { return this * (1f / magnitude); } }
		
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		
		//Each axis is its own spring, so the vector one is the float one three times
		public static Vector3 SmoothDamp (Vector3 current, Vector3 target, ref Vector3 velocity, float smoothTime) {
			return new Vector3(Mathf.SmoothDamp(current.x, target.x, ref velocity.x, smoothTime),
				Mathf.SmoothDamp(current.y, target.y, ref velocity.y, smoothTime),
				Mathf.SmoothDamp(current.z, target.z, ref velocity.z, smoothTime));
		}
		public override string ToString () { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}
	
	public struct Quaternion {
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion(0f, 0f, 0f, 1f);
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		
		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		
		//Rotates v: v + 2w(q x v) + 2q x (q x v)
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}
		
		public static Quaternion Inverse (Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
		
		static Quaternion AngleAxis (float degrees, Vector3 axis) {
			float half = degrees * Mathf.Deg2Rad * 0.5f;
			Vector3 a = axis * Mathf.Sin(half);
			return new Quaternion(a.x, a.y, a.z, MathF.Cos(half));
		}
		
		//Degrees, turned about Z, then X, then Y
		public static Quaternion Euler (float x, float y, float z) {
			return AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1f, 0f, 0f)) * AngleAxis(z, Vector3.forward);
		}
		
		public static Quaternion FromToRotation (Vector3 from, Vector3 to) {
			Vector3 c = Vector3.Cross(from, to);
			// Opposite vectors make c and w zero, so n is zero and every component NaN, unlike
			// Unity, which returns a half turn.
			float w = from.magnitude * to.magnitude + Vector3.Dot(from, to), n = MathF.Sqrt(Vector3.Dot(c, c) + w * w);
			return new Quaternion(c.x / n, c.y / n, c.z / n, w / n);
		}
		
		//Turned to face forward, then rolled about it so that its up leans to upwards
		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards) {
			Quaternion q = Euler(-MathF.Atan2(forward.y, MathF.Sqrt(forward.x * forward.x + forward.z * forward.z)) / Mathf.Deg2Rad, MathF.Atan2(forward.x, forward.z) / Mathf.Deg2Rad, 0f);
			return q * Euler(0f, 0f, MathF.Atan2(-Vector3.Dot(upwards, q * new Vector3(1f, 0f, 0f)), Vector3.Dot(upwards, q * Vector3.up)) / Mathf.Deg2Rad);
		}
	}
	
	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}
	
	public static class Mathf {
		public const float Deg2Rad = MathF.PI / 180f;
		public static float Sin (float f) { return MathF.Sin(f); }
		/// <summary>
		/// Math.Clamp throws when min is above max, unlike Unity's Mathf.Clamp, which does not
		/// throw.
		/// </summary>
		public static float Clamp (float value, float min, float max) { return Math.Clamp(value, min, max); }
		/// <summary>
		/// With a equal to b this gives NaN or an end value, unlike Unity, which returns 0.
		/// </summary>
		public static float InverseLerp (float a, float b, float value) { return Clamp((value - a) / (b - a), 0f, 1f); }
		
		//Critically damped spring over Time.deltaTime
		public static float SmoothDamp (float current, float target, ref float currentVelocity, float smoothTime) {
			// No maxSpeed and no overshoot check, unlike Unity's version, which stops at the
			// target when a step would pass it.
			float omega = 2f / Math.Max(0.0001f, smoothTime);
			float dt = Time.deltaTime;
			float change = current - target;
			float temp = (currentVelocity + omega * change) * dt;
			float decay = MathF.Exp(-omega * dt);
			currentVelocity = (currentVelocity - omega * temp) * decay;
			return target + (change + temp) * decay;
		}
	}
}
