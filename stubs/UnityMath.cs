// Stand-in for the Unity engine's value types: vectors, colours, Mathf and Random.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }

		public void Normalize() {
			float length = (float)Math.Sqrt(sqrMagnitude);
			this = length > 1e-5f ? this * (1 / length) : zero;
		}

		public static float Distance(Vector3 a, Vector3 b) {
			return (float)Math.Sqrt((a - b).sqrMagnitude);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Mathf.Clamp(t, 0, 1);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		// Approximately equal, as in Unity.
		public static bool operator ==(Vector3 a, Vector3 b) {
			return (a - b).sqrMagnitude < 1e-10f;
		}

		public static bool operator !=(Vector3 a, Vector3 b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return other is Vector3 && this == (Vector3)other;
		}

		public override int GetHashCode() {
			return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode();
		}

		public override string ToString() {
			return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")";
		}
	}

	public struct Vector4 {
		public float x;
		public float y;
		public float z;
		public float w;

		public Vector4(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static implicit operator Color(Vector4 v) {
			return new Color(v.x, v.y, v.z, v.w);
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Color32 {
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32(byte r, byte g, byte b, byte a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color32 Lerp(Color32 a, Color32 b, float t) {
			t = Mathf.Clamp(t, 0, 1);
			return new Color32((byte)(a.r + (b.r - a.r) * t), (byte)(a.g + (b.g - a.g) * t), (byte)(a.b + (b.b - a.b) * t), (byte)(a.a + (b.a - a.a) * t));
		}

		public static implicit operator Color(Color32 c) {
			return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}

		public static implicit operator Color32(Color c) {
			return new Color32(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a));
		}

		static byte ToByte(float channel) {
			return (byte)Math.Round(Mathf.Clamp(channel, 0, 1) * 255);
		}
	}

	public static class Mathf {
		public const float Rad2Deg = 57.29578f;

		public static float Clamp(float value, float min, float max) {
			return value < min ? min : value > max ? max : value;
		}

		public static float Abs(float f) {
			return Math.Abs(f);
		}

		public static float Atan2(float y, float x) {
			return (float)Math.Atan2(y, x);
		}

		// The shortest turn from current to target, in [-180, 180].
		public static float DeltaAngle(float current, float target) {
			float delta = (target - current) % 360;
			if(delta > 180) delta -= 360;
			if(delta < -180) delta += 360;
			return delta;
		}

		public static float MoveTowards(float current, float target, float maxDelta) {
			if(Math.Abs(target - current) <= maxDelta) return target;
			return current + Math.Sign(target - current) * maxDelta;
		}
	}

	public static class Random {
		private static System.Random random = new System.Random();

		// Inclusive of max.
		public static float Range(float min, float max) {
			// NextDouble stays below 1, so max itself never comes back, whereas Unity's float
			// Range can return it.
			return min + (float)random.NextDouble() * (max - min);
		}

		// Exclusive of max.
		public static int Range(int min, int max) {
			return max > min ? random.Next(min, max) : min;
		}
	}
}
