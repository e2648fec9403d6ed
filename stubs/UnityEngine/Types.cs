// Stand-in for the Unity engine (not Unity itself): its value types, attributes and static services,
// as far as the game's scripts and the example host use them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public void Normalize()
		{
			float length = Distance(this, new Vector3(0, 0, 0));
			this = length > 1e-5f ? this * (1 / length) : new Vector3(0, 0, 0);
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	/// <summary>
	/// Keeps the Euler angles it was made from, as given.
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3(x, y, z) };
		}
	}

	public struct LayerMask
	{
	}

	public enum KeyCode
	{
		LeftShift
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type)
		{
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);

		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		public static float Cos(float f)
		{
			return (float)Math.Cos(f);
		}

		public static float Sin(float f)
		{
			return (float)Math.Sin(f);
		}

		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}
	}

	public static class Time
	{
		/// <summary>
		/// Every frame, and every fixed step, lasts 0.02 s.
		/// </summary>
		public const float deltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width;
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static float Range(float min, float max)
		{
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void DrawLine(Vector3 start, Vector3 end)
		{
			// No renderer: nothing is drawn.
		}
	}

	/// <summary>
	/// The keys that the host holds down.
	/// </summary>
	public static class Input
	{
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Text : Behaviour
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// A load happens at the end of the frame: the running scene's objects are gone and the host's
	/// builder for that build index makes the new ones (none for an index with no builder).
	/// </summary>
	public static class SceneManager
	{
		public static Dictionary<int, Action> builders = new Dictionary<int, Action>();
		public static int loadedIndex = -1;
		internal static int pending = -1;

		public static void LoadScene(int sceneBuildIndex)
		{
			pending = sceneBuildIndex;
		}
	}
}

namespace UnityStandardAssets.CrossPlatformInput
{
	/// <summary>
	/// Reads the values that the host sets, as the standalone mode reads Unity's input.
	/// </summary>
	public static class CrossPlatformInputManager
	{
		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string name)
		{
			return axes.TryGetValue(name, out float value) ? value : 0;
		}

		public static bool GetButtonDown(string name)
		{
			// The host presses no buttons.
			return false;
		}
	}
}
