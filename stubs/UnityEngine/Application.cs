// Stand-in for the Unity engine's Application, Debug, Time, Screen and Input. What a device would
// report comes from this machine (culture, network, OS) or is state the host sets.
using System;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;

namespace UnityEngine
{
	public enum SystemLanguage { English = 10, French = 14, German = 15, Portuguese = 28, Spanish = 34, Unknown = 42 }
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;

		static string s_PersistentDataPath;
		static SystemLanguage? s_SystemLanguage;
		static NetworkReachability? s_Reachability;

		/// <summary>A writable folder kept between runs, created if absent; the host may point it elsewhere.</summary>
		public static string persistentDataPath
		{
			get
			{
				if (s_PersistentDataPath == null)
				{
					string app = (Assembly.GetEntryAssembly() ?? typeof(Application).Assembly).GetName().Name;
					s_PersistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "unity3d", app);
				}
				Directory.CreateDirectory(s_PersistentDataPath);
				return s_PersistentDataPath;
			}
			set { s_PersistentDataPath = value; }
		}

		/// <summary>The language of the machine's culture, unless the host sets another.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				if (s_SystemLanguage.HasValue) return s_SystemLanguage.Value;
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
				{
					case "en": return SystemLanguage.English;
					case "fr": return SystemLanguage.French;
					case "de": return SystemLanguage.German;
					case "pt": return SystemLanguage.Portuguese;
					case "es": return SystemLanguage.Spanish;
					default: return SystemLanguage.Unknown;
				}
			}
			set { s_SystemLanguage = value; }
		}

		public static RuntimePlatform platform { get; set; } = DefaultPlatform();
		public static bool isWebPlayer { get; set; }

		/// <summary>Reachable when this machine has a network interface up, unless the host sets another answer.</summary>
		public static NetworkReachability internetReachability
		{
			get
			{
				if (s_Reachability.HasValue) return s_Reachability.Value;
				return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
			}
			set { s_Reachability = value; }
		}

		static RuntimePlatform DefaultPlatform()
		{
			if (OperatingSystem.IsWindows()) return RuntimePlatform.WindowsPlayer;
			return OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
		}

		internal static void Reset()
		{
			s_SystemLanguage = null;
			s_Reachability = null;
			platform = DefaultPlatform();
			isWebPlayer = false;
		}

		internal static void Raise(string message, LogType type)
		{
			LogCallback handler = logMessageReceived;
			if (handler != null) handler(message, "", type);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Write(LogType.Log, message); }
		public static void LogWarning(object message) { Write(LogType.Warning, message); }
		public static void LogError(object message) { Write(LogType.Error, message); }

		// No screen here: the debug lines go to the log.
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { Write(LogType.Log, "DrawLine " + start + " " + end + " " + color); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { Write(LogType.Log, "DrawRay " + start + " " + dir + " " + color); }

		// The player log: on the error stream, apart from what the host prints.
		internal static void Write(LogType type, object message)
		{
			string text = message == null ? "Null" : message.ToString();
			Console.Error.WriteLine(type == LogType.Log ? text : type + ": " + text);
			Application.Raise(text, type);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>0 when unknown, as here; the host may set it.</summary>
		public static float dpi { get; set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
	}

	public static class Input
	{
		static bool[] s_MouseButtons = new bool[3];

		/// <summary>The fingers on the screen this frame, set by the host.</summary>
		public static Touch[] touches { get; set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButton(int button) { return s_MouseButtons[button]; }
		/// <summary>Not a Unity API: the host presses or releases a mouse button.</summary>
		public static void SetMouseButton(int button, bool down) { s_MouseButtons[button] = down; }

		internal static void Reset() { touches = new Touch[0]; s_MouseButtons = new bool[3]; }
	}
}
