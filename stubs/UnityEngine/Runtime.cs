// Stand-in for Unity's runtime services (Time, Input, Screen, Application, PlayerPrefs, Resources,
// Debug, yield instructions, AsyncOperation, inspector attributes): plain C#, only the members
// that the game's scripts and the console player call. Input and the preferences file are set by
// the host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		internal static double _Time;
		internal static double _UnscaledTime;
		internal static bool _InFixedStep;
		private static float _DeltaTime;

		public const float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;

		/// <summary>Scaled game time since launch.</summary>
		public static float time => (float)_Time;
		public static float unscaledTime => (float)_UnscaledTime;
		/// <summary>The fixed step inside FixedUpdate, else the last frame's scaled time.</summary>
		public static float deltaTime => _InFixedStep ? fixedDeltaTime : _DeltaTime;
		public static float unscaledDeltaTime => Engine.FrameTime;

		internal static void Advance(float frame)
		{
			_DeltaTime = frame * timeScale;
			_Time += _DeltaTime;
			_UnscaledTime += frame;
		}

		internal static void Reset()
		{
			_Time = 0;
			_UnscaledTime = 0;
			_DeltaTime = 0f;
			_InFixedStep = false;
			timeScale = 1f;
		}
	}

	public enum TouchPhase
	{
		Began,
		Moved
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		Escape
	}

	/// <summary>Device input as the host sets it: tilt, one finger, a drag, a key.</summary>
	public static class Input
	{
		private static readonly List<Touch> _Touches = new List<Touch>();
		private static bool _Held;
		private static float _MouseX, _MouseY;
		private static readonly HashSet<KeyCode> _KeysDown = new HashSet<KeyCode>();

		public static Vector3 acceleration { get; set; }
		public static int touchCount => _Touches.Count;
		public static Touch GetTouch(int index) => _Touches[index];
		public static bool GetKeyDown(KeyCode key) => _KeysDown.Contains(key);

		public static float GetAxis(string axisName)
		{
			switch (axisName)
			{
				case "Mouse X":
					return _MouseX;
				case "Mouse Y":
					return _MouseY;
				default:
					return 0f;
			}
		}

		/// <summary>Puts one finger down at screen x (Began), or moves the finger already down there (Moved).</summary>
		public static void SetTouch(float x)
		{
			var position = new Vector2(x, Screen.height / 2f);
			if (_Held && _Touches.Count == 1)
				_Touches[0] = new Touch { position = position, phase = TouchPhase.Moved };
			else
			{
				_Touches.Clear();
				_Touches.Add(new Touch { position = position, phase = TouchPhase.Began });
			}
			_Held = true;
		}

		public static void ClearTouch()
		{
			_Touches.Clear();
			_Held = false;
		}

		/// <summary>One finger moving by dx, dy for the next frame; the mouse axes follow it.</summary>
		public static void SetDrag(float dx, float dy)
		{
			Vector2 from = _Touches.Count > 0 ? _Touches[0].position : new Vector2(Screen.width / 2f, Screen.height / 2f);
			_Touches.Clear();
			_Touches.Add(new Touch { position = from + new Vector2(dx, dy), phase = TouchPhase.Moved });
			_MouseX = dx;
			_MouseY = dy;
		}

		public static void SetKeyDown(KeyCode key) => _KeysDown.Add(key);

		internal static void EndFrame()
		{
			_KeysDown.Clear();
			_MouseX = _MouseY = 0f;
			if (!_Held)
				_Touches.Clear();
			else if (_Touches.Count == 1)
				_Touches[0] = new Touch { position = _Touches[0].position, phase = TouchPhase.Moved };
		}

		internal static void Reset()
		{
			ClearTouch();
			EndFrame();
			acceleration = Vector3.zero;
		}
	}

	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
	}

	public enum SystemLanguage
	{
		ChineseSimplified,
		ChineseTraditional,
		English,
		French,
		German,
		Japanese,
		Korean,
		Portuguese,
		Spanish,
		Unknown
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android
	}

	public static class Application
	{
		public static int targetFrameRate = -1;

		public static string loadedLevelName { get; internal set; } = string.Empty;

		/// <summary>This machine's: never Android here.</summary>
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

		/// <summary>The language of the machine's user-interface culture.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				CultureInfo culture = CultureInfo.CurrentUICulture;
				switch (culture.TwoLetterISOLanguageName)
				{
					case "en": return SystemLanguage.English;
					case "ko": return SystemLanguage.Korean;
					case "fr": return SystemLanguage.French;
					case "de": return SystemLanguage.German;
					case "es": return SystemLanguage.Spanish;
					case "pt": return SystemLanguage.Portuguese;
					case "ja": return SystemLanguage.Japanese;
					case "zh":
						return culture.Name.Contains("Hant") || culture.Name.EndsWith("TW") || culture.Name.EndsWith("HK") || culture.Name.EndsWith("MO")
							? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
					default: return SystemLanguage.Unknown;
				}
			}
		}

		/// <summary>Loads the scene at the end of the frame.</summary>
		public static void LoadLevel(string name) => Engine.RequestLoad(name);

		public static AsyncOperation LoadLevelAsync(string name)
		{
			var op = new AsyncOperation(name);
			Engine._Loads.Add(op);
			return op;
		}

		/// <summary>Prints the address: there is no browser here.</summary>
		public static void OpenURL(string url) => Console.WriteLine("open URL " + url);
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float _Seconds;
		public WaitForSeconds(float seconds) { _Seconds = seconds; }
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
	}

	/// <summary>
	/// A scene loading in the background: progress climbs over a few frames to 0.9 and stays there
	/// while allowSceneActivation is false; once true, the scene loads and isDone.
	/// </summary>
	public sealed class AsyncOperation : YieldInstruction
	{
		internal readonly string _SceneName;
		internal AsyncOperation(string sceneName) { _SceneName = sceneName; }

		public float progress { get; private set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation = true;

		internal void Advance()
		{
			progress = Mathf.Min(0.9f, progress + 0.3f);
			if (progress >= 0.9f && allowSceneActivation)
				Engine.RequestLoad(_SceneName);
		}
	}

	/// <summary>Integer preferences; the host loads them from and saves them to a file, as a device keeps them.</summary>
	public static class PlayerPrefs
	{
		private static readonly SortedDictionary<string, int> _Values = new SortedDictionary<string, int>(StringComparer.Ordinal);
		private static string _Path;

		public static int GetInt(string key) => _Values.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => _Values[key] = value;

		public static IEnumerable<KeyValuePair<string, int>> All => _Values.ToArray();

		/// <summary>Reads "key=value" lines from the file, if there is one, and saves back to it; no path keeps them in memory only.</summary>
		public static void Load(string path)
		{
			_Values.Clear();
			_Path = path;
			if (path == null || !File.Exists(path))
				return;
			foreach (string line in File.ReadAllLines(path))
			{
				int eq = line.LastIndexOf('=');
				if (eq > 0 && int.TryParse(line.Substring(eq + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value))
					_Values[line.Substring(0, eq)] = value;
			}
		}

		public static void Save()
		{
			if (_Path != null)
				File.WriteAllLines(_Path, _Values.Select(kv => kv.Key + "=" + kv.Value.ToString(CultureInfo.InvariantCulture)));
		}
	}

	public static class Resources
	{
		/// <summary>The prefab asset the host registered under this path, or null.</summary>
		public static Object Load(string path) => Engine.LoadPrefab(path);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("error: " + message);
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}
}
