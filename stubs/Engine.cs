// A stand-in for the Unity engine's loop and its static services (application, time, screen, input, GUI):
// only the members that src/ calls, and the frame, send and unload that a host calls.
// Nothing is drawn: what OnGUI draws in a frame is kept in Engine.drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<string> log = new List<string>();

		public static List<GameObject> objects = new List<GameObject>();

		public static List<(string kind, string text, Rect rect)> drawn = new List<(string, string, Rect)>();

		public static HashSet<string> held = new HashSet<string>(), pressed = new HashSet<string>();

		public static (float x, float y)? click;

		// The level that a script asked for, an index or a name, until the host builds it.
		public static object request;

		public static bool quit;

		internal static decimal now;

		internal static int frame;

		internal static List<(Object obj, decimal at)> destroys = new List<(Object, decimal)>();

		private static List<(MonoBehaviour owner, IEnumerator steps, int frame, decimal at)> routines = new List<(MonoBehaviour, IEnumerator, int, decimal)>();

		public static void Log(string line) => log.Add(line);

		public static void Frame()
		{
			frame++;
			Awake();
			List<MonoBehaviour> scripts = Scripts();
			foreach (MonoBehaviour script in scripts.FindAll(s => !s.started))
			{
				script.started = true;
				Call(script, "Start");
			}
			scripts.ForEach(s => Call(s, "Update"));
			foreach (var routine in routines.Where(r => r.frame < frame && r.at <= now).ToList())
			{
				routines.Remove(routine);
				Step(routine.owner, routine.steps);
			}
			drawn.Clear();
			scripts.ForEach(s => Call(s, "OnGUI"));
			foreach (var due in destroys.Where(d => d.at <= now).ToList())
			{
				destroys.Remove(due);
				if (due.obj)
				{
					Remove(due.obj);
					Log("destroy " + due.obj.name);
				}
			}
			pressed.Clear();
			click = null;
			now += 0.02m * (decimal)Time.timeScale;
		}

		// Awake for every script added since the last call: a host calls it once a level is built, as a scene load does.
		public static void Awake()
		{
			foreach (MonoBehaviour script in Scripts().FindAll(s => !s.awoken))
			{
				script.awoken = true;
				Call(script, "Awake");
			}
		}

		// As Unity's physics and mouse do: the named message to every script of the object.
		public static void Send(GameObject target, string message, params object[] args)
		{
			target.components.OfType<MonoBehaviour>().ToList().ForEach(s => Call(s, message, args));
		}

		public static void Unload()
		{
			objects.ToList().ForEach(Remove);
			destroys.Clear();
			routines.Clear();
			request = null;
		}

		private static List<MonoBehaviour> Scripts() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		private static void Remove(Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject gameObject)
			{
				objects.Remove(gameObject);
				gameObject.components.ForEach(c => c.destroyed = true);
			}
		}

		private static void Call(MonoBehaviour script, string message, params object[] args)
		{
			if (script && script.GetType().GetMethod(message)?.Invoke(script, args) is IEnumerator steps)
			{
				Step(script, steps);
			}
		}

		// Runs a coroutine to its next yield: after WaitForSeconds it goes on once they have passed, else next frame.
		private static void Step(MonoBehaviour owner, IEnumerator steps)
		{
			if (owner && steps.MoveNext())
			{
				routines.Add((owner, steps, frame, now + (decimal)((steps.Current as WaitForSeconds)?.seconds ?? 0)));
			}
		}
	}

	public static class Application
	{
		public static string dataPath = Environment.CurrentDirectory + "/Data";

		public static int loadedLevel;

		public static void LoadLevel(int index) => Ask(index);

		public static void LoadLevel(string name) => Ask(name);

		private static void Ask(object level)
		{
			Engine.request = level;
			Engine.Log("load level " + level);
		}

		public static void OpenURL(string url) => Engine.Log("open " + url);

		public static void Quit()
		{
			Engine.quit = true;
			Engine.Log("quit");
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class RenderSettings
	{
		public static float fogDensity;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;

		public static bool showCursor = true;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			Engine.Log($"resolution {width}x{height}" + (fullscreen ? " fullscreen" : ""));
		}
	}

	public enum QualityLevel
	{
		Fastest, Fast, Simple, Good, Beautiful, Fantastic
	}

	public static class QualitySettings
	{
		private static QualityLevel level = QualityLevel.Good;

		public static QualityLevel currentLevel
		{
			get => level;
			set => Engine.Log("quality " + (level = value));
		}
	}

	public enum KeyCode
	{
		Space
	}

	public static class Input
	{
		public static bool GetKey(string name) => Engine.held.Contains(name) || GetKeyDown(name);

		public static bool GetKeyDown(string name) => Engine.pressed.Contains(name);

		public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLower());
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

		public bool Contains(float px, float py) => px >= x && px < x + width && py >= y && py < y + height;

		public override string ToString() => $"({x}, {y}, {width}, {height})";
	}

	public class Font : Object
	{
	}

	public class GUIStyle
	{
		public Font font;
	}

	public class GUISkin : Object
	{
		public GUIStyle box = new GUIStyle(), button = new GUIStyle();
	}

	public class GUILayoutOption
	{
	}

	public static class GUI
	{
		private static readonly GUISkin defaultSkin = new GUISkin();

		private static GUISkin current = defaultSkin;

		public static GUISkin skin
		{
			get => current;
			set => current = value ?? defaultSkin;
		}

		public static void Box(Rect rect, string text) => Engine.drawn.Add(("box", text, rect));

		// True in the frame whose click lies inside the button.
		public static bool Button(Rect rect, string text)
		{
			Engine.drawn.Add(("button", text, rect));
			return Engine.click is (float x, float y) && rect.Contains(x, y);
		}
	}

	public static class GUILayout
	{
		public static void Label(string text, params GUILayoutOption[] options) => Engine.drawn.Add(("label", text, new Rect()));
	}
}
