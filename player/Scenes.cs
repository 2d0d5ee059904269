/*
 * Registers a named builder for each scene with the engine and hands GameScene to RaceScene.Build.
 * Each builder creates its root objects, adds the scene's script and wires that script's handlers
 * to buttons, popups and tweens through the Build helpers. Panels are built in full and then
 * deactivated, so their children exist for lookups while nothing shows. The main and select scenes
 * each hold 26 hidden car bodies. The level and scene-switch loading scenes share the same
 * background strips.
 */
using UnityEngine;
using static Player.Build;

namespace Player
{
	/// <summary>
	/// Scene stand-ins, built in code: exactly the objects, components, active states and inspector
	/// values that the scripts look up, with each public handler wired to the button, popup or tween
	/// end that calls it. Nothing is built for looks.
	/// </summary>
	internal static class Scenes
	{
		public static void Register()
		{
			// UILoading0 is the scene that GameHost opens at launch.
			Engine.RegisterScene("UILoading0", UILoading0);
			Engine.RegisterScene("UILoading", UILoading);
			Engine.RegisterScene("UIMain", UIMain);
			Engine.RegisterScene("UISelect", UISelect);
			Engine.RegisterScene("UILevel", UILevel);
			Engine.RegisterScene("UILoadingSwitchScene", UILoadingSwitchScene);
			Engine.RegisterScene("GameScene", RaceScene.Build);
		}

		private static void UILoading0()
		{
			var camera = new GameObject("Main Camera");
			// The two loading scenes hold only a camera with the loading script, differing in
			// background colour.
			camera.AddComponent<Camera>().backgroundColor = Color.white;
			camera.AddComponent<UI_Loading0>();
		}

		private static void UILoading()
		{
			var camera = new GameObject("Main Camera");
			camera.AddComponent<Camera>().backgroundColor = Color.black;
			camera.AddComponent<UI_Loading>();
		}

		/// <summary>
		/// These names are the title's child objects, one per language. Their order differs from
		/// the language popup's items.
		/// </summary>
		public static readonly string[] Languages = { "English", "French", "German", "TChinese", "Portuguese", "Spanish", "Japanese", "Korean" };

		private static void UIMain()
		{
			Transform ui = new GameObject("UI Root").transform;
			UI_Main main = ui.gameObject.AddComponent<UI_Main>();
			// The prefab comes from the path Prefabs registers, so the main script receives the
			// same factory-built controller.
			main._GameGlobalControllerPrefab = (GameObject)Resources.Load(Prefabs.GlobalControllerPath);
			Button(ui, "Button_Play", main.Button_Play);
			Label(ui, "Button_Play/Label");
			Button(ui, "Button_Option", main.Button_Option);
			// Each music button shows the state music is in; tapping it switches to the other.
			main._ButtonMusicOn = Button(ui, "Button_MusicOn", main.Button_MusicOff);
			// Only the music-on button starts active; the off button is made inactive.
			main._ButtonMusicOff = Button(ui, "Button_MusicOff", main.Button_MusicOn, false);
			Button(ui, "Button_Rate", main.Button_Rate);
			Button(ui, "Button_Share", main.Button_Share);
			// The login entry is a plain node with no handler, while the logout entry is a button
			// that runs Logout.
			main.logIn = Node(ui, "Button_Login");
			main.logOut = Button(ui, "Button_Logout", main.Logout);
			foreach (string language in Languages)
				Node(ui, "Sprite_Title/" + language);
			// Node returns the existing title object, which already holds all the language
			// children.
			main._Title = Node(ui, "Sprite_Title");
			// Each lambda reads AndroidSDK.Instance only when tapped, so building the scene does
			// not touch that instance.
			Button(ui, "Button_H5Show", () => AndroidSDK.Instance.Button_H5Show());
			Button(ui, "Button_H5", () => AndroidSDK.Instance.Button_H5());
			Button(ui, "Button_H5Close", () => AndroidSDK.Instance.Button_H5Close());
			Button(ui, "Button_PushShow", () => AndroidSDK.Instance.Button_PushShow());
			Button(ui, "Button_PushShow1", () => AndroidSDK.Instance.Button_PushShow1());
			Button(ui, "Button_Push", () => AndroidSDK.Instance.Button_Push());
			Button(ui, "Button_PushClose", () => AndroidSDK.Instance.Button_PushClose());

			Transform panel = Node(ui, "Panel_Option");
			UIOption option = panel.gameObject.AddComponent<UIOption>();
			Label(panel, "Label");
			Button(panel, "Button_Close", main.Button_CloseOption);
			// The UIButton sits on the toggle's own object, so a tap on the toggle runs the option
			// handler.
			Add<UIToggle>(panel, "SpriteBg/Toggle_Music").gameObject.AddComponent<UIButton>().onClick = option.ToggleMusic;
			Add<UIToggle>(panel, "SpriteBg/Toggle_Sound").gameObject.AddComponent<UIButton>().onClick = option.ToggleSound;
			// A pick command in GameHost accepts only a string in this list and prints "cannot
			// pick" for anything else.
			Popup(panel, "SpriteBg/PopupLanguage", option.OnLanguageChange, "English", "한국의", "Français", "Deutsch", "Español", "Português", "繁體中文", "日本語");
			Popup(panel, "SpriteBg/PopupCamera", option.OnCameraChange, "", "", "");
			Popup(panel, "SpriteBg/PopupControl", option.OnControlChange, "", "", "");
			Popup(panel, "SpriteBg/PopupAcc", option.OnAccChange, "", "");
			foreach (string name in new[] { "Toggle_Music", "Toggle_Sound", "PopupLanguage", "PopupCamera", "PopupControl", "PopupAcc" })
				Label(panel, "SpriteBg/" + name + "/LabelName");
			foreach (string name in new[] { "PopupCamera", "PopupControl", "PopupAcc" })
				Label(panel, "SpriteBg/" + name + "/Label");
			// The options panel is hidden once all its controls are wired.
			panel.gameObject.SetActive(false);

			// Body creates CarN and its Body child under Quad. Car i is then found again and
			// hidden, so all 26 start inactive.
			Transform quad = Node(null, "Quad");
			for (int i = 1; i <= 26; i++)
			{
				Body(quad, "CarList/Car" + i + "/Body");
				Node(quad, "CarList/Car" + i).gameObject.SetActive(false);
			}
		}

		private static void Popup(Transform parent, string path, System.Action onChange, params string[] items)
		{
			UIPopupList popup = Add<UIPopupList>(parent, path);
			// Items are appended in the order given, after any the popup already holds.
			popup.items.AddRange(items);
			popup.onChange = onChange;
		}

		private static readonly string[] Stats = { "Speed", "Acc", "Handle", "Brake" };

		private static void UISelect()
		{
			Transform ui = new GameObject("UI Root").transform;
			UI_Select select = ui.gameObject.AddComponent<UI_Select>();
			Button(ui, "Btn_Level", select.Button_SelectLevel);
			Button(ui, "Btn_Prev", select.Button_Prev);
			Button(ui, "Btn_Next", select.Button_Next);
			Button(ui, "Btn_Back", select.Button_BackToMain);
			Button(ui, "Btn_Shop", select.ButtonShowShop);
			Label(ui, "SpriteTopBg/Label_TotalGold");
			foreach (string stat in Stats)
			{
				Label(ui, "SpriteTopBg/Label_" + stat);
				// Each stat gets two sliders, Progress0 and Progress, under its label.
				Add<UISlider>(ui, "SpriteTopBg/Label_" + stat + "/Progress0");
				Add<UISlider>(ui, "SpriteTopBg/Label_" + stat + "/Progress");
			}
			Label(ui, "Sprite_BuyCar/Label_CarPrice");
			Button(ui, "Sprite_BuyCar/Btn_Buy", select.Button_BuyCar);
			Button(ui, "Sprite_Custom/Btn_Color", select.Button_Color);
			Button(ui, "Sprite_Custom/Btn_Upgrade", select.Button_Upgrade);
			// The handlers are matched to buttons by index, so Btn_Color3 runs
			// Button_ColorSelect3.
			System.Action[] colorHandlers = { select.Button_ColorSelect0, select.Button_ColorSelect1, select.Button_ColorSelect2, select.Button_ColorSelect3, select.Button_ColorSelect4, select.Button_ColorSelect5 };
			for (int i = 0; i < 6; i++)
			{
				Transform color = Button(ui, "Sprite_Color/Grid/Btn_Color" + i, colorHandlers[i]);
				color.gameObject.AddComponent<UISprite>();
				Label(color, "Label_InUse");
				// Colour 0 has no price label or lock, while colours 1 to 5 get both.
				if (i > 0)
				{
					Label(color, "Sprite_ColorGold/Label");
					Node(color, "Sprite_Lock");
				}
			}
			string[] parts = { "Btn_SpeedUp", "Btn_AccUp", "Btn_HandleUp", "Btn_BrakeUp" };
			// The upgrade handlers match the parts array by index; Btn_SpeedUp runs
			// Button_Upgrade0.
			System.Action[] upgradeHandlers = { select.Button_Upgrade0, select.Button_Upgrade1, select.Button_Upgrade2, select.Button_Upgrade3 };
			for (int i = 0; i < 4; i++)
			{
				Transform part = Button(ui, "Sprite_Upgrade/Grid/" + parts[i], upgradeHandlers[i]);
				Label(part, "Sprite_ColorGold/Label");
				Label(part, "Label");
				Label(part, "Label/Label");
				Label(part, "Label_Max");
			}

			Transform confirm = Node(ui, "Panel_Confirm");
			Fade(confirm, "Sprite");
			Label(confirm, "Label");
			Slide(confirm, "Label", new Vector3(0f, 400f, 0f), Vector3.zero);
			// Slide returns the tween, so the UIButton lands on the same node that slides in from
			// x = -400 to -100.
			Slide(confirm, "Btn_Yes", new Vector3(-400f, -100f, 0f), new Vector3(-100f, -100f, 0f)).gameObject.AddComponent<UIButton>().onClick = select.Button_ConfirmYes;
			Label(confirm, "Btn_Yes/Label_yes");
			Slide(confirm, "Btn_No", new Vector3(400f, -100f, 0f), new Vector3(100f, -100f, 0f)).gameObject.AddComponent<UIButton>().onClick = select.Button_ConfirmNo;
			Label(confirm, "Btn_No/Label_No");
			// The confirm panel stays hidden until the select script shows it.
			confirm.gameObject.SetActive(false);

			Transform shop = Node(ui, "Panel_Shop");
			Fade(shop, "Sprite");
			Slide(shop, "SpriteTopBgShop", new Vector3(0f, 500f, 0f), new Vector3(0f, 300f, 0f));
			Label(shop, "SpriteTopBgShop/Label_TotalGold");
			// The shop grid slides up from y = -800 to the centre.
			Slide(shop, "Grid", new Vector3(0f, -800f, 0f), Vector3.zero);
			Button(shop, "Grid/Btn_BuyDoubleGold", select.Button_DoubleCoins);
			Label(shop, "Grid/Btn_BuyDoubleGold/Label_BuyGold");
			Button(shop, "Grid/Btn_BuyNoAd", select.Button_RemoveAds);
			Label(shop, "Grid/Btn_BuyNoAd/Label_BuyGold");
			Button(shop, "Grid/Btn_Coin25000", select.Button_Coin25000);
			Button(shop, "Grid/Btn_Coin100000", select.Button_Coin100000);
			Button(shop, "Grid/Btn_Coin400000", select.Button_Coin400000);
			Button(shop, "Grid/Btn_Coin1500000", select.Button_Coin1500000);
			Button(shop, "Btn_Close", select.ButtonCloseShop);
			// The shop panel is hidden after all its buttons are wired.
			shop.gameObject.SetActive(false);

			// This CarList is a root object holding 26 hidden car bodies.
			Transform carList = Node(null, "CarList");
			for (int i = 1; i <= 26; i++)
			{
				Body(carList, "Car" + i + "/Body");
				Node(carList, "Car" + i).gameObject.SetActive(false);
			}
			var camera = new GameObject("Main Camera");
			camera.AddComponent<Camera>();
			// The select camera is handed the whole car list as its target, not any single car.
			camera.AddComponent<SelectCameraControl>()._Target = carList;
		}

		/// <summary>
		/// The seven medal icon names used under every HUD and level-info medal.
		/// </summary>
		public static readonly string[] MedalIcons = { "SpriteSpeed", "SpriteSpeedCombo", "SpriteSpeedNp", "SpriteNearPass", "SpriteNearPassCombo", "SpriteReverse", "SpriteReverseCombo" };

		private static void UILevel()
		{
			Transform ui = new GameObject("UI Root").transform;
			UI_Level level = ui.gameObject.AddComponent<UI_Level>();
			Label(ui, "Sprite/Label");
			Button(ui, "ButtonEndless", level.ButtonShowEndless);
			Label(ui, "ButtonEndless/LabelLevel");
			Button(ui, "ButtonBack", level.ButtonBackToSelect);
			// The scroll view holds nine background sprites, Sprite0 to Sprite8.
			for (int i = 0; i < 9; i++)
				Node(ui, "Scroll View/Sprite/Sprite" + i);
			for (int n = 1; n <= 60; n++)
			{
				Transform button = Node(ui, "Scroll View/Sprite/ButtonLevel" + n);
				button.gameObject.AddComponent<ButtonSelectLevel>();
				// Each level button's label shows its number as text, "1" through "60".
				Label(button, "LabelLevel", "" + n);
				for (int j = 1; j <= 6; j++)
					Node(button, "SpriteLevelList/Sprite" + j);
				Label(button, "SpriteLevelList/SpriteSpecial/LabelUnlock");
				Label(button, "SpriteLevelList/SpriteSpecial/LabelUnlock/Label");
				for (int j = 1; j <= 3; j++)
					Add<UISprite>(button, "SpriteMedalList/SpriteMedal" + j + "Back/SpriteMedal");
			}

			Transform info = Node(ui, "PanelLevelInfo");
			// The bottom bar of the level info panel slides up from y = -600 to -250.
			Slide(info, "SpriteBottom", new Vector3(0f, -600f, 0f), new Vector3(0f, -250f, 0f));
			Label(info, "SpriteBottom/LabelLevel");
			Button(info, "SpriteBottom/ButtonStartLevel", level.ButtonStartLevel);
			Label(info, "SpriteBottom/ButtonStartLevel/Label");
			Button(info, "SpriteBottom/ButtonCloseLevelInfo", level.ButtonCloseLevelInfo);
			Label(info, "SpriteBottom/ButtonCloseLevelInfo/Label");
			// The middle section of the info panel slides in from x = -1400.
			Slide(info, "SpriteMiddle", new Vector3(-1400f, 0f, 0f), Vector3.zero);
			for (int i = 1; i <= 3; i++)
			{
				Transform medal = Node(info, "SpriteMiddle/SpriteMedal" + i);
				Label(medal, "Label");
				Label(medal, "LabelName");
				Label(medal, "LabelTargetNum");
				Node(medal, "SpriteDone");
				foreach (string icon in MedalIcons)
					Node(medal, "SpriteMedalBack/SpriteMedal/" + icon);
			}
			Fade(info, "SpriteEndlessBg");
			// The info panel is hidden after its three medals, each with all seven icons, are
			// built.
			info.gameObject.SetActive(false);

			Transform endless = Node(ui, "PanelEndless");
			Slide(endless, "GridMapList", new Vector3(0f, -700f, 0f), new Vector3(0f, -100f, 0f));
			// The map handlers match ButtonMap0 to ButtonMap5 by index.
			System.Action[] maps = { level.ButtonMap0, level.ButtonMap1, level.ButtonMap2, level.ButtonMap3, level.ButtonMap4, level.ButtonMap5 };
			for (int i = 0; i < 6; i++)
				Button(endless, "GridMapList/ButtonMap" + i, maps[i]);
			// The map grid starts inactive inside a panel that is itself hidden below.
			Node(endless, "GridMapList").gameObject.SetActive(false);
			Slide(endless, "ButtonOneWay", new Vector3(-900f, 200f, 0f), new Vector3(-200f, 200f, 0f)).gameObject.AddComponent<UIButton>().onClick = level.ButtonOneWay;
			Label(endless, "ButtonOneWay/Label");
			Slide(endless, "ButtonTwoWay", new Vector3(900f, 200f, 0f), new Vector3(200f, 200f, 0f)).gameObject.AddComponent<UIButton>().onClick = level.ButtonTwoWay;
			Label(endless, "ButtonTwoWay/Label");
			Slide(endless, "ButtonCloseEndless", new Vector3(700f, 500f, 0f), new Vector3(550f, 300f, 0f)).gameObject.AddComponent<UIButton>().onClick = level.ButtonCloseEndless;
			Fade(endless, "SpriteEndlessBg");
			endless.gameObject.SetActive(false);

			BackgroundStrips();
			// The level-info list is a separate root path. Its six sprites and the list itself
			// start inactive, and the strip mover sits inside it.
			Transform list = Node(null, "LevelInfo/SpriteLevelInfoList");
			for (int i = 1; i <= 6; i++)
				Node(list, "Sprite" + i).gameObject.SetActive(false);
			Add<UI_LevelInfoMove>(list, "SpriteStrip");
			list.gameObject.SetActive(false);
		}

		private static void BackgroundStrips()
		{
			for (int i = 1; i <= 6; i++)
				Node(null, "SpriteBgList/dipingxian_" + i + "Sprite", new Vector3(-18f + 6f * i, 0f, 0f));
		}

		private static void UILoadingSwitchScene()
		{
			Transform ui = new GameObject("UI Root").transform;
			// The scene-switch loader gets a label, a progress slider with a foreground sprite,
			// and the shared background strips.
			ui.gameObject.AddComponent<UILoadingSwitchScene>();
			Label(ui, "Label");
			Add<UISlider>(ui, "Progress");
			Add<UISprite>(ui, "Progress/Foreground");
			BackgroundStrips();
		}
	}
}
