// A stand-in for the Unity engine: values, sound, rendering and on-screen labels, as the scripts use them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
		// A half goes to the even number.
		public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public float magnitude { get { return MathF.Sqrt(x * x + y * y); } }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() { return $"({x}, {y}, {z})"; }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString() { return $"({r}, {g}, {b}, {a})"; }
	}

	public struct Rect
	{
		public Rect(float x, float y, float width, float height) { }
	}

	public static class Screen
	{
		// The stand-in's fixed screen.
		public static int width = 1280, height = 720;
	}

	public static class GUI
	{
		// The labels drawn in the current frame, for the host to read.
		public static readonly List<string> labels = new List<string>();

		public static void Label(Rect position, string text) { labels.Add(text); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1;

		// The stand-in's speaker: a line naming the clip.
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip.name); }
	}

	public class Camera : Behaviour { }

	public static class SystemInfo
	{
		public static bool supportsImageEffects = true;
	}

	public class Shader : Object
	{
		public bool isSupported = true;
	}

	public enum HideFlags { None, HideAndDontSave }

	public class Material : Object
	{
		public Shader shader;
		public HideFlags hideFlags;

		public Material(Shader shader) { this.shader = shader; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
