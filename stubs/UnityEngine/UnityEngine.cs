// Stands in for the Unity engine, which is not rebuilt here: only the members that the scripts, the
// example and the tests call, and a small frame loop (Host) that the example and the tests drive.
// It draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 up => new Vector2(0, 1);
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

		// Unsigned, 0 to 180; 0 where either vector has no length.
		public static float Angle(Vector2 from, Vector2 to)
		{
			double lengths = Math.Sqrt((from.x * from.x + from.y * from.y) * (double)(to.x * to.x + to.y * to.y));
			return lengths == 0 ? 0 : (float)(Math.Acos(Math.Clamp((from.x * to.x + from.y * to.y) / lengths, -1, 1)) * 180 / Math.PI);
		}

		public static float Distance(Vector2 a, Vector2 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		// A turn about y (yaw) after one about x (pitch) takes +z onto forward, keeping y up.
		public static Quaternion LookRotation(Vector3 forward)
		{
			double yaw = Math.Atan2(forward.x, forward.z) / 2;
			double pitch = -Math.Asin(forward.y / Math.Sqrt(forward.x * forward.x + forward.y * forward.y + forward.z * forward.z)) / 2;
			return new Quaternion((float)(Math.Cos(yaw) * Math.Sin(pitch)), (float)(Math.Sin(yaw) * Math.Cos(pitch)),
				(float)(-Math.Sin(yaw) * Math.Sin(pitch)), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
		}

		// Along the shorter arc, t clamped to 0..1.
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, sign = dot < 0 ? -1 : 1;
			double angle = Math.Acos(Math.Min(1, dot * sign)), sin = Math.Sin(angle);
			float u = (float)(sin < 1e-6 ? 1 - t : Math.Sin((1 - t) * angle) / sin);
			float v = (float)(sign * (sin < 1e-6 ? t : Math.Sin(t * angle) / sin));
			return new Quaternion(u * a.x + v * b.x, u * a.y + v * b.y, u * a.z + v * b.z, u * a.w + v * b.w);
		}

		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2}, {w:F2})";
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Vector2 center => new Vector2(x + width / 2, y + height / 2);
		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public struct Matrix4x4 { }

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
		public static bool Approximately(float a, float b) => Math.Abs(a - b) <= 1e-6f * Math.Max(Math.Abs(a), Math.Abs(b));
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static float value => (float)random.NextDouble();
		public static void InitState(int seed) => random = new System.Random(seed);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Screen
	{
		public static int height;
	}

	// The host sets these for each frame; a press or a release lasts the one frame.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool buttonDown, buttonUp;
		public static bool GetMouseButtonDown(int button) => button == 0 && buttonDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && buttonUp;
	}

	public class Object
	{
		// A new object at position; the prefab's own components are not copied.
		public static Transform Instantiate(Transform original, Vector3 position, Quaternion rotation)
		{
			Transform clone = new GameObject().transform;
			clone.position = position;
			clone.rotation = rotation;
			return clone;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject()
		{
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		internal readonly List<IEnumerator> coroutines = new List<IEnumerator>();
		internal readonly List<(float due, string method)> invokes = new List<(float, string)>();

		// Runs to the first yield now; Host steps it on once a frame after that.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				coroutines.Add(routine);
		}

		public void Invoke(string methodName, float time) => invokes.Add((Host.time + time, methodName));

		// As the engine does, by name, private or not; a script's exception is thrown on as it is.
		internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
			?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
	}

	// The host's side: the scene's objects, and one frame at a time.
	public static class Host
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static float time;

		// Start (once), Update, coroutines, due Invokes, OnGUI; tells whether a coroutine or an Invoke is pending.
		public static bool Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			time += deltaTime;
			List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
			{
				b.started = true;
				b.Call("Start");
			}
			behaviours.ForEach(b => b.Call("Update"));
			foreach (MonoBehaviour b in behaviours)
			{
				foreach (IEnumerator routine in b.coroutines.ToList())
					if (!routine.MoveNext())
						b.coroutines.Remove(routine);
				foreach (var invoke in b.invokes.Where(i => i.due <= time).ToList())
				{
					b.invokes.Remove(invoke);
					b.Call(invoke.method);
				}
			}
			behaviours.ForEach(b => b.Call("OnGUI"));
			Input.buttonDown = Input.buttonUp = false;
			return behaviours.Any(b => b.coroutines.Count > 0 || b.invokes.Count > 0);
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public enum FilterMode { Point }

	public class Texture
	{
		public FilterMode filterMode;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class LineRenderer : Renderer
	{
		Vector3[] positions = new Vector3[0];
		public int positionCount => positions.Length;
		public void SetVertexCount(int count) => Array.Resize(ref positions, count);
		public void SetPosition(int index, Vector3 position) => positions[index] = position;
		public Vector3 GetPosition(int index) => positions[index];
	}

	// The GUI draws nothing, so it keeps no transform either.
	public static class GUI
	{
		public static Matrix4x4 matrix;
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}
}
