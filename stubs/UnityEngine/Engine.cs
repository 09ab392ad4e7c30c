// A stand-in for the Unity engine's frame, input, screen and GUI, driven by the host; not the engine.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();

		// One frame: Start on each new component, then Update on each, then OnGUI on a cleared GUI.
		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			foreach (Component component in Components().Where(c => !c.started)) {
				component.started = true;
				Send(component, "Start");
			}
			foreach (Component component in Components()) Send(component, "Update");
			GUI.drawn.Clear();
			foreach (Component component in Components()) Send(component, "OnGUI");
			Input.axes.Clear();
			Input.buttonsDown.Clear();
		}

		static List<Component> Components() => objects.SelectMany(o => o.components).ToList();

		// A destroyed object gets no more messages.
		internal static void Send(Component component, string methodName, object value = null) {
			if (!objects.Contains(component.gameObject)) return;
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	// What the host set for the current frame.
	public static class Input {
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly HashSet<string> buttonsDown = new HashSet<string>();
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
		public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
	}

	public static class Screen {
		public static int width = 800, height = 600;
		public static bool lockCursor, showCursor = true;
	}

	// Draws nothing: records each box and texture with its rect on the screen, clipped to the open groups.
	public static class GUI {
		public static readonly List<(Rect rect, string text)> drawn = new List<(Rect, string)>();
		static readonly Stack<Rect> groups = new Stack<Rect>();
		public static void BeginGroup(Rect position) => groups.Push(OnScreen(position));
		public static void EndGroup() => groups.Pop();
		public static void Box(Rect position, string text) => drawn.Add((OnScreen(position), text));
		public static void DrawTexture(Rect position, Texture2D image) => drawn.Add((OnScreen(position), image.name));

		static Rect OnScreen(Rect r) {
			if (groups.Count == 0) return r;
			Rect group = groups.Peek();
			float left = System.MathF.Max(group.x, group.x + r.x), top = System.MathF.Max(group.y, group.y + r.y);
			float right = System.MathF.Min(group.x + group.width, group.x + r.x + r.width);
			float bottom = System.MathF.Min(group.y + group.height, group.y + r.y + r.height);
			return new Rect(left, top, System.MathF.Max(0, right - left), System.MathF.Max(0, bottom - top));
		}
	}
}
