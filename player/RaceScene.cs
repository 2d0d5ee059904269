/*
 * Builds the race scene in code. The camera carries the race controllers, and CarList holds 26
 * player cars that all start inactive. A lane holder moves forward on its trigger, and a
 * one-second particle effect is added. Under UI Root sit the HUD and four hidden panels: pause and
 * result, each made once with the level scripts and medal targets and once with the endless
 * scripts. Every tween that ends a pause or result panel is wired to that panel's resume or exit
 * handler. Paths are resolved through Node, so several calls on one path build up a single object.
 */
using UnityEngine;
using static Player.Build;

namespace Player
{
	/// <summary>
	/// The GameScene stand-in: the camera with the race's controllers, the 26 player cars, the lane
	/// holder, a short effect, the HUD and the pause and result panels. Lanes lie at x = -10.5, -3.5,
	/// 3.5 and 10.5 and every car starts at x = 0, on the middle line.
	/// </summary>
	internal static class RaceScene
	{
		public static void Build()
		{
			var camera = new GameObject("Main Camera");
			// The camera starts raised and behind the origin, at y = 6 and z = -10.
			camera.transform.position = new Vector3(0f, 6f, -10f);
			Camera view = camera.AddComponent<Camera>();
			// Preference is handed this camera directly rather than finding it later.
			camera.AddComponent<Preference>().mainCamera = view;
			GameScene scene = camera.AddComponent<GameScene>();
			camera.AddComponent<GameTargetData>();
			camera.AddComponent<CameraControl>();
			camera.AddComponent<CameraEffect>();
			// Six strips are made under the camera, and each is deactivated as soon as it exists.
			for (int i = 1; i <= 6; i++)
				Node(camera.transform, "Sky/dipingxian_" + i + "Sprite").gameObject.SetActive(false);

			Transform carList = Node(null, "CarList");
			// The cars are named Car1 to Car26. Each one leaves PlayerCar inactive, so no car
			// shows until one is activated.
			for (int i = 1; i <= 26; i++)
				PlayerCar(carList, "Car" + i);

			// The trigger sits halfway along the holder, so each pass moves the holder to the next 1000.
			Transform lane = Node(null, "LaneHolder");
			Trigger(lane, "LaneTrigger", new Vector3(0f, 0f, 500f), new Vector3(30f, 4f, 1f)).gameObject.AddComponent<LaneController>();

			Transform effect = Node(null, "Effect");
			// The effect object gets a one-second particle system and its controller on the same
			// object.
			effect.gameObject.AddComponent<ParticleSystem>().duration = 1f;
			effect.gameObject.AddComponent<ParticleController>();

			Transform ui = Node(null, "UI Root");
			Hud(ui);
			// The bool picks the level scripts, with medal targets, over the endless ones.
			Pause(ui, "Panel_Pause", true);
			Pause(ui, "Panel_PauseEndless", false);
			Result(ui, "Panel_Result", true);
			Result(ui, "Panel_ResultEndless", false);
		}

		public static BoxCollider Trigger(Transform parent, string path, Vector3 center, Vector3 size)
		{
			// Add always makes a new collider, so each call yields its own trigger even on a
			// shared node.
			BoxCollider box = Add<BoxCollider>(parent, path);
			box.center = center;
			box.size = size;
			box.isTrigger = true;
			return box;
		}

		/// <summary>
		/// A car about 2 wide: its body is a trigger tagged PlayerCar that crashes into traffic, so
		/// disabling it at the end of a run ends the crashes.
		/// </summary>
		private static void PlayerCar(Transform carList, string name)
		{
			Transform car = Node(carList, name);
			car.gameObject.AddComponent<Rigidbody>();
			// Centre y 0.75 with height 1.5 spans y = 0 to 1.5. This overlaps the traffic box,
			// which spans -0.5 to 1.5, so the two triggers meet at the same height.
			BoxCollider body = Trigger(car, "Body", new Vector3(0f, 0.75f, 0f), new Vector3(2f, 1.5f, 4.5f));
			body.tag = "PlayerCar";
			body.gameObject.AddComponent<CarCollisionTrigger>();
			// Node finds the Body object just made for the trigger. The renderer therefore sits on
			// that same object, beside the collider.
			Player.Build.Body(car, "Body");
			Node(car, "CarShadow");
			Node(car, "tireFrontLParent/tireFrontL");
			Node(car, "tireFrontRParent/tireFrontR");
			Node(car, "tireBackL");
			Node(car, "tireBackR");
			// The brake light starts inactive and is passed straight to CarControl rather than
			// looked up by it.
			Transform brakeLight = Node(car, "BrakeLight", false);
			CarControl control = car.gameObject.AddComponent<CarControl>();
			control._IsControllable = true;
			control._BrakeLight = brakeLight;
			// The car is deactivated only after every child and component is in place.
			car.gameObject.SetActive(false);
		}

		private static void Hud(Transform ui)
		{
			Transform hud = Node(ui, "PanelHUD");
			UI_HUD uiHud = hud.gameObject.AddComponent<UI_HUD>();
			// The ready panel slides down from y = 700 to the centre.
			Slide(hud, "SpriteReady", new Vector3(0f, 700f, 0f), Vector3.zero);
			Toggle(hud, "SpriteReady/ButtonGyro", uiHud.Button_Gyro);
			Toggle(hud, "SpriteReady/ButtonButton", uiHud.Button_Button);
			Toggle(hud, "SpriteReady/ButtonSteer", uiHud.Button_Steer);
			Label(hud, "SpriteReady/LabelIntro");
			Slide(hud, "SpriteControl", new Vector3(0f, -400f, 0f), Vector3.zero);
			foreach (string path in new[] { "SpriteButton/ButtonLeft", "SpriteButton/ButtonRight", "SpriteButton/ButtonAcc", "SpriteButton/ButtonBrake",
				"SpriteSteer/ButtonAcc", "SpriteSteer/ButtonBrake", "SpriteGyro/ButtonAcc", "SpriteGyro/ButtonBrake" })
				Node(hud, "SpriteControl/" + path);
			Label(hud, "LabelTimeCounter");
			// Label and Slide resolve the same node, so the time counter is one object that
			// carries both a label and a tween from y = 600 to 100.
			Slide(hud, "LabelTimeCounter", new Vector3(0f, 600f, 0f), new Vector3(0f, 100f, 0f));
			Fade(hud, "SpriteLevelFinish");
			// The finish sprite gets its fade first and is then hidden until shown.
			Node(hud, "SpriteLevelFinish").gameObject.SetActive(false);
			for (int i = 1; i <= 3; i++)
			{
				// There are three HUD medal sliders, each holding all seven medal icons from
				// Scenes.MedalIcons.
				Add<UISlider>(hud, "SpriteMedelList/SpriteMedal" + i + "Back");
				foreach (string icon in Scenes.MedalIcons)
					Node(hud, "SpriteMedelList/SpriteMedal" + i + "Back/SpriteMedal/" + icon);
			}
			// Each badge starts where UI_HUD shows it from and slides past where it hides it from.
			Badge(hud, "SpriteAchHighSpeed", new Vector3(-800f, 200f, 0f), new Vector3(-500f, 200f, 0f));
			Badge(hud, "SpriteAchReverse", new Vector3(-800f, 100f, 0f), new Vector3(-500f, 100f, 0f));
			Badge(hud, "SpriteAchNear", new Vector3(0f, 450f, 0f), new Vector3(0f, 380f, 0f));
			// Only from is set, so the pulse shrinks from 1.5 toward the tween's default end
			// scale.
			TweenScale pulse = Add<TweenScale>(hud, "SpriteAchNear/Label");
			pulse.from = new Vector3(1.5f, 1.5f, 1f);
			Label(hud, "SpriteScore/LabelScore");
			Label(hud, "SpriteSpeed/Label");
			Label(hud, "SpriteDistance/Label");
			Button(hud, "ButtonPause", uiHud.Button_Pause);
			Button(hud, "ButtonCamera", uiHud.Button_Camera);
		}

		private static void Toggle(Transform parent, string path, System.Action onClick)
		{
			// All three control toggles share group 1, so they act as one choice.
			Button(parent, path, onClick).gameObject.AddComponent<UIToggle>().group = 1;
			Label(parent, path + "/Label");
		}

		private static void Badge(Transform parent, string path, Vector3 from, Vector3 to)
		{
			// Slide and Fade land on one node, so a badge gets a position tween and an alpha tween
			// plus the transparent sprite that Fade adds.
			Slide(parent, path, from, to);
			Fade(parent, path);
			Label(parent, path + "/Label");
		}

		/// <summary>
		/// The five status rows that every pause and result panel lists.
		/// </summary>
		private static readonly string[] StatusRows = { "SpriteScore", "SpriteHighSpeed", "SpriteReverseDrive", "SpriteNearPass", "SpriteDistance" };

		/// <summary>
		/// This is the layout shared by pause and result panels. withCoins, true only for result
		/// panels, adds a coin label to each status row and a total-coin row whose double label
		/// reads x2.
		/// </summary>
		private static Transform Panel(Transform ui, string name, bool withCoins)
		{
			Transform panel = Node(ui, name);
			Label(panel, "Label");
			Slide(panel, "Label", new Vector3(0f, 600f, 0f), new Vector3(0f, 300f, 0f));
			Fade(panel, "Sprite");
			// The status block slides in from the left, -1300 to -250. The medal list in Targets
			// mirrors it from the right, +1300 to 250.
			Slide(panel, "SpriteStatus", new Vector3(-1300f, 0f, 0f), new Vector3(-250f, 0f, 0f));
			foreach (string row in StatusRows)
			{
				Label(panel, "SpriteStatus/" + row + "/LabelName");
				Label(panel, "SpriteStatus/" + row + "/Label");
				if (withCoins)
					Label(panel, "SpriteStatus/" + row + "/LabelCoin");
			}
			if (withCoins)
			{
				Label(panel, "SpriteStatus/SpriteTotalCoin/LabelName");
				Label(panel, "SpriteStatus/SpriteTotalCoin/LabelCoin");
				Label(panel, "SpriteStatus/SpriteTotalCoin/LabelDouble", "x2");
			}
			return panel;
		}

		private static void Targets(Transform panel)
		{
			Slide(panel, "SpriteMedalList", new Vector3(1300f, 0f, 0f), new Vector3(250f, 0f, 0f));
			Label(panel, "SpriteMedalList/LabelLevel");
			// Three medal targets, each with a slider, three labels and a done mark.
			for (int t = 1; t <= 3; t++)
			{
				Transform target = Node(panel, "SpriteMedalList/SpriteTarget" + t);
				Add<UISlider>(target, "SpriteMedal" + t + "Back");
				Label(target, "LabelName");
				Label(target, "LabelTarget");
				Label(target, "LabelNum");
				Node(target, "SpriteDone");
			}
		}

		/// <summary>The exit tween of the buttons ends in ResumeGame.</summary>
		private static void Pause(Transform ui, string name, bool level)
		{
			Transform panel = Panel(ui, name, false);
			// The button list slides from y = -700 to -250. Its onFinished is set below, once the
			// panel's script exists.
			TweenPosition buttons = Slide(panel, "ButtonList", new Vector3(0f, -700f, 0f), new Vector3(0f, -250f, 0f));
			if (level)
			{
				Targets(panel);
				UI_Pause pause = panel.gameObject.AddComponent<UI_Pause>();
				// Assigning the method group binds ResumeGame on this panel's own UI_Pause
				// instance.
				buttons.onFinished = pause.ResumeGame;
				PauseButtons(panel, pause.Button_Resume, pause.Button_Menu, pause.Button_Restart, pause.Button_Shop);
			}
			else
			{
				UI_PauseEndless pause = panel.gameObject.AddComponent<UI_PauseEndless>();
				buttons.onFinished = pause.ResumeGame;
				PauseButtons(panel, pause.Button_Resume, pause.Button_Menu, pause.Button_Restart, pause.Button_Shop);
			}
			// The panel is hidden only after its script, tweens and buttons are wired.
			panel.gameObject.SetActive(false);
		}

		private static void PauseButtons(Transform panel, System.Action resume, System.Action menu, System.Action restart, System.Action shop)
		{
			Button(panel, "ButtonList/ButtonResume", resume);
			Button(panel, "ButtonList/ButtonMenu", menu);
			Button(panel, "ButtonList/ButtonRestart", restart);
			Button(panel, "ButtonList/ButtonShop", shop);
		}

		/// <summary>The exit tween of the buttons ends in ExitResult.</summary>
		private static void Result(Transform ui, string name, bool level)
		{
			Transform panel = Panel(ui, name, true);
			TweenPosition buttons = Slide(panel, "ButtonList", new Vector3(0f, -700f, 0f), new Vector3(0f, -250f, 0f));
			if (level)
			{
				Targets(panel);
				UI_Result result = panel.gameObject.AddComponent<UI_Result>();
				buttons.onFinished = result.ExitResult;
				// The level result has a Next button that the endless one lacks. The endless
				// result has a Video button instead.
				Button(panel, "ButtonList/ButtonMenu", result.Button_Menu);
				Button(panel, "ButtonList/ButtonRestart", result.Button_Restart);
				Button(panel, "ButtonList/ButtonShop", result.Button_Shop);
				Button(panel, "ButtonList/ButtonNext", result.Button_Next);
				Button(panel, "ButtonList/ButtonRemoveAds", result.Button_RemoveAds);
				Button(panel, "ButtonList/ButtonDouble", result.Button_Double);
			}
			else
			{
				UI_ResultEndless result = panel.gameObject.AddComponent<UI_ResultEndless>();
				buttons.onFinished = result.ExitResult;
				Button(panel, "ButtonList/ButtonMenu", result.Button_Menu);
				Button(panel, "ButtonList/ButtonRestart", result.Button_Restart);
				Button(panel, "ButtonList/ButtonShop", result.Button_Shop);
				Button(panel, "ButtonList/ButtonRemoveAds", result.Button_RemoveAds);
				Button(panel, "ButtonList/ButtonDouble", result.Button_Double);
				Button(panel, "ButtonList/ButtonVideo", result.Button_Video);
			}
			panel.gameObject.SetActive(false);
		}
	}
}
