// Stand-in for the Unity engine's math types (UnityEngine): Vector3, Quaternion and Mathf, with
// the members the game calls. A rotation is kept as its Euler angles.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static readonly Vector3 zero = new Vector3(0f, 0f, 0f);
		public static readonly Vector3 forward = new Vector3(0f, 0f, 1f);
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		/// <summary>
		/// Compares exactly, while Unity treats vectors within a small tolerance as equal.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 v && this == v; }
		public override int GetHashCode() { return (x, y, z).GetHashCode(); }
		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }

		// Lands exactly on the target once it is within one step.
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d = target - current;
			float length = d.magnitude;
			return length <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / length);
		}
	}

	public struct Quaternion {
		Vector3 angles;

		public static readonly Quaternion identity = new Quaternion();
		public Vector3 eulerAngles { get { return angles; } }
		public static Quaternion Euler(float x, float y, float z) {
			return new Quaternion { angles = new Vector3(Mathf.Repeat(x, 360f), Mathf.Repeat(y, 360f), Mathf.Repeat(z, 360f)) };
		}
		/// <summary>
		/// Lerps each Euler angle separately, the short way round; Unity interpolates the
		/// quaternions themselves, which can take another path when more than one axis turns.
		/// </summary>
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) {
			Vector3 p = a.angles, q = b.angles;
			return Euler(Mathf.LerpAngle(p.x, q.x, t), Mathf.LerpAngle(p.y, q.y, t), Mathf.LerpAngle(p.z, q.z, t));
		}

		// Turns the vector about z, then x, then y.
		public static Vector3 operator *(Quaternion q, Vector3 v) {
			double z = q.angles.z * Mathf.Deg2Rad, x = q.angles.x * Mathf.Deg2Rad, y = q.angles.y * Mathf.Deg2Rad;
			double vx = v.x * Math.Cos(z) - v.y * Math.Sin(z), vy = v.x * Math.Sin(z) + v.y * Math.Cos(z), vz = v.z;
			double wy = vy * Math.Cos(x) - vz * Math.Sin(x), wz = vy * Math.Sin(x) + vz * Math.Cos(x);
			return new Vector3((float)(vx * Math.Cos(y) + wz * Math.Sin(y)), (float)wy, (float)(wz * Math.Cos(y) - vx * Math.Sin(y)));
		}
		public override string ToString() { return angles.ToString(); }
	}

	public static class Mathf {
		public const float Deg2Rad = (float)(Math.PI / 180.0), Rad2Deg = (float)(180.0 / Math.PI);

		public static float Abs(float f) { return Math.Abs(f); }
		public static float Clamp(float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0f, 1f); }
		public static float Repeat(float t, float length) { return t - (float)Math.Floor(t / length) * length; }
		public static float DeltaAngle(float current, float target) { return Repeat(target - current + 180f, 360f) - 180f; }
		public static float LerpAngle(float a, float b, float t) { return a + DeltaAngle(a, b) * Clamp(t, 0f, 1f); }

		// A critically damped spring towards the target, taken the shorter way round.
		public static float SmoothDampAngle(float current, float target, ref float currentVelocity, float smoothTime) {
			float w = 2f / smoothTime, c = -DeltaAngle(current, target), dt = Time.deltaTime;
			float e = (float)Math.Exp(-w * dt), k = (currentVelocity + w * c) * dt;
			currentVelocity = (currentVelocity - w * k) * e;
			return current - c + (c + k) * e;
		}
	}
}
