using System;
using System.Globalization;
using UnityEngine;

namespace Player
{
	/// <summary>
	/// Plays Unity's part for one launch of the game: registers the scenes and prefabs, loads the
	/// preferences, opens the first scene and carries out the user's commands.
	/// </summary>
	public class GameHost
	{
		private readonly string _PrefsPath;

		/// <param name="prefsPath">The preferences file; null keeps them in memory.</param>
		public GameHost(string prefsPath)
		{
			_PrefsPath = prefsPath;
			// A launch is a new process: the scripts' static flags start unset.
			UI_Main._DidGameGlobalControllerCreate = false;
			GameScene._DidGameGlobalControllerCreate = false;
			GameScene._Instance = null;
			Engine.Reset();
			Engine.SceneLoaded += name => Console.WriteLine("scene " + name);
			Scenes.Register();
			Prefabs.Register();
			PlayerPrefs.Load(prefsPath);
			Engine.LoadScene("UILoading0");
		}

		/// <summary>Carries out one command line; false once the user quits.</summary>
		public bool Execute(string line)
		{
			line = line.Trim();
			if (line.Length == 0)
				return true;
			int space = line.IndexOf(' ');
			string command = space < 0 ? line : line.Substring(0, space);
			string rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
			switch (command)
			{
				case "wait":
					Engine.Run(Number(rest));
					break;
				case "tap":
					Target(rest)?.SendMessage("OnClick");
					break;
				case "press":
					Target(rest)?.SendMessage("OnPress", true);
					break;
				case "release":
					Target(rest)?.SendMessage("OnPress", false);
					break;
				case "pick":
					Pick(rest);
					break;
				case "tilt":
					Input.acceleration = new Vector3(Number(rest), 0f, 0f);
					break;
				case "touch":
					Input.SetTouch(Number(rest));
					break;
				case "untouch":
					Input.ClearTouch();
					break;
				case "drag":
					string[] d = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
					Input.SetDrag(Number(d[0]), Number(d[1]));
					Engine.Frame();
					break;
				case "key":
					Input.SetKeyDown(Enum.Parse<KeyCode>(rest, true));
					Engine.Frame();
					break;
				case "show":
					Show();
					break;
				case "prefs":
					foreach (var pref in PlayerPrefs.All)
						Console.WriteLine(pref.Key + " = " + pref.Value);
					break;
				case "quit":
					return false;
				default:
					Console.WriteLine("unknown command: " + command);
					break;
			}
			return true;
		}

		/// <summary>Saves the preferences, as the device keeps them between launches.</summary>
		public void Quit() => PlayerPrefs.Save();

		private static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

		/// <summary>
		/// The active object a touch reaches. As in Unity, where a touch is handled in a frame's
		/// Update, the pending Starts run first.
		/// </summary>
		private static GameObject Target(string path)
		{
			Engine.RunStarts();
			GameObject go = GameObject.Find(path);
			if (go == null)
				Console.WriteLine("no active object " + path);
			return go;
		}

		private static void Pick(string rest)
		{
			int eq = rest.IndexOf('=');
			GameObject go = Target(rest.Substring(0, Math.Max(eq, 0)).Trim());
			UIPopupList popup = go == null ? null : go.GetComponent<UIPopupList>();
			string item = rest.Substring(eq + 1).Trim();
			if (popup == null || !popup.items.Contains(item))
				Console.WriteLine("cannot pick " + item);
			else
				popup.value = item;
		}

		/// <summary>
		/// The scene's name; each active label, slider and toggle with its path and value; each
		/// active root object with its position.
		/// </summary>
		private static void Show()
		{
			Console.WriteLine("scene " + Application.loadedLevelName);
			foreach (GameObject root in Engine.Roots)
				if (root.activeSelf)
					ShowWidgets(root.transform, root.name);
			foreach (GameObject root in Engine.Roots)
				if (root.activeSelf)
					Console.WriteLine("object " + root.name + " at " + root.transform.position);
		}

		private static void ShowWidgets(Transform t, string path)
		{
			UILabel label = t.GetComponent<UILabel>();
			if (label != null)
				Console.WriteLine("label " + path + " = " + label.text);
			UISlider slider = t.GetComponent<UISlider>();
			if (slider != null)
				Console.WriteLine("slider " + path + " = " + slider.value.ToString("0.00", CultureInfo.InvariantCulture));
			UIToggle toggle = t.GetComponent<UIToggle>();
			if (toggle != null)
				Console.WriteLine("toggle " + path + " = " + (toggle.value ? "on" : "off"));
			foreach (Transform child in t)
				if (child.gameObject.activeSelf)
					ShowWidgets(child, path + "/" + child.name);
		}
	}
}
