/*
 * Gives the engine a factory for each resource path: the global controller, a brake mark, 26 enemy
 * cars, 6 road pieces, a finish line, 60 level controllers and the endless controller. Each
 * factory builds its object tree in code with the Build helpers and returns the root GameObject.
 * Level controllers take their map, direction and data from the embedded Levels.json. That file is
 * read on the first level load and then kept in _Levels for every later one.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;
using static Player.Build;

namespace Player
{
	/// <summary>
	/// Prefab stand-ins, registered under the paths that Resources.Load asks for. The level
	/// controllers take their data from src/Resources/Levels.json.
	/// </summary>
	internal static class Prefabs
	{
		/// <summary>
		/// Scenes.UIMain loads the controller through Resources.Load with this same constant, so
		/// the two cannot drift apart.
		/// </summary>
		public const string GlobalControllerPath = "GameGlobalController";

		/// <summary>One entry of Levels.json, in level order.</summary>
		private sealed class LevelEntry
		{
			/// <summary>
			/// These are public fields, not properties, so they are filled only because Deserialize
			/// is given IncludeFields. No naming policy is set, so the JSON keys must match these
			/// names exactly.
			/// </summary>
			public int _MapID;
			public bool _Reverse;
			public LevelData _LevelData;
		}

		/// <summary>
		/// Stays null until the first level prefab is built. From then on it holds every entry for
		/// the rest of the process.
		/// </summary>
		private static List<LevelEntry> _Levels;

		public static void Register()
		{
			Engine.RegisterPrefab(GlobalControllerPath, GlobalController);
			Engine.RegisterPrefab("BrakeMark", () => Node(null, "BrakeMark").gameObject.AddComponent<BrakeMark>().gameObject);
			for (int i = 1; i <= 26; i++)
			{
				// The name is declared inside the loop so each lambda captures its own copy.
				// Capturing the shared loop variable would make every factory see the value it has
				// after the loop ends.
				string name = "EnemyCar" + i;
				Engine.RegisterPrefab("CarEnemyPrefab/" + name, () => EnemyCar(name));
			}
			for (int i = 1; i <= 6; i++)
			{
				string name = "Road" + i;
				Engine.RegisterPrefab("Road/" + name, () => Road(name));
			}
			// The trigger is 30 wide and 4 high, centred at y = 1. This is as wide as the lane
			// trigger and spans the road.
			Engine.RegisterPrefab("Road/Finish", () =>
				RaceScene.Trigger(null, "Finish", new Vector3(0f, 1f, 0f), new Vector3(30f, 4f, 2f)).gameObject.AddComponent<FinishLine>().gameObject);
			for (int n = 1; n <= 60; n++)
			{
				// This gives a per-iteration copy for the lambda, for the same reason as the car
				// and road names above.
				int level = n;
				Engine.RegisterPrefab("Levels/LevelController" + n, () => LevelPrefab(level));
			}
			Engine.RegisterPrefab("Levels/LevelControllerEndlessFoward", () =>
				Node(null, "LevelControllerEndlessFoward").gameObject.AddComponent<LevelControllerEndless>().gameObject);
		}

		/// <summary>DataGame first, so that first-run defaults exist before anything reads them; audio with blank clips.</summary>
		private static GameObject GlobalController()
		{
			GameObject go = Node(null, "GameGlobalController").gameObject;
			go.AddComponent<DataGame>();
			AudioController audio = go.AddComponent<AudioController>();
			audio._ACMusicBackground = Blank("music");
			audio._ACSFXButtonClick = Blank("click");
			audio._ACSFXLevelComplete = Blank("complete");
			audio._ACSFXAchievement = Blank("achievement");
			audio._ACSFXDie = Blank("die");
			audio._ACSFXJump = Blank("jump");
			// The array lengths come from AudioController itself. Engine clips are numbered from 1
			// (engine1 onward), while the time-counter clips below are numbered from 0 (count0
			// onward).
			for (int i = 0; i < audio._ACSFXEngine.Length; i++)
				audio._ACSFXEngine[i] = Blank("engine" + (i + 1));
			audio._ACSFXSwitchGear = Blank("gear");
			audio._ACSFXHitBanner = Blank("banner");
			audio._ACSFXNearPass = Blank("nearpass");
			audio._ACSFXBrake = Blank("brake");
			audio._ACSFXCountCoin = Blank("coin");
			for (int i = 0; i < audio._ACSFXTimeCounter.Length; i++)
				audio._ACSFXTimeCounter[i] = Blank("count" + i);
			return go;
		}

		private static AudioClip Blank(string name) => new AudioClip(name, 1f);

		/// <summary>Traffic: on layer 11, tagged Enemy, its collider on its root, spanning the player's pivot height.</summary>
		private static GameObject EnemyCar(string name)
		{
			Transform car = Node(null, name);
			car.gameObject.layer = 11;
			car.tag = "Enemy";
			BoxCollider box = car.gameObject.AddComponent<BoxCollider>();
			// Centre y 0.5 with height 2 spans y = -0.5 to 1.5 above the root. The player's body
			// trigger, spanning 0 to 1.5, falls inside that range.
			box.center = new Vector3(0f, 0.5f, 0f);
			box.size = new Vector3(2f, 2f, 4.5f);
			car.gameObject.AddComponent<Enemy>();
			Body(car, "Body");
			Node(car, "BrakeLight/LightL");
			Node(car, "BrakeLight/LightR");
			Node(car, "tireFrontLParent/tireFrontL");
			Node(car, "tireFrontRParent/tireFrontR");
			Node(car, "tireBackL");
			Node(car, "tireBackR");
			return car.gameObject;
		}

		/// <summary>A road piece 1000 long from its position, with a banner on each side beyond |x| = 11.</summary>
		private static GameObject Road(string name)
		{
			Transform road = Node(null, name);
			// A centre z of 500 with length 1000 covers z = 0 to 1000 from the road's position. At
			// x = ±13 with width 2, each banner's inner face lies at |x| = 12.
			RaceScene.Trigger(road, "BannerLeft", new Vector3(-13f, 1f, 500f), new Vector3(2f, 2f, 1000f)).gameObject.AddComponent<RoadBanner>()._Pos = RoadBanner.Pos.LEFT;
			RaceScene.Trigger(road, "BannerRight", new Vector3(13f, 1f, 500f), new Vector3(2f, 2f, 1000f)).gameObject.AddComponent<RoadBanner>()._Pos = RoadBanner.Pos.RIGHT;
			return road.gameObject;
		}

		private static GameObject LevelPrefab(int level)
		{
			// The JSON is parsed once, on the first level load; later loads reuse the parsed list.
			if (_Levels == null)
			{
				using Stream stream = typeof(LevelController).Assembly.GetManifestResourceStream("Levels.json");
				_Levels = JsonSerializer.Deserialize<List<LevelEntry>>(stream, new JsonSerializerOptions { IncludeFields = true });
			}
			// Levels are numbered from 1, so level 1 reads index 0. The file needs at least 60
			// entries for every registered path to load.
			LevelEntry entry = _Levels[level - 1];
			LevelController controller = Node(null, "LevelController" + level).gameObject.AddComponent<LevelController>();
			controller._MapID = entry._MapID;
			controller._Reverse = entry._Reverse;
			controller._LevelData = entry._LevelData;
			return controller.gameObject;
		}
	}
}
