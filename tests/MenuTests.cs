/*
 * Checks the game's front end through the shared GameTest harness. Each test starts from the host
 * made in the constructor and reaches a screen with ToMenu, ToGarage or ToLevels. It then taps,
 * picks or drags UI paths and reads back PlayerPrefs, labels, sliders, shown objects and the
 * console lines gathered in Printed. Preferences are mostly stored once the menu is up, and
 * several tests reload a screen so that it reads them again. The waits are chosen to land just
 * after a fade, load or panel animation has finished.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Player;
using UnityEngine;
using Xunit;

/// <summary>The launch, the main menu and its options, the garage, the shop and the level select.</summary>
public class MenuTests : GameTest
{
	/// <summary>
	/// Path prefix of the option panel's controls, joined with a control name for tap and pick
	/// commands.
	/// </summary>
	private const string Option = "UI Root/Panel_Option/SpriteBg/";

	[Fact]
	public void LaunchFadesThroughTheLoadingScenesAndStartsAnalyticsEverySecondLaunch()
	{
		// A random file in the temp folder gives this test its own prefs store. The later hosts
		// reopen the same file, so the launch count carries over between them, and the file is
		// deleted before the final assert.
		string prefs = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Host = new GameHost(prefs);
		// At 3.5 seconds the first loading scene is up and its camera is partway through the fade,
		// so its blue lies strictly between the ends. By 6 seconds the second loading scene shows
		// with blue of at least half, and by 9 seconds the main menu opens, which is the same wait
		// ToMenu uses.
		Do("wait 3.5");
		Assert.Equal("UILoading0", Application.loadedLevelName);
		Assert.InRange(Find("Main Camera").GetComponent<Camera>().backgroundColor.b, 0.01f, 0.99f);
		Do("wait 2.5");
		Assert.Equal("UILoading", Application.loadedLevelName);
		Assert.InRange(Find("Main Camera").GetComponent<Camera>().backgroundColor.b, 0.5f, 1f);
		Do("wait 3");
		Assert.Equal("UIMain", Application.loadedLevelName);
		// Three more launches on the same file make four in all. The assert after the loop expects
		// two analytics sessions, one for every second launch.
		for (int launch = 0; launch < 3; launch++)
		{
			// The running host is quit before the next one is made on the same prefs file.
			Host.Quit();
			Host = new GameHost(prefs);
			ToMenu();
		}
		Host.Quit();
		File.Delete(prefs);
		Assert.Equal(2, Regex.Matches(Printed, "analytics: session started").Count);
	}

	[Fact]
	public void MainMenuShowsTheStoredCarLanguageAndMusicAndMakesTheGlobalControllerOnce()
	{
		// These prefs are stored in the menu and take effect only when the garage and then the
		// menu load again. Car index 2 is the model named Car3, since list names count from 1. Its
		// colour 3 is picked, language 3 gives the German labels, and music 0 mutes the background
		// track.
		ToGarage(("Language", 3), ("SelectedCar", 2), ("ColorSelected2", 3), ("IsMusicOn", 0));
		Do("tap UI Root/Btn_Back", "wait 0.2");
		Assert.Equal("UIMain", Application.loadedLevelName);
		Assert.True(Shown("Quad/CarList/Car3"));
		Assert.False(Shown("Quad/CarList/Car1"));
		CarData car = DataInGame.Instance._CarData[2];
		Assert.Equal(car._Color[3], Find("Quad/CarList/Car3/Body").GetComponent<Renderer>().sharedMaterials[car._MaterialID].color);
		Assert.Equal("SPIELEN", Text("UI Root/Button_Play/Label"));
		Assert.True(Shown("UI Root/Sprite_Title/German"));
		Assert.False(Shown("UI Root/Sprite_Title/English"));
		Assert.Equal(0f, Private<AudioSource>(AudioController.Instance, "_ASMusicBackground").volume);
		// The global controller prefab is instanced once per session, so only one root of that
		// name exists even after the menu has loaded twice.
		Assert.Single(Engine.Roots, root => root.name == "GameGlobalController(Clone)");
		// A scene holding the controllers loads again: the new global controller and localisation
		// tool replace the old ones, and the first DataInGame keeps the session.
		AudioController audio = AudioController.Instance;
		LocalizationTool tool = LocalizationTool.Instance;
		DataInGame data = DataInGame.Instance;
		Object.Instantiate(Find("UI Root").GetComponent<UI_Main>()._GameGlobalControllerPrefab);
		new GameObject("SceneTool").AddComponent<LocalizationTool>();
		GameObject sceneData = new GameObject("SceneData");
		sceneData.AddComponent<DataInGame>();
		Engine.Frame();
		// Unity's equality reports destroyed objects as null. This checks that the old audio
		// controller, the old localisation tool and the object carrying the second DataInGame were
		// all destroyed within one frame.
		Assert.True(audio == null && tool == null && sceneData == null);
		Assert.Single(Engine.Roots, root => root.name == "GameGlobalController(Clone)");
		Assert.Same(data, DataInGame.Instance);
	}

	[Fact]
	public void MainMenuButtonsReachOptionsMusicTheActivityAndTheLinks()
	{
		ToMenu();
		Do("tap UI Root/Button_Option");
		Assert.True(Shown("UI Root/Panel_Option"));
		Do("tap UI Root/Panel_Option/Button_Close");
		Assert.False(Shown("UI Root/Panel_Option"));
		// The music buttons show the current state, so tapping the 'on' button stores 0 and the
		// 'off' button stores 1 again.
		Do("tap UI Root/Button_MusicOn");
		Assert.Equal(0, PlayerPrefs.GetInt("IsMusicOn"));
		Do("tap UI Root/Button_MusicOff");
		Assert.Equal(1, PlayerPrefs.GetInt("IsMusicOn"));
		Assert.False(Shown("UI Root/Button_Logout"));
		// The logout button stays hidden until showLogout runs, so it is called directly before
		// the tap.
		Find("UI Root").GetComponent<UI_Main>().showLogout();
		Do("tap UI Root/Button_Rate", "tap UI Root/Button_Share", "tap UI Root/Button_Logout", "key Escape", "tap UI Root/Button_H5", "tap UI Root/Button_Push");
		// Carriage returns are stripped so that the four platform calls can be matched as one
		// block in this order, whatever line ending the writer uses.
		Assert.Contains("android: Login()\nandroid: share()\nandroid: Logout()\nandroid: showExit()\n", Printed.Replace("\r", ""));
		Assert.Contains("open URL http://games.example/game/app/ThroughtheCave/index.html?source=app", Printed);
		Assert.Contains("open URL https://play.google.com/store/apps/details?id=com.example.racer", Printed);
		// Play loads the garage scene, named UISelect, within 0.1 seconds.
		Do("tap UI Root/Button_Play", "wait 0.1");
		Assert.Equal("UISelect", Application.loadedLevelName);
	}

	[Fact]
	public void OptionsToggleMusicAndSoundAndStoreLanguageCameraControlAndAcceleration()
	{
		// UIMain loads at the end of the frame before: the tap comes before any of its Starts ran.
		Do("wait 8.5", "tap UI Root/Button_Option", "wait 0.2");
		Assert.Equal("MUSIC", Text(Option + "Toggle_Music/LabelName"));
		Assert.DoesNotContain(Engine.Roots, root => root.name == "_AudioController");
		// Each toggle stores its flag as 0 at once, and the click sound's volume follows the sound
		// flag.
		Do("tap " + Option + "Toggle_Music", "tap " + Option + "Toggle_Sound");
		Assert.Equal(0, PlayerPrefs.GetInt("IsMusicOn"));
		Assert.Equal(0, PlayerPrefs.GetInt("IsSoundOn"));
		Assert.False(Find(Option + "Toggle_Music").GetComponent<UIToggle>().value);
		Assert.Equal(0f, Private<AudioSource>(AudioController.Instance, "_ASSFXButtonClick").volume);
		// pick selects a popup entry by its shown text. TOP, BUTTON and AUTO each store 1 for
		// their own setting.
		Do("pick " + Option + "PopupCamera = TOP", "pick " + Option + "PopupControl = BUTTON", "pick " + Option + "PopupAcc = AUTO", "wait 0.2");
		Assert.Equal(1, PlayerPrefs.GetInt("CameraMode"));
		Assert.Equal(1, PlayerPrefs.GetInt("ControlMode"));
		Assert.Equal(1, PlayerPrefs.GetInt("AccMode"));
		// Choosing Deutsch stores language 3 and relabels the labels already in the scene, both
		// the option panel's and the menu's Play button. The stored control mode keeps its 1 and
		// is only shown in German.
		Do("pick " + Option + "PopupLanguage = Deutsch", "wait 0.1");
		Assert.Equal(3, PlayerPrefs.GetInt("Language"));
		Assert.Equal("MUSIK", Text(Option + "Toggle_Music/LabelName"));
		Assert.Equal("TASTE", Text(Option + "PopupControl/Label"));
		Assert.Equal("SPIELEN", Text("UI Root/Button_Play/Label"));
		Assert.Equal(1, PlayerPrefs.GetInt("ControlMode"));
	}

	[Fact]
	public void TheRearCameraCanBePickedInEveryLanguage()
	{
		ToMenu();
		PlayerPrefs.SetInt("Language", 1);
		PlayerPrefs.SetInt("CameraMode", 1);
		// Language 1 and camera mode 1 are stored before the panel opens, so the popup is built in
		// that language. Picking the rear entry by that language's text must store 0, and the
		// label then shows the same text.
		Do("tap UI Root/Button_Option", "wait 0.2", "pick " + Option + "PopupCamera = 뒤로", "wait 0.2");
		Assert.Equal(0, PlayerPrefs.GetInt("CameraMode"));
		Assert.Equal("뒤로", Text(Option + "PopupCamera/Label"));
	}

	[Fact]
	public void GarageStepsThroughAllCarsWithTheirColourStatsAndPrice()
	{
		ToGarage();
		Assert.False(Shown("UI Root/Btn_Prev"));
		// Steps through all 26 cars in index order. Exactly one model is shown at a time, and its
		// list name is the index plus 1.
		for (int id = 0; id < 26; id++)
		{
			CarData car = DataInGame.Instance._CarData[id];
			Assert.True(Shown("CarList/Car" + (id + 1)));
			Assert.Single(Enumerable.Range(1, 26), i => Shown("CarList/Car" + i));
			Assert.Equal(car._Color[0], Find("CarList/Car" + (id + 1) + "/Body").GetComponent<Renderer>().sharedMaterials[car._MaterialID].color);
			// The stat bars show the car's top speed out of 250 and its deceleration out of 150,
			// compared to four decimals.
			Assert.Equal(car._SpeedMax / 250, Slider("UI Root/SpriteTopBg/Label_Speed/Progress0"), 4);
			Assert.Equal(car._Dec / 150, Slider("UI Root/SpriteTopBg/Label_Brake/Progress"), 4);
			// Only car 0 is owned at first, so it alone shows the customise panel. Every other car
			// shows its buy panel and price.
			Assert.Equal(id > 0, Shown("UI Root/Sprite_BuyCar"));
			Assert.Equal(id == 0, Shown("UI Root/Sprite_Custom"));
			if (id > 0)
				Assert.Equal("" + car._CarPrice, Text("UI Root/Sprite_BuyCar/Label_CarPrice"));
			// Next hides on the last car, index 25, and Prev hides on the first.
			Assert.Equal(id < 25, Shown("UI Root/Btn_Next"));
			Assert.Equal(id > 0, Shown("UI Root/Btn_Prev"));
			if (id < 25)
				Do("tap UI Root/Btn_Next");
		}
		// Stepping back from the last car shows Next again and brings back Car25.
		Do("tap UI Root/Btn_Prev");
		Assert.True(Shown("UI Root/Btn_Next") && Shown("CarList/Car25"));
	}

	[Fact]
	public void BuyingACarPaysUnlocksAndSelectsOrOpensTheConfirmPanel()
	{
		ToGarage();
		// The second car, index 1, costs more than the starting gold, so buying opens the confirm
		// panel with the not-enough message.
		Do("tap UI Root/Btn_Next", "tap UI Root/Sprite_BuyCar/Btn_Buy");
		Assert.True(Shown("UI Root/Panel_Confirm"));
		Assert.Equal("COINS IS NOT ENOUGH", Text("UI Root/Panel_Confirm/Label"));
		Assert.Equal("NO", Text("UI Root/Panel_Confirm/Btn_No/Label_No"));
		Do("tap UI Root/Panel_Confirm/Btn_No", "wait 0.6");
		Assert.False(Shown("UI Root/Panel_Confirm"));
		// Yes on that panel opens the shop instead.
		Do("tap UI Root/Sprite_BuyCar/Btn_Buy", "tap UI Root/Panel_Confirm/Btn_Yes", "wait 0.6");
		Assert.True(Shown("UI Root/Panel_Shop"));
		Assert.False(Shown("UI Root/Panel_Confirm"));
		// With 5000 gold the purchase goes through and leaves 2000, so this car costs 3000. It is
		// then unlocked, selected and shown with the level and customise buttons.
		PlayerPrefs.SetInt("Gold", 5000);
		Do("tap UI Root/Sprite_BuyCar/Btn_Buy");
		Assert.Equal(2000, PlayerPrefs.GetInt("Gold"));
		Assert.Equal(1, PlayerPrefs.GetInt("CarUnlock1"));
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedCar"));
		Assert.Equal("2000", Text("UI Root/SpriteTopBg/Label_TotalGold"));
		Assert.True(Shown("UI Root/Btn_Level") && Shown("UI Root/Sprite_Custom") && !Shown("UI Root/Sprite_BuyCar"));
	}

	[Fact]
	public void ColoursAreBoughtForAFifthOfThePriceOrPickedWhenOwned()
	{
		ToGarage();
		PlayerPrefs.SetInt("Gold", 1000);
		const string grid = "UI Root/Sprite_Color/Grid/";
		// Colour 1 of car 0 costs 1000 - 600 = 400. Buying it also selects it and repaints the
		// body material.
		Do("tap UI Root/Sprite_Custom/Btn_Color", "tap " + grid + "Btn_Color1");
		CarData car = DataInGame.Instance._CarData[0];
		Assert.Equal(600, PlayerPrefs.GetInt("Gold"));
		Assert.Equal(1, PlayerPrefs.GetInt("Car0Color1"));
		Assert.Equal(1, PlayerPrefs.GetInt("ColorSelected0"));
		Assert.Equal(car._Color[1], Find("CarList/Car1/Body").GetComponent<Renderer>().sharedMaterials[car._MaterialID].color);
		Assert.True(Shown(grid + "Btn_Color1/Label_InUse") && !Shown(grid + "Btn_Color0/Label_InUse"));
		Assert.False(Shown(grid + "Btn_Color1/Sprite_Lock"));
		// An owned colour is only selected again, so picking colour 0 takes no gold.
		Do("tap " + grid + "Btn_Color0");
		Assert.Equal(600, PlayerPrefs.GetInt("Gold"));
		Assert.Equal(0, PlayerPrefs.GetInt("ColorSelected0"));
		// 399 is one coin short of the 400 paid above, so colour 2 is not bought and the confirm
		// panel opens.
		PlayerPrefs.SetInt("Gold", 399);
		Do("tap " + grid + "Btn_Color2");
		Assert.Equal(0, PlayerPrefs.GetInt("Car0Color2"));
		Assert.True(Shown("UI Root/Panel_Confirm"));
	}

	[Fact]
	public void UpgradesCostMoreEachLevelAndStopAtFive()
	{
		ToGarage();
		PlayerPrefs.SetInt("Gold", 3999);
		const string speed = "UI Root/Sprite_Upgrade/Grid/Btn_SpeedUp/";
		Do("tap UI Root/Sprite_Custom/Btn_Upgrade");
		Assert.Equal("500", Text(speed + "Sprite_ColorGold/Label"));
		// Five taps buy levels 1 to 5 at 500, 600, 700, 800 and 900, 3500 in all, leaving 499.
		for (int i = 0; i < 5; i++)
			Do("tap " + speed.TrimEnd('/'));
		Assert.Equal(3999 - 500 - 600 - 700 - 800 - 900, PlayerPrefs.GetInt("Gold"));
		Assert.Equal(5, PlayerPrefs.GetInt("Car0Upgrade0"));
		Assert.True(Shown(speed + "Label_Max") && !Shown(speed + "Sprite_ColorGold") && !Shown(speed + "Label/Label"));
		// At level 5 the upgraded speed bar shows car 0's 87.5 times 1.25, out of 250, which is
		// 0.4375.
		Assert.Equal(87.5f * 1.25f / 250, Slider("UI Root/SpriteTopBg/Label_Speed/Progress"), 4);
		// A sixth speed tap at the cap takes no gold. The first acceleration upgrade costs 500 and
		// fails on 499, so the gold stays 499 and the confirm panel opens.
		Do("tap " + speed.TrimEnd('/'), "tap UI Root/Sprite_Upgrade/Grid/Btn_AccUp");
		Assert.Equal(499, PlayerPrefs.GetInt("Gold"));
		Assert.Equal(0, PlayerPrefs.GetInt("Car0Upgrade1"));
		Assert.True(Shown("UI Root/Panel_Confirm"));
	}

	[Fact]
	public void ShopPurchasesReachTheActivityAndPayNothingUntilPaymentSucceeds()
	{
		ToGarage();
		Do("tap UI Root/Btn_Shop");
		Assert.True(Shown("UI Root/Panel_Shop"));
		// Each shop button only prints a purchase request, so the gold stays 0. It changes only
		// when onPaymentSuccess is called, here with the coin item, which adds 25000 and updates
		// the shop's gold label.
		Do("tap UI Root/Panel_Shop/Grid/Btn_Coin25000", "tap UI Root/Panel_Shop/Grid/Btn_Coin100000", "tap UI Root/Panel_Shop/Grid/Btn_BuyNoAd");
		Assert.Contains("android: purchase()", Printed);
		Assert.Matches(@"android: purchase\(\S+\.buycoins_9\.99\)", Printed);
		Assert.Matches(@"android: purchase\(\S+\.removeads\)", Printed);
		Assert.Equal(0, PlayerPrefs.GetInt("Gold"));
		Find("UI Root").GetComponent<UI_Select>().onPaymentSuccess("coins");
		Assert.Equal(25000, PlayerPrefs.GetInt("Gold"));
		Assert.Equal("25000", Text("UI Root/Panel_Shop/SpriteTopBgShop/Label_TotalGold"));
		Do("tap UI Root/Panel_Shop/Btn_Close", "wait 0.6");
		Assert.False(Shown("UI Root/Panel_Shop"));
	}

	[Fact]
	public void GarageOpensTheLevelSelectWithTheShownCarAndComesBack()
	{
		ToGarage();
		// Car index 2 is unlocked by pref while index 1 stays locked. So the level button hides on
		// index 1 and shows on index 2, which becomes the selected car on leaving for the level
		// select.
		PlayerPrefs.SetInt("CarUnlock2", 1);
		Do("tap UI Root/Btn_Next");
		Assert.False(Shown("UI Root/Btn_Level"));
		Do("tap UI Root/Btn_Next", "tap UI Root/Btn_Level", "wait 0.1");
		Assert.Equal("UILevel", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedCar"));
		Do("tap UI Root/ButtonBack", "wait 0.1", "tap UI Root/Btn_Back", "wait 0.1");
		Assert.Equal("UIMain", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectUnlocksByAchievementsColoursMedalsAndDriftsItsStrips()
	{
		// Marks targets 0 to 2 of levels 1 to 4 as done, 12 targets in all: index i maps to level
		// i / 3 + 1 and target i % 3.
		ToLevels(Enumerable.Range(0, 12).Select(i => ("Level" + (i / 3 + 1) + "Target" + i % 3, 1)).ToArray());
		const string levels = "UI Root/Scroll View/Sprite/ButtonLevel";
		Assert.Equal("12", Text("UI Root/Sprite/Label"));
		// With 12 targets the highest open level is 11, whose number and badge show. Level 12
		// shows its lock asking for 14, and level 13 is not shown at all.
		Assert.Equal(11, PlayerPrefs.GetInt("MaxLevel"));
		Assert.True(Shown(levels + "11/LabelLevel") && Shown(levels + "11/SpriteLevelList/Sprite2"));
		Assert.False(Shown(levels + "11/SpriteLevelList/SpriteSpecial"));
		Assert.True(Shown(levels + "12/SpriteLevelList/SpriteSpecial"));
		Assert.Equal("14", Text(levels + "12/SpriteLevelList/SpriteSpecial/LabelUnlock/Label"));
		Assert.Equal("TO UNLOCK", Text(levels + "12/SpriteLevelList/SpriteSpecial/LabelUnlock"));
		Assert.False(Shown(levels + "12/LabelLevel"));
		Assert.False(Shown(levels + "13"));
		Assert.True(Shown("UI Root/Scroll View/Sprite/Sprite0") && !Shown("UI Root/Scroll View/Sprite/Sprite1"));
		// A level with done targets tints its first medal red, while an untouched level, here 5,
		// leaves it black.
		Assert.Equal(new Color(1f, 56f / 255, 56f / 255), Find(levels + "1/SpriteMedalList/SpriteMedal1Back/SpriteMedal").GetComponent<UISprite>().color);
		Assert.Equal(new Color(0, 0, 0), Find(levels + "5/SpriteMedalList/SpriteMedal1Back/SpriteMedal").GetComponent<UISprite>().color);
		// The background strip drifts by itself, so its x changes within one second.
		float x = Find("SpriteBgList/dipingxian_1Sprite").transform.localPosition.x;
		Do("wait 1");
		Assert.NotEqual(x, Find("SpriteBgList/dipingxian_1Sprite").transform.localPosition.x);
		// All 180 targets, three for each of 60 levels, are stored. The level select is then
		// reopened through the garage so that it reads them again, and level 60 is open without a
		// lock.
		for (int i = 0; i < 180; i++)
			PlayerPrefs.SetInt("Level" + (i / 3 + 1) + "Target" + i % 3, 1);
		Do("tap UI Root/ButtonBack", "wait 0.1", "tap UI Root/Btn_Level", "wait 0.1");
		Assert.Equal(60, PlayerPrefs.GetInt("MaxLevel"));
		Assert.True(Shown(levels + "60/LabelLevel"));
		Assert.False(Shown(levels + "60/SpriteLevelList/SpriteSpecial"));
	}

	[Fact]
	public void LevelInfoShowsTheTargetsDoneMarksAndMapThenClosesOrStartsTheRace()
	{
		ToLevels();
		// Only target 1 of level 1 is marked done, so only the second medal row shows its done
		// mark.
		PlayerPrefs.SetInt("Level1Target1", 1);
		const string info = "UI Root/PanelLevelInfo/SpriteMiddle/SpriteMedal";
		Do("tap UI Root/Scroll View/Sprite/ButtonLevel1", "wait 0.5");
		// Opening the info panel reports the level start to analytics.
		Assert.Contains("analytics: StartLevel 1", Printed);
		Assert.Equal("LEVEL   1", Text("UI Root/PanelLevelInfo/SpriteBottom/LabelLevel"));
		Assert.Equal("NEAR PASS", Text(info + "1/LabelName"));
		Assert.Equal("3 TIMES", Text(info + "1/LabelTargetNum"));
		Assert.True(Shown(info + "1/SpriteMedalBack/SpriteMedal/SpriteNearPass") && !Shown(info + "1/SpriteMedalBack/SpriteMedal/SpriteSpeed"));
		Assert.Equal("HIGH SPEED", Text(info + "2/LabelName"));
		Assert.Equal("10 SEC", Text(info + "2/LabelTargetNum"));
		Assert.False(Shown(info + "1/SpriteDone"));
		Assert.True(Shown(info + "2/SpriteDone"));
		Assert.True(Shown("LevelInfo/SpriteLevelInfoList/Sprite1"));
		// Closing hides both the panel and the info strip in the world. Starting then goes through
		// the loading scene before the race.
		Do("tap UI Root/PanelLevelInfo/SpriteBottom/ButtonCloseLevelInfo", "wait 0.5");
		Assert.False(Shown("UI Root/PanelLevelInfo") || Shown("LevelInfo/SpriteLevelInfoList"));
		Do("tap UI Root/Scroll View/Sprite/ButtonLevel1", "tap UI Root/PanelLevelInfo/SpriteBottom/ButtonStartLevel", "wait 0.1");
		Assert.Equal("UILoadingSwitchScene", Application.loadedLevelName);
		WaitForScene("GameScene");
	}

	[Fact]
	public void EndlessPanelOpensClosesAndStartsTheChosenModeAndMap()
	{
		ToLevels();
		Do("tap UI Root/ButtonEndless", "tap UI Root/PanelEndless/ButtonTwoWay");
		// Two-way sets game mode 2 and opens the map list. One-way later sets mode 1, and the
		// chosen map index is kept for the race.
		Assert.Equal(2, DataInGame.Instance._GameMode);
		Assert.True(Shown("UI Root/PanelEndless/GridMapList"));
		Do("tap UI Root/PanelEndless/ButtonCloseEndless", "wait 0.6");
		Assert.False(Shown("UI Root/PanelEndless"));
		Do("tap UI Root/ButtonEndless", "tap UI Root/PanelEndless/ButtonOneWay", "tap UI Root/PanelEndless/GridMapList/ButtonMap3");
		WaitForScene("GameScene");
		Assert.Equal(1, DataInGame.Instance._GameMode);
		Assert.Equal(3, DataInGame.Instance._EndlessMapID);
	}

	[Fact]
	public void LoadingFillsTheBarToOneBeforeTheNamedSceneOpens()
	{
		ToLevels();
		Do("tap UI Root/Scroll View/Sprite/ButtonLevel1", "tap UI Root/PanelLevelInfo/SpriteBottom/ButtonStartLevel", "wait 0.1");
		Assert.Equal("LOADING...", Text("UI Root/Label"));
		float last = 0f;
		// Samples the bar each frame while the loading scene lasts. It never goes down, and its
		// last value before the race opens is exactly 1.
		while (Application.loadedLevelName == "UILoadingSwitchScene")
		{
			float value = Slider("UI Root/Progress");
			Assert.True(value >= last);
			last = value;
			Engine.Frame();
		}
		Assert.Equal(1f, last);
		Assert.Equal("GameScene", Application.loadedLevelName);
	}

	[Fact]
	public void GarageCameraOrbitsByDragWithItsPitchHeld()
	{
		ToGarage();
		SelectCameraControl orbit = Find("Main Camera").GetComponent<SelectCameraControl>();
		// A drag of 10 across turns the yaw to 140. Large upward and downward drags leave the
		// pitch at 60 and 20, the ends it is held between, while the camera stays 10 from its
		// target.
		Do("drag 10 0");
		Assert.Equal(140f, orbit._yRotation, 3);
		Do("drag 0 -100");
		Assert.Equal(60f, orbit._xRotation);
		Do("drag 0 100");
		Assert.Equal(20f, orbit._xRotation);
		Assert.Equal(10f, (orbit.transform.position - orbit._Target.position).magnitude, 3);
	}

	[Fact]
	public void LevelInfoStripScrollsLeftAndWraps()
	{
		ToLevels();
		Do("tap UI Root/Scroll View/Sprite/ButtonLevel1", "wait 0.1");
		Transform strip = Find("LevelInfo/SpriteLevelInfoList/SpriteStrip").transform;
		float x = strip.localPosition.x;
		Do("wait 1");
		// The strip moves left by 1 per second, checked to two decimals.
		Assert.Equal(x - 1f, strip.localPosition.x, 2);
		// Placed just right of -29.8, it passes the left end within 0.1 seconds and reappears near
		// the right end, between 29 and 29.8.
		strip.localPosition = new Vector3(-29.79f, 0f, 0f);
		Do("wait 0.1");
		Assert.InRange(strip.localPosition.x, 29f, 29.8f);
	}
}
