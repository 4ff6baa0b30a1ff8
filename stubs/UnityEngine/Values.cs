// A plain stand-in for the Unity engine (4.x API), which can't be had here: its value types and
// the static services (random numbers, time, input, screen, GUI, log) that the scripts call. The
// fields that the engine itself would set are set by the example's engine part.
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

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		static double dot(Vector3 a, Vector3 b)
		{
			return (double)a.x * b.x + (double)a.y * b.y + (double)a.z * b.z;
		}

		/// <summary>In degrees; 0 when either vector has no length.</summary>
		public static float Angle(Vector3 from, Vector3 to)
		{
			double lengths = Math.Sqrt(dot(from, from) * dot(to, to));
			return lengths == 0 ? 0 : (float)(Math.Acos(Math.Clamp(dot(from, to) / lengths, -1, 1)) * 180 / Math.PI);
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (float)Math.Sqrt(dot(a - b, a - b));
		}
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			return Math.Clamp(value, min, max);
		}

		public static float Clamp01(float value)
		{
			return Math.Clamp(value, 0f, 1f);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color black { get { return new Color(0, 0, 0, 1); } }

		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Random
	{
		static int currentSeed = Environment.TickCount;
		static System.Random generator = new System.Random(currentSeed);

		/// <summary>Setting it reseeds the generator.</summary>
		public static int seed
		{
			get { return currentSeed; }
			set { currentSeed = value; generator = new System.Random(value); }
		}

		/// <summary>From min to max, max excluded.</summary>
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public enum KeyCode { Space, Escape, E, T }

	public static class Input
	{
		/// <summary>The keys that went down or up in this frame, and the mouse axes of this frame.</summary>
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		public static float mouseX, mouseY;

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return keysUp.Contains(key);
		}

		public static float GetAxis(string axisName)
		{
			return axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : throw new ArgumentException("Input Axis " + axisName + " is not set up.");
		}
	}

	public static class Application
	{
		public static bool quitRequested;

		public static void Quit()
		{
			quitRequested = true;
		}
	}

	public static class Screen
	{
		public static int width = 640, height = 480;
		public static bool showCursor = true;
	}

	public enum EventType { Repaint, Layout }

	public class Event
	{
		public static Event current;
		public EventType type;
	}

	/// <summary>There is no renderer: each draw is kept (text or texture, rect, colour) until the host
	/// clears the list before the next OnGUI pass, so it holds what the last pass drew.</summary>
	public static class GUI
	{
		public class Drawn
		{
			public string text;
			public Texture2D texture;
			public Rect position;
			public Color color;
		}

		public static readonly List<Drawn> drawn = new List<Drawn>();
		public static Color color = Color.white;
		public static int depth;

		public static string TextArea(Rect position, string text)
		{
			drawn.Add(new Drawn { text = text, position = position, color = color });
			return text;
		}

		public static void DrawTexture(Rect position, Texture2D image)
		{
			drawn.Add(new Drawn { texture = image, position = position, color = color });
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine(message);
		}
	}
}
