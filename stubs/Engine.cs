// Stand-in for UnityEngine's host state (Time, Screen, Input, Application, Resources, SystemInfo,
// Debug): values the host sets or reads; nothing leaves the machine.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, IPhonePlayer, Android }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, Space, Q, E, J, U, UpArrow, DownArrow, RightArrow, LeftArrow, Home, End, RightAlt }

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Time {
		/// <summary>
		/// Fixed at 0.02 s in this stub, unlike Unity, where deltaTime changes from frame to frame.
		/// </summary>
		public static float deltaTime = 0.02f;
	}

	public static class Screen {
		public static int width = 960;
		public static int height = 640;
	}

	public static class Input {
		public static List<Touch> touches = new List<Touch>();
		public static Vector3 mousePosition;
		public static bool mouseHeld, mouseDown;
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string dataPath = Path.Combine(AppContext.BaseDirectory, "Data");
		public static string persistentDataPath = Path.Combine(AppContext.BaseDirectory, "Persistent");
		public static string loadedLevelName = string.Empty;
		public static bool quitRequested;
		public static string openedURL;

		// Destroys the scene's objects; the host builds the named scene.
		public static void LoadLevel(string name) {
			// Unlike Unity, which loads the named scene itself, this stub destroys the root
			// objects at once and only records the name.
			foreach(GameObject go in GameObject.scene.ToArray()) if(go.transform.parent == null) Object.Destroy(go);
			loadedLevelName = name;
		}
		public static void Quit() { quitRequested = true; }
		public static void OpenURL(string url) { openedURL = url; }
	}

	// Assets the host stores by path; they stay outside the scene.
	public static class Resources {
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static void Add(string path, GameObject asset) {
			foreach(Transform t in asset.GetComponentsInChildren<Transform>()) GameObject.scene.Remove(t.gameObject);
			assets[path] = asset;
		}
		public static Object Load(string path) {
			Object o;
			return assets.TryGetValue(path, out o) ? o : null;
		}
	}

	public static class SystemInfo {
		// This machine's memory in MB, as MemTotal gives it, read once.
		static readonly int memory = ReadMemory();
		static int ReadMemory() {
			foreach(string l in File.ReadLines("/proc/meminfo"))
				if(l.StartsWith("MemTotal:")) return (int)(long.Parse(l.Split(' ', StringSplitOptions.RemoveEmptyEntries)[1]) / 1024);
			return 0;
		}
		public static int systemMemorySize { get { return memory; } }
		/// <summary>
		/// Always 0 in this stub, unlike Unity, which reports the graphics memory.
		/// </summary>
		public static int graphicsMemorySize { get { return 0; } }
	}

	public static class Debug {
		public static readonly List<string> messages = new List<string>();
		public static void Log(object message) { Write(message); }
		public static void LogWarning(object message) { Write("Warning: " + message); }
		static void Write(object message) {
			messages.Add("" + message);
			Console.WriteLine(message);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) { }
	}
}
