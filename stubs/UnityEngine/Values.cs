// Stands in for the game engine's plain value types and small services: vectors, colours, maths, random,
// screen, input, textures, materials, shaders and audio.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color(1f, 1f, 1f); } }

		public override string ToString() { return "RGBA(" + r.ToString("F3") + ", " + g.ToString("F3") + ", " + b.ToString("F3") + ", " + a.ToString("F3") + ")"; }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Log(float f) { return (float)Math.Log(f); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
	}

	// Reseeded with a fixed seed at EngineHost.Reset, so runs are repeatable.
	public static class Random
	{
		const int Seed = 12345;
		static System.Random rng = new System.Random(Seed);

		public static int Range(int min, int max) { return min >= max ? min : rng.Next(min, max); }

		internal static void Reseed() { rng = new System.Random(Seed); }
	}

	public enum ScreenOrientation { Portrait }

	public static class Screen
	{
		public static ScreenOrientation orientation { get; set; }
	}

	public enum KeyCode { Escape = 27 }

	// No key is ever down.
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return false; }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public sealed class Shader : Object
	{
		Shader() { }

		/// <summary>
		/// Gives a new Shader carrying the name for any name, even one no shader has. Unity returns
		/// null when no shader of that name is found.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		/// <summary>
		/// The shader argument is ignored here, unlike Unity, which builds the material from that
		/// shader.
		/// </summary>
		public Material(Shader shader) { }

		public Texture mainTexture { get; set; }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool mute { get; set; }

		// Logs the clip played, unless muted.
		public void PlayOneShot(AudioClip clip)
		{
			if (clip == null) { Console.Error.WriteLine("PlayOneShot was called with a null AudioClip."); return; }
			if (!mute) EngineHost.WriteLog("PlayOneShot: " + clip.name);
		}
	}
}
