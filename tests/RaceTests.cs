/*
 * Checks the race scene by reaching GameScene through StartLevel or StartEndless and then running
 * frames, pressing HUD controls, or setting car, traffic and stats fields directly. The helpers
 * build fixed situations: Go settles level 1 into coasting, Spawn places a traffic car in a lane,
 * and Crash drives into a stopped one. HoldGearFour and NextStep isolate one fixed step of
 * scoring, so score differences can be checked exactly. RunUntil caps each wait in frames and
 * fails the test if its condition never holds.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>The race: start, driving, traffic, scoring, targets, finish, crash, results, endless, pause, HUD, effects.</summary>
public class RaceTests : GameTest
{
	/// <summary>
	/// The race's player transform, the same one that Car reads its CarControl from.
	/// </summary>
	private static Transform Player => GameScene._Instance._Player;

	/// <summary>Level 1 after its countdown and intro slide: the car coasts at first-gear speed.</summary>
	private void Go()
	{
		StartLevel(1);
		// 5.5 seconds covers the 3 second countdown and the body's slide into place.
		Do("wait 5.5");
	}

	private static Enemy Spawn(int lane, float z)
	{
		// Only the lane is set in the data. Lane n stands at x = -10.5 + 7n, so lanes 0 to 3 are
		// at -10.5, -3.5, 3.5 and 10.5.
		var data = new EnemyData { _EPosX = (EnemyData.EPosX)lane };
		var car = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("CarEnemyPrefab/EnemyCar1"), new Vector3(-10.5f + 7f * lane, 0f, z), Quaternion.identity);
		// initData gets the data before the Enemy is returned, so a caller can then override its
		// speed.
		car.GetComponent<Enemy>().initData(data);
		return car.GetComponent<Enemy>();
	}

	private static void RunUntil(Func<bool> done, float seconds)
	{
		// Checks the condition before each frame and runs at most seconds * 60 frames, so 2
		// seconds allow 120. The assert fails the test if the condition never held.
		for (int i = 0; i < seconds * 60 && !done(); i++)
			Engine.Frame();
		Assert.True(done());
	}

	/// <summary>
	/// Every root object with an Enemy component, that is, the traffic present in this frame.
	/// </summary>
	private static Enemy[] Traffic => Engine.Roots.Select(r => r.GetComponent<Enemy>()).Where(e => e != null).ToArray();

	/// <summary>Puts the car in lane 2 (x = 3.5) with a stopped car ahead of it, and drives into it.</summary>
	private void Crash()
	{
		Do("press " + Acc);
		// x 3.5 is lane 2, the lane Spawn(2, ...) uses, so the stopped car 8 ahead sits in the
		// car's path.
		Player.position = new Vector3(3.5f, 0f, Player.position.z);
		Spawn(2, Player.position.z + 8f)._Speed = 0f;
		RunUntil(() => !Car._IsControllable, 2f);
	}

	[Fact]
	public void RaceStartsWithTheSelectedCarItsUpgradesTheLevelSkyAndACountdown()
	{
		// Car index 2 is the model named Car3. Four speed upgrades give 1.2 times its 92.7083 top
		// speed, as five gave 1.25 in the garage, and camera mode 1 sets height 16.
		StartLevel(1, ("CarUnlock2", 1), ("SelectedCar", 2), ("Car2Upgrade0", 4), ("CameraMode", 1));
		Assert.Equal("Car3", Player.name);
		Assert.Equal(92.7083f * 1.2f, Car._MaxSpeed, 3);
		Assert.True(Shown("Main Camera/Sky/dipingxian_1Sprite") && !Shown("Main Camera/Sky/dipingxian_2Sprite"));
		Assert.Equal(3300f, Find("Finish(Clone)").transform.position.z);
		Assert.Equal(16f, GameScene._Instance.GetComponent<CameraControl>().height);
		Assert.Equal(1.7778f, Find("Main Camera").GetComponent<Camera>().aspect);
		Assert.Equal(60, Application.targetFrameRate);
		// The countdown starts at 3 and reads 1 after 2.1 seconds, with the car still at z 0 and
		// its body 10 behind. At 0 the engine sound for the car's engine index plays.
		Assert.Equal("3", Text(Hud + "LabelTimeCounter"));
		Do("wait 2.1");
		Assert.Equal("1", Text(Hud + "LabelTimeCounter"));
		Assert.Equal(0f, Player.position.z);
		Assert.Equal(-10f, Player.Find("Body").localPosition.z, 3);
		Do("wait 1");
		Assert.Equal("0", Text(Hud + "LabelTimeCounter"));
		Assert.True(Private<AudioSource[]>(AudioController.Instance, "_ASSFXEngine")[Car._EngineID].isPlaying);
		// 2.5 seconds later the body has slid forward into place and the car is moving.
		Do("wait 2.5");
		Assert.True(Player.Find("Body").localPosition.z >= 0f);
		Assert.True(Player.position.z > 0f);
	}

	[Fact]
	public void AcceleratingShiftsThroughTheGearsToTheTopSpeedAndCoastingSlowsDown()
	{
		Go();
		// After Go the car coasts at 20.8333, the speed these tests call first-gear speed.
		Assert.Equal(20.8333f, Car._CarVelocity, 3);
		Do("press " + Acc, "wait 30");
		// 30 seconds of acceleration reach gear 3 and the top speed of 87.5, shown as 105 KMH,
		// with some score and less than a kilometre driven.
		Assert.Equal("105 KMH", Text(Hud + "SpriteSpeed/Label"));
		Assert.Equal(3, Car._CurGearLevel);
		Assert.NotEqual("0", Text(Hud + "SpriteScore/LabelScore"));
		Assert.StartsWith("0.", Text(Hud + "SpriteDistance/Label"));
		Do("release " + Acc, "wait 1");
		// One second of coasting takes 2.5 off the top speed, down to 85, compared to one decimal.
		Assert.Equal(87.5f - 0.05f * 50, Car._CarVelocity, 1);
	}

	[Fact]
	public void AGearChangeHoldsTheSpeedForTheSwitchTime()
	{
		Go();
		Do("press " + Acc);
		// Once the first shift happens the speed stays frozen for 0.45 seconds and is rising again
		// by 0.55, so the switch time lies between the two.
		RunUntil(() => Car._CurGearLevel == 1, 5f);
		float shifted = Car._CarVelocity;
		Do("wait 0.45");
		Assert.Equal(shifted, Car._CarVelocity);
		Do("wait 0.1");
		Assert.True(Car._CarVelocity > shifted);
	}

	[Fact]
	public void BrakingSlowsTheCarToFirstGearSpeedWithBrakeLightAndSkidMarksThatVanish()
	{
		Go();
		// Twelve seconds of acceleration and then the brake: the brake light and skid marks appear
		// within 0.1 seconds.
		Do("press " + Acc, "wait 12", "release " + Acc, "press " + Hud + "SpriteControl/SpriteGyro/ButtonBrake", "wait 0.1");
		Assert.True(Shown("CarList/Car1/BrakeLight"));
		Assert.Contains(Engine.Roots, r => r.name == "BrakeMark(Clone)");
		// Three seconds of braking bring the car down to first-gear speed and gear 0. 1.1 seconds
		// after release the light is off and every skid mark is gone.
		Do("wait 3");
		Assert.Equal(20.8333f, Car._CarVelocity, 3);
		Assert.Equal(0, Car._CurGearLevel);
		Do("release " + Hud + "SpriteControl/SpriteGyro/ButtonBrake", "wait 1.1");
		Assert.False(Shown("CarList/Car1/BrakeLight"));
		Assert.DoesNotContain(Engine.Roots, r => r.name == "BrakeMark(Clone)");
	}

	[Fact]
	public void AutomaticAccelerationStartsAtFirstGearSpeed()
	{
		// AccMode 1 hides the accelerate button. After the countdown _AccOrBrake is 1 and the car
		// runs above coasting speed, and pressing then releasing the brake sets it back to 1.
		StartLevel(1, ("AccMode", 1));
		Assert.False(Shown(Acc));
		Do("wait 6");
		Assert.Equal(1, DataInGame.Instance._AccOrBrake);
		Assert.True(Car._CarVelocity > 20.8333f);
		Do("press " + Hud + "SpriteControl/SpriteGyro/ButtonBrake", "release " + Hud + "SpriteControl/SpriteGyro/ButtonBrake");
		Assert.Equal(1, DataInGame.Instance._AccOrBrake);
	}

	[Fact]
	public void TiltButtonsAndTouchSteerTheCar()
	{
		Go();
		// A tilt of 0.2 held for half a second moves the car right, to an x above 0.3.
		Do("tilt 0.2", "wait 0.5", "tilt 0", "wait 0.5");
		float x = Player.position.x;
		Assert.True(x > 0.3f);
		// After switching to button control, holding left for half a second moves the car back
		// left by more than 0.3.
		Do("tap " + Hud + "SpriteReady/ButtonButton", "press " + Hud + "SpriteControl/SpriteButton/ButtonLeft", "wait 0.5", "release " + Hud + "SpriteControl/SpriteButton/ButtonLeft", "wait 0.5");
		Assert.True(Player.position.x < x - 0.3f);
		x = Player.position.x;
		// In touch steering a drag from 300 to 500 sets a steer angle of 6 and moves the car
		// right. Lifting the finger returns the angle to 0 within 0.1 seconds.
		Do("tap " + Hud + "SpriteReady/ButtonSteer", "touch 300", "wait 0.1", "touch 500", "wait 0.5");
		Assert.Equal(6f, Car._SteerAngle, 3);
		Assert.True(Player.position.x > x + 0.3f);
		Do("untouch", "wait 0.1");
		Assert.Equal(0f, Car._SteerAngle);
	}

	[Fact]
	public void BannersBlockSteeringOutwardAndSlowTheCarOnce()
	{
		Go();
		// Steering right at 0.5 reaches the right banner within 4 seconds. The hit drops the car
		// to first-gear speed, shakes the camera sideways and clears _WillShakeOnHitBanner.
		Do("tilt 0.5");
		RunUntil(() => Car._RightLimit, 4f);
		Assert.Equal(20.8333f, Car._CarVelocity, 3);
		Assert.False(Car._WillShakeOnHitBanner);
		Assert.NotEqual(0f, GameScene._Instance.transform.position.x);
		Do("wait 0.5");
		// While still tilted outward, the car's x holds to three decimals and its steer angle
		// stays 0. Tilting the other way frees it and moves it left.
		float x = Player.position.x;
		Do("wait 0.5");
		Assert.Equal(x, Player.position.x, 3);
		Assert.Equal(0f, Car._SteerAngle);
		Do("tilt -0.5", "wait 1");
		Assert.False(Car._RightLimit);
		Assert.True(Player.position.x < x);
	}

	[Fact]
	public void TrafficSpawnsAheadInLanesChangesLaneOnceAndIsRemovedBehind()
	{
		Go();
		Assert.Empty(Traffic);
		// Traffic appears only once the car accelerates. After 4 seconds the nearest car is in
		// lane 3 at x 10.5, more than 100 ahead and set to turn.
		Do("press " + Acc, "wait 4");
		Enemy first = Traffic.OrderBy(e => e.transform.position.z).First();
		Assert.Equal(EnemyData.Turn.Right, first._Data._TurnDirection);
		Assert.Equal(10.5f, first.transform.position.x);
		Assert.True(first.transform.position.z > Player.position.z + 100f);
		GameObject signal = first.transform.Find("BrakeLight/LightL").gameObject;
		// Its left signal lights within 1.1 seconds. It ends in lane 2 at x 3.5 within 20 seconds
		// with the signal off, and every car stays on one of the four lane positions.
		RunUntil(() => signal.activeSelf, 1.1f);
		RunUntil(() => first.transform.position.x == 3.5f, 20f);
		Assert.False(signal.activeSelf);
		Assert.All(Traffic, e => Assert.Contains(e.transform.position.x, new[] { -10.5f, -3.5f, 3.5f, 10.5f }));
		// The car is destroyed once it falls behind, and no remaining car is more than 20 behind
		// the player.
		RunUntil(() => first == null, 20f);
		Assert.All(Traffic, e => Assert.True(e.transform.position.z > Player.position.z - 20f));
	}

	[Fact]
	public void TrafficSlowsBehindACarAhead()
	{
		Go();
		// Two pairs with the same speeds: in lane 0 the follower is 10 behind its leader, and in
		// lane 3 it is 20 behind. After one frame the closer follower drops to 25, below the
		// leader's 40, while the farther one only matches 40.
		Enemy leader = Spawn(0, 600f);
		Enemy near = Spawn(0, 590f);
		Enemy far = Spawn(3, 600f);
		Enemy farFollower = Spawn(3, 580f);
		leader._Speed = 40f;
		far._Speed = 40f;
		near._Speed = farFollower._Speed = 60f;
		Engine.Frame();
		Assert.Equal(25f, near._Speed);
		Assert.Equal(40f, farFollower._Speed);
	}

	[Fact]
	public void ReverseLevelsSendOncomingTrafficAndDoubleTheScoreOnTheWrongWaySide()
	{
		// Level 5 opens after four done targets, all three of level 1 and one of level 2. Its
		// traffic in lanes 0 to 2 faces toward -z, and none changes lane.
		StartLevel(5, ("Level1Target0", 1), ("Level1Target1", 1), ("Level1Target2", 1), ("Level2Target0", 1));
		Do("wait 5.5", "press " + Acc, "wait 6");
		Assert.NotEmpty(Traffic);
		Assert.All(Traffic, e => Assert.Equal(e._Data._EPosX <= EnemyData.EPosX.Pos2, e.transform.forward.z < 0f));
		Assert.All(Traffic, e => Assert.Equal(EnemyData.Turn.None, e._Data._TurnDirection));
		// Gear 4 scores round(4 * 0.51) = 2 per step. At x -3, on the oncoming side of a two-way
		// road, this doubles to 4 and also adds reverse-drive time.
		int score = HoldGearFour(-3f);
		Assert.Equal(score + 4, DataInGame.Instance._Score);
		Assert.True(Stats._ReverseDrive > 0f);
		// Back on the normal side at x 3, the next step adds only 2, which makes +6 over both
		// steps, and the reverse-drive combo resets.
		Player.position = new Vector3(3f, 0f, Player.position.z);
		NextStep();
		Assert.Equal(score + 6, DataInGame.Instance._Score);
		Assert.Equal(0f, Stats._ReverseDriveCurCombo);
	}

	[Fact]
	public void TheWrongWaySideScoresSingleOnOneWayRoads()
	{
		// On a one-way endless road the same x -3 scores the plain 2 and counts no reverse drive.
		StartEndless(false, 0);
		Do("wait 5.5");
		int score = HoldGearFour(-3f);
		Assert.Equal(score + 2, DataInGame.Instance._Score);
		Assert.Equal(0f, Stats._ReverseDrive);
	}

	/// <summary>
	/// Holds the car in gear 4 at the given x, out of its own control so that only the race scores,
	/// and runs the next fixed step; gives the score before it.
	/// </summary>
	private static int HoldGearFour(float x)
	{
		Car._IsControllable = false;
		Car._CurGearLevel = 4;
		Player.position = new Vector3(x, 0f, Player.position.z);
		int score = DataInGame.Instance._Score;
		NextStep();
		return score;
	}

	/// <summary>Runs frames until the score changes: one fixed step, as a frame holds at most one.</summary>
	private static void NextStep()
	{
		int score = DataInGame.Instance._Score;
		// 0.1 seconds allows six frames, so a step that never changes the score fails the test.
		RunUntil(() => DataInGame.Instance._Score != score, 0.1f);
	}

	[Fact]
	public void NearPassesCountOnceEachBuildAComboAndTheComboEndsAfterFourSeconds()
	{
		Go();
		Car._CurGearLevel = 3;
		Car._CarVelocity = 87f;
		// Each step in gear 3 also scores round(3 * 0.51) = 2.
		int score = DataInGame.Instance._Score;
		// A car one ahead in lane 2 is passed during the next steps. The first near pass pays 150,
		// plus 2 for each of the two steps.
		Spawn(2, Player.position.z + 1f);
		NextStep();
		NextStep();
		Assert.Equal(1, Stats._NearPassCount);
		Assert.Equal(score + 150 + 2 * 2, DataInGame.Instance._Score);
		// A second pass within the combo, in lane 1, pays 300, which is 150 times the combo count
		// of 2. Both the current and best combo become 2.
		Spawn(1, Player.position.z + 1f);
		NextStep();
		Assert.Equal(2, Stats._NearPassCurCombo);
		Assert.Equal(2, Stats._NearPassBestCombo);
		Assert.Equal(score + 150 + 300 + 3 * 2, DataInGame.Instance._Score);
		// The combo banner shows x 2 and has slid down below 392. 4.1 seconds after the pass the
		// combo has ended while the count keeps 2, and half a second later the banner is back up
		// above 449.
		Do("wait 0.5");
		Assert.Equal("x 2", Text(Hud + "SpriteAchNear/Label"));
		Assert.True(Find(Hud + "SpriteAchNear").transform.localPosition.y < 392f);
		Do("wait 3.6");
		Assert.Equal(0, Stats._NearPassCurCombo);
		Assert.Equal(2, Stats._NearPassCount);
		Do("wait 0.5");
		Assert.True(Find(Hud + "SpriteAchNear").transform.localPosition.y > 449f);
	}

	[Fact]
	public void HighSpeedTiersCountTheirOwnAndEverySlowerTier()
	{
		Go();
		GameScene scene = GameScene._Instance;
		// Each updateTargetData call adds 0.02 to every speed tier the speed reaches. 130 counts
		// tiers 0 to 2, while 90 counts only tier 0, which resets tier 1's current run but leaves
		// its best at 0.02.
		Car._CarVelocity = 130f;
		scene.updateTargetData();
		Assert.Equal(new[] { 0.02f, 0.02f, 0.02f, 0f, 0f }, Stats._HighSpeed);
		Car._CarVelocity = 90f;
		scene.updateTargetData();
		Assert.Equal(new[] { 0.04f, 0.02f, 0.02f, 0f, 0f }, Stats._HighSpeed);
		Assert.Equal(new[] { 0.04f, 0f, 0.02f, 0f, 0f }, Stats._HighSpeedCurCombo);
		Assert.Equal(0.02f, Stats._HighSpeedBestCombo[1]);
		// 170 reaches tier 4. 50 falls below tier 0 and ends its run, whose three steps are stored
		// in _HighSpeedBestNNP as 0.06.
		Car._CarVelocity = 170f;
		scene.updateTargetData();
		Assert.Equal(0.02f, Stats._HighSpeed[4]);
		Car._CarVelocity = 50f;
		scene.updateTargetData();
		Assert.Equal(0f, Stats._HighSpeedCurCombo[0]);
		Assert.Equal(0.06f, Stats._HighSpeedBestNNP[0], 5);
	}

	[Fact]
	public void AReachedTargetFillsItsBarAndIsStoredOnceWithASound()
	{
		Go();
		AudioSource sound = Private<AudioSource>(AudioController.Instance, "_ASSFXAchievement");
		// Level 1's first target needs 3 near passes. 2 fill the HUD bar to 2/3 and store nothing;
		// 3 fill it, store the target at once and start the achievement sound, which stops within
		// 1.1 seconds.
		Stats._NearPassCount = 2;
		Do("wait 0.1");
		Assert.Equal(2f / 3f, Slider(Hud + "SpriteMedelList/SpriteMedal1Back"), 3);
		Assert.Equal(0, PlayerPrefs.GetInt("Level1Target0"));
		Stats._NearPassCount = 3;
		Do("wait 0.05");
		Assert.Equal(1f, Slider(Hud + "SpriteMedelList/SpriteMedal1Back"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level1Target0"));
		Assert.True(sound.isPlaying);
		Do("wait 1.1");
		Assert.False(sound.isPlaying);
	}

	[Fact]
	public void FinishingTheLevelStopsCameraAndControlAndShowsTheResult()
	{
		Go();
		int gold = PlayerPrefs.GetInt("Gold");
		Do("press " + Acc);
		// Holding the accelerator reaches the finish within 60 seconds, marked by the analytics
		// line, and the camera and control then stop.
		RunUntil(() => Printed.Contains("analytics: FinishLevel 1"), 60f);
		Assert.True(GameScene._Instance.GetComponent<CameraControl>()._stop);
		Assert.False(Car._IsControllable);
		// Traffic reaching the car after the finish crashes nothing.
		Player.position = new Vector3(3.5f, 0f, Player.position.z);
		Spawn(2, Player.position.z);
		float cameraZ = GameScene._Instance.transform.position.z;
		// The result panel is still hidden 1.4 seconds after the finish and shown by 1.6, with the
		// camera's z unchanged.
		Do("wait 1.4");
		Assert.False(Shown("UI Root/Panel_Result"));
		Do("wait 0.2");
		Assert.True(Shown("UI Root/Panel_Result"));
		Assert.Equal(cameraZ, GameScene._Instance.transform.position.z);
		Assert.Equal("LEVEL  1", Text("UI Root/Panel_Result/Label"));
		Do("wait 4.5");
		Assert.DoesNotContain("analytics: FailLevel", Printed);
		// After the counting animation, the total coin label with its plus sign stripped equals
		// the gold that was added.
		string total = Text("UI Root/Panel_Result/SpriteStatus/SpriteTotalCoin/LabelCoin");
		Assert.Equal(gold + int.Parse(total.TrimStart('+')), PlayerPrefs.GetInt("Gold"));
		Assert.True(PlayerPrefs.GetInt("Gold") > gold);
	}

	[Fact]
	public void ACrashStopsTheCarShakesTheCameraAndShowsTheResultASecondLater()
	{
		Go();
		Crash();
		Assert.Equal(0f, Car._CarVelocity);
		Assert.Equal(0, Car._CurGearLevel);
		Assert.Contains("analytics: FailLevel 1", Printed);
		Do("wait 0.05");
		Assert.NotEqual(0f, GameScene._Instance.transform.position.x);
		float z = Player.position.z;
		Do("wait 0.9");
		Assert.Equal(z, Player.position.z);
		Assert.Equal(0f, GameScene._Instance.transform.position.x);
		Assert.False(Shown("UI Root/Panel_Result"));
		Do("wait 0.1");
		Assert.True(Shown("UI Root/Panel_Result"));
	}

	[Fact]
	public void LevelResultPaysCoinsPerStatDoubledWithDoubleCoins()
	{
		Go();
		// Gold and the double-coins flag are set before the crash, and the score, position and
		// stats right after it, so the result reads them a second later.
		PlayerPrefs.SetInt("Gold", 1000);
		PlayerPrefs.SetInt("DoubleCoins", 1);
		Crash();
		Player.position = new Vector3(3.5f, 0f, 4500f);
		DataInGame.Instance._Score = 2350;
		Stats._NearPassCount = 7;
		Stats._HighSpeed[0] = 12.4f;
		Stats._ReverseDrive = 1f;
		Do("wait 4.5");
		const string status = "UI Root/Panel_Result/SpriteStatus/";
		// 4500 along z shows as 1.50 KM. The five lines are 23 + 150 + 140 + 62 + 5 = 380, doubled
		// by DoubleCoins to 760 and added to the 1000 gold to make 1760. The double button is
		// hidden because the coins are already doubled.
		Assert.Equal("+23", Text(status + "SpriteScore/LabelCoin"));
		Assert.Equal("+150", Text(status + "SpriteDistance/LabelCoin"));
		Assert.Equal("+140", Text(status + "SpriteNearPass/LabelCoin"));
		Assert.Equal("+62", Text(status + "SpriteHighSpeed/LabelCoin"));
		Assert.Equal("+5", Text(status + "SpriteReverseDrive/LabelCoin"));
		Assert.Equal("+760", Text(status + "SpriteTotalCoin/LabelCoin"));
		Assert.Equal("x 7", Text(status + "SpriteNearPass/Label"));
		Assert.Equal("1.50 KM", Text(status + "SpriteDistance/Label"));
		Assert.Equal(1760, PlayerPrefs.GetInt("Gold"));
		Assert.False(Shown("UI Root/Panel_Result/ButtonList/ButtonDouble"));
	}

	[Fact]
	public void LevelResultButtonsLeaveAndPurchasesArePaidOnlyOnSuccess()
	{
		Go();
		Crash();
		// Before any purchase the total is not marked doubled, and tapping remove ads and double
		// only prints the purchase requests.
		Do("wait 2");
		Assert.Equal("NEAR PASS", Text("UI Root/Panel_Result/SpriteMedalList/SpriteTarget1/LabelName"));
		Assert.False(Shown("UI Root/Panel_Result/SpriteStatus/SpriteTotalCoin/LabelDouble"));
		int gold = PlayerPrefs.GetInt("Gold");
		Do("tap UI Root/Panel_Result/ButtonList/ButtonRemoveAds", "tap UI Root/Panel_Result/ButtonList/ButtonDouble");
		Assert.Matches(@"android: purchase\(\S+\.removeads\)", Printed);
		Assert.Matches(@"android: purchase\(\S+\.doublecoins\)", Printed);
		Assert.Equal(gold, PlayerPrefs.GetInt("Gold"));
		// Gold here holds only this run's coins, so the DoubleCoins success doubles both the gold
		// and the total label. RemoveAds stores ADEnabled 0, and both purchase buttons hide.
		GameScene._Instance.onPaymentSuccess("DoubleCoins");
		GameScene._Instance.onPaymentSuccess("RemoveAds");
		Assert.Equal(2 * gold, PlayerPrefs.GetInt("Gold"));
		Assert.Equal("+" + 2 * gold, Text("UI Root/Panel_Result/SpriteStatus/SpriteTotalCoin/LabelCoin"));
		Assert.True(Shown("UI Root/Panel_Result/SpriteStatus/SpriteTotalCoin/LabelDouble"));
		Assert.Equal(0, PlayerPrefs.GetInt("ADEnabled"));
		Assert.False(Shown("UI Root/Panel_Result/ButtonList/ButtonRemoveAds") || Shown("UI Root/Panel_Result/ButtonList/ButtonDouble"));
		// Next returns to the level select with the score reset to 0.
		Do("tap UI Root/Panel_Result/ButtonList/ButtonNext", "wait 0.1");
		Assert.Equal("UILevel", Application.loadedLevelName);
		Assert.Equal(0, DataInGame.Instance._Score);
	}

	[Theory]
	[InlineData("ButtonMenu", "UIMain")]
	[InlineData("ButtonRestart", "UILoadingSwitchScene")]
	[InlineData("ButtonShop", "UISelect")]
	public void PauseStopsTimeShowsTheRunAndItsButtonsLeave(string button, string scene)
	{
		Go();
		// Two seconds into driving, the pause sets timeScale to 0 and the panel shows the HUD's
		// score and level 1's targets. Five seconds later the distance and the car's z are
		// unchanged.
		Do("press " + Acc, "wait 2", "tap " + Hud + "ButtonPause", "wait 0.5");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(Text(Hud + "SpriteScore/LabelScore"), Text("UI Root/Panel_Pause/SpriteStatus/SpriteScore/Label"));
		Assert.Equal("NEAR PASS", Text("UI Root/Panel_Pause/SpriteMedalList/SpriteTarget1/LabelName"));
		Assert.Equal("LEVEL 1 TARGET", Text("UI Root/Panel_Pause/SpriteMedalList/LabelLevel"));
		string distance = Text(Hud + "SpriteDistance/Label");
		float z = Player.position.z;
		Do("wait 5");
		Assert.Equal(distance, Text(Hud + "SpriteDistance/Label"));
		Assert.Equal(z, Player.position.z);
		// Each leaving button restores timeScale 1 and resets the score at once, and its scene is
		// loaded 0.02 seconds later.
		Do("tap UI Root/Panel_Pause/ButtonList/" + button);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, DataInGame.Instance._Score);
		Do("wait 0.02");
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void ResumeHidesThePauseAndRunsTheCountdownAgain()
	{
		Go();
		// Resume restores time and restarts the countdown at 3. The car holds its z for 2 more
		// seconds and is moving again 1.5 seconds after that.
		Do("press " + Acc, "wait 2", "tap " + Hud + "ButtonPause", "wait 0.5", "tap UI Root/Panel_Pause/ButtonList/ButtonResume", "wait 0.4");
		Assert.False(Shown("UI Root/Panel_Pause"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("3", Text(Hud + "LabelTimeCounter"));
		float z = Player.position.z;
		Do("wait 2");
		Assert.Equal(z, Player.position.z);
		Do("wait 1.5");
		Assert.True(Player.position.z > z);
	}

	[Fact]
	public void HudCyclesTheCameraModesAndPicksTheControlMode()
	{
		Go();
		CameraControl camera = GameScene._Instance.GetComponent<CameraControl>();
		// Each camera tap stores the next mode in the cycle 0, 1, 2, 0. Mode 1 sets height 16,
		// mode 2 sets distance -4.7, and mode 0 sets height 6 with the camera 10 behind the car.
		Do("tap " + Hud + "ButtonCamera");
		Assert.Equal((1, 16f), (PlayerPrefs.GetInt("CameraMode"), camera.height));
		Do("tap " + Hud + "ButtonCamera");
		Assert.Equal((2, -4.7f), (PlayerPrefs.GetInt("CameraMode"), camera.distance));
		Do("tap " + Hud + "ButtonCamera", "wait 0.1");
		Assert.Equal((0, 6f), (PlayerPrefs.GetInt("CameraMode"), camera.height));
		Assert.Equal(Player.position.z - 10f, camera.transform.position.z, 3);
		// The ready toggles act as one choice. Button control stores 1 and shows only the button
		// panel; steer control stores 2 and shows only the steering panel.
		Do("tap " + Hud + "SpriteReady/ButtonButton");
		Assert.Equal(1, PlayerPrefs.GetInt("ControlMode"));
		Assert.True(Shown(Hud + "SpriteControl/SpriteButton") && !Shown(Hud + "SpriteControl/SpriteGyro"));
		Assert.Equal((false, true, false), Toggles());
		Do("tap " + Hud + "SpriteReady/ButtonSteer");
		Assert.Equal(2, PlayerPrefs.GetInt("ControlMode"));
		Assert.True(Shown(Hud + "SpriteControl/SpriteSteer") && !Shown(Hud + "SpriteControl/SpriteButton"));
		Assert.Equal((false, false, true), Toggles());
	}

	private static (bool, bool, bool) Toggles()
	{
		// Reads the three control toggles in gyro, button, steer order.
		bool On(string name) => Find(Hud + "SpriteReady/" + name).GetComponent<UIToggle>().value;
		return (On("ButtonGyro"), On("ButtonButton"), On("ButtonSteer"));
	}

	[Fact]
	public void EndlessTwoWaySendsOncomingTrafficExtendsTheRoadAndEndsInItsResult()
	{
		// Map 3 uses the fourth sky strip, and endless races show no target medals. Eight seconds
		// of driving leave oncoming traffic in lanes 0 to 2 and 11 road segments.
		StartEndless(true, 3);
		Assert.True(Shown("Main Camera/Sky/dipingxian_4Sprite"));
		Assert.False(Shown(Hud + "SpriteMedelList"));
		Do("wait 5.5", "press " + Acc, "wait 8");
		Assert.NotEmpty(Traffic);
		Assert.All(Traffic, e => Assert.Equal(e._Data._EPosX <= EnemyData.EPosX.Pos2, e.transform.forward.z < 0f));
		Assert.Equal(11, Engine.Roots.Count(r => r.name == "Road4(Clone)"));
		// Each model's chance is its interval's width: 4 in 100 for the first.
		MethodInfo draw = typeof(LevelControllerEndless).GetMethod("GetRandomCarID", BindingFlags.Instance | BindingFlags.NonPublic);
		object endless = UnityEngine.Object.FindObjectOfType(typeof(LevelControllerEndless));
		// 1000 draws are made by reflection on the private picker. At 4 in 100, about 40 come out
		// Car1, and the range of 10 to 100 allows for chance.
		Assert.InRange(Enumerable.Range(0, 1000).Count(_ => (EnemyData.CarID)draw.Invoke(endless, null) == EnemyData.CarID.Car1), 10, 100);
		// Moving the car to z 8100 raises the road segments to 21 within 0.05 seconds.
		Player.position = new Vector3(0f, 0f, 8100f);
		Do("wait 0.05");
		Assert.Equal(21, Engine.Roots.Count(r => r.name == "Road4(Clone)"));
		// Crashing ends the endless run: analytics reports the finish, and the game-over panel
		// shows within 1.1 seconds.
		Crash();
		Assert.Contains("analytics: FinishLevel 62", Printed);
		Do("wait 1.1");
		Assert.True(Shown("UI Root/Panel_ResultEndless"));
		Assert.Equal("GAME OVER", Text("UI Root/Panel_ResultEndless/Label"));
		int gold = PlayerPrefs.GetInt("Gold");
		// With no answer set, the advert fails, an info message is shown and no gold is paid. Once
		// a finished answer is queued, the video pays 500.
		Do("tap UI Root/Panel_ResultEndless/ButtonList/ButtonVideo");
		Assert.Contains("ads: Show(default) -> Failed", Printed);
		Assert.Contains("android: showInfo(Sorry, Video ads is not ready, please try later)", Printed);
		Assert.Equal(gold, PlayerPrefs.GetInt("Gold"));
		Advertisement.AnswerNextShowWith(ShowResult.Finished);
		Do("tap UI Root/Panel_ResultEndless/ButtonList/ButtonVideo");
		Assert.Equal(gold + 500, PlayerPrefs.GetInt("Gold"));
	}

	[Fact]
	public void EndlessPauseShowsTheRunWithoutTargets()
	{
		StartEndless(false, 0);
		Do("wait 5.5", "tap " + Hud + "ButtonPause", "wait 0.5");
		Assert.True(Shown("UI Root/Panel_PauseEndless"));
		Assert.Equal("PAUSE", Text("UI Root/Panel_PauseEndless/Label"));
		Do("tap UI Root/Panel_PauseEndless/ButtonList/ButtonResume", "wait 0.4");
		Assert.False(Shown("UI Root/Panel_PauseEndless"));
		Assert.Equal("3", Text(Hud + "LabelTimeCounter"));
	}

	[Fact]
	public void EffectsRemoveTheParticleAndLeapfrogTheLaneHolder()
	{
		StartLevel(1);
		// The start effect is removed within 1.1 seconds of the race scene opening.
		Assert.True(Shown("Effect"));
		Do("wait 1.1");
		Assert.False(Shown("Effect"));
		Do("wait 4.4", "press " + Acc);
		// Once the car passes z 520, the lane holder stands at z 1000.
		RunUntil(() => Player.position.z > 520f, 30f);
		Assert.Equal(1000f, Find("LaneHolder").transform.position.z);
	}
}
