// Stand-in for the Unity engine's value types and Mathf: only what the game's scripts, iTween and the player use.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public float magnitude => (float)Math.Sqrt(x * x + y * y);
		public void Normalize() { float m = magnitude; if (m > 1e-5f) { x /= m; y /= m; } else { x = 0; y = 0; } }
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public override string ToString() => $"({x:0.###}, {y:0.###})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static Vector3 LerpUnclamped(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		/// <summary>
		/// Prints up to three decimals with trailing zeros dropped, where Unity prints a fixed
		/// number of decimals; the tests that compare positions as strings rely on this format.
		/// </summary>
		public override string ToString() => $"({x:0.###}, {y:0.###}, {z:0.###})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);
		public override string ToString() => $"({x:0.###}, {y:0.###}, {z:0.###}, {w:0.###})";
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
		public override string ToString() => $"RGBA({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
	}

	public enum Space { World, Self }

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static float Clamp01(float value) => Clamp(value, 0, 1);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Cos(float f) => (float)Math.Cos(f);
		public static float Abs(float f) => Math.Abs(f);
		public static float Max(float a, float b) => Math.Max(a, b);
		public static float Sqrt(float f) => (float)Math.Sqrt(f);
		/// <summary>
		/// Not clamped to 0..length here, unlike Unity, which clamps the result.
		/// </summary>
		public static float Repeat(float t, float length) => t - (float)Math.Floor(t / length) * length;
		static readonly int[] perm = MakePermutation();
		static int[] MakePermutation()
		{
			int[] p = new int[512];
			var random = new Random(0);
			for (int i = 0; i < 256; i++) p[i] = i;
			for (int i = 255; i > 0; i--) { int j = random.Next(i + 1); (p[i], p[j]) = (p[j], p[i]); }
			for (int i = 0; i < 256; i++) p[256 + i] = p[i];
			return p;
		}
		static float Fade(float t) => t * t * t * (t * (t * 6 - 15) + 10);
		static float Grad(int hash, float x, float y) => ((hash & 1) == 0 ? x : -x) + ((hash & 2) == 0 ? y : -y);
		/// <summary>Gradient noise in 0..1, smooth in x and y.</summary>
		public static float PerlinNoise(float x, float y)
		{
			int xi = (int)Math.Floor(x) & 255, yi = (int)Math.Floor(y) & 255;
			float xf = x - (float)Math.Floor(x), yf = y - (float)Math.Floor(y);
			float u = Fade(xf), v = Fade(yf);
			int aa = perm[perm[xi] + yi], ab = perm[perm[xi] + yi + 1], ba = perm[perm[xi + 1] + yi], bb = perm[perm[xi + 1] + yi + 1];
			float n = LerpUnclamped(LerpUnclamped(Grad(aa, xf, yf), Grad(ba, xf - 1, yf), u),
				LerpUnclamped(Grad(ab, xf, yf - 1), Grad(bb, xf - 1, yf - 1), u), v);
			// Clamped to 0..1 here, while Unity's noise can land slightly outside that range.
			return Clamp01((n + 1) / 2);
		}
		static float LerpUnclamped(float a, float b, float t) => a + (b - a) * t;
	}
}
