// A stand-in for the Unity engine: the plain values, maths and attributes the scripts use.
using System;

namespace UnityEngine {
	public record struct Vector3(float x, float y, float z) {
		public Vector3(float x, float y) : this(x, y, 0) {
		}

		public float magnitude {
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}

		/// <summary>
		/// Any index but 0 or 1 gives z here; Unity throws for an index outside 0 to 2.
		/// </summary>
		public float this[int index] {
			get { return index == 0 ? x : index == 1 ? y : z; }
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
	}

	public record struct Quaternion(float x, float y, float z, float w) {
		public static Quaternion identity {
			get { return new Quaternion(0, 0, 0, 1); }
		}
	}

	public record struct Color(float r, float g, float b, float a) {
		public static Color red {
			get { return new Color(1, 0, 0, 1); }
		}
	}

	public struct Ray {
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	public enum KeyCode { W, A, S, D, Space }

	public static class Mathf {
		public static float Abs(float f) {
			return Math.Abs(f);
		}

		public static float Clamp(float value, float min, float max) {
			return Math.Clamp(value, min, max);
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		/// <summary>
		/// Unlike Unity's float Range, which can return max, this stub never does.
		/// </summary>
		public static float Range(float min, float max) {
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class HideInInspector : Attribute {
	}
}
