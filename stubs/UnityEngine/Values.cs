// Stand-in for the Unity engine, not the engine: its value types, clock, keyboard, log and
// application, written from the game's calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public Vector3(float x, float y) : this(x, y, 0) { }

		public static Vector3 right { get { return new Vector3(1, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1); } }
		public static Vector3 down { get { return new Vector3(0, -1); } }

		public float this[int axis]
		{
			get { return axis == 0 ? x : axis == 1 ? y : z; }
			set
			{
				if (axis == 0) x = value;
				else if (axis == 1) y = value;
				else z = value;
			}
		}

		public Vector3 normalized
		{
			get
			{
				float length = Distance(this, new Vector3());
				return length > 0 ? this * (1 / length) : this;
			}
		}

		public static Vector3 operator *(Vector3 v, float f) { return new Vector3(v.x * f, v.y * f, v.z * f); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}

		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		public static Color black { get { return new Color(0, 0, 0); } }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Random
	{
		static readonly System.Random s_Random = new System.Random();
		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max) { return s_Random.Next(min, max); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		internal static double now, loaded;
		public static float deltaTime { get { return 0.02f * timeScale; } }
		public static float timeSinceLevelLoad { get { return (float)(now - loaded); } }
	}

	public enum KeyCode { Z, Q, S, D, UpArrow, DownArrow, LeftArrow, RightArrow, Escape }

	/// <summary>The keys that the host holds in this frame.</summary>
	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(string name) { return down.Contains((KeyCode)Enum.Parse(typeof(KeyCode), name, true)); }
	}

	public static class Application
	{
		/// <summary>Read by the host's loop, which stops when it is set.</summary>
		public static bool quitting;
		public static void Quit() { quitting = true; }
		// No browser here: the address is printed.
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}
}
