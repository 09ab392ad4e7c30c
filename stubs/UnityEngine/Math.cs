// A stand-in for the Unity engine's math types, only what the scripts in src/ call; not the engine.
using Numerics = System.Numerics;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	// Rotation in the engine's order: z degrees about Z, then x about X, then y about Y.
	public struct Quaternion {
		Numerics.Quaternion q;
		Quaternion(Numerics.Quaternion q) { this.q = q; }
		public static Quaternion identity => new Quaternion(Numerics.Quaternion.Identity);
		public static Quaternion Euler(float x, float y, float z) {
			const float radians = System.MathF.PI / 180;
			return new Quaternion(Numerics.Quaternion.CreateFromYawPitchRoll(y * radians, x * radians, z * radians));
		}
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
		public static Vector3 operator *(Quaternion rotation, Vector3 v) {
			Numerics.Vector3 r = Numerics.Vector3.Transform(new Numerics.Vector3(v.x, v.y, v.z), rotation.q);
			return new Vector3(r.X, r.Y, r.Z);
		}
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString() => $"(x:{x:F2}, y:{y:F2}, width:{width:F2}, height:{height:F2})";
	}

	public static class Mathf {
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		// Leaves out max.
		public static int Range(int min, int max) => random.Next(min, max);
		// Takes both min and max.
		public static float Range(float min, float max) => min + (float)(random.Next(int.MaxValue) / (int.MaxValue - 1.0)) * (max - min);
	}
}
