using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using Player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives one launch of the game through the player's host, as a user types commands, and keeps
/// what the game prints. The engine is static, so tests run one at a time.
/// </summary>
public abstract class GameTest : IDisposable
{
	private readonly TextWriter _Console = Console.Out;
	private readonly CultureInfo _Culture = CultureInfo.CurrentUICulture;
	protected readonly StringWriter Output = new StringWriter();
	protected GameHost Host;

	protected GameTest()
	{
		Console.SetOut(Output);
		CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
		Host = new GameHost(null);
	}

	public void Dispose()
	{
		Console.SetOut(_Console);
		CultureInfo.CurrentUICulture = _Culture;
	}

	protected string Printed => Output.ToString();

	protected void Do(params string[] commands)
	{
		foreach (string command in commands)
			Assert.True(Host.Execute(command));
		Assert.DoesNotContain("no active object", Printed);
	}

	protected static GameObject Find(string path) => GameObject.Find(path);
	protected static bool Shown(string path) => GameObject.Find(path) != null;
	protected static string Text(string path) => GameObject.Find(path).GetComponent<UILabel>().text;
	protected static float Slider(string path) => GameObject.Find(path).GetComponent<UISlider>().value;

	protected static T Private<T>(object target, string field) =>
		(T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

	/// <summary>Launches into the main menu, where first-run defaults exist, and stores the given preferences.</summary>
	protected void ToMenu(params (string key, int value)[] prefs)
	{
		Do("wait 9");
		foreach ((string key, int value) in prefs)
			PlayerPrefs.SetInt(key, value);
	}

	protected void ToGarage(params (string key, int value)[] prefs)
	{
		ToMenu(prefs);
		Do("tap UI Root/Button_Play", "wait 0.1");
	}

	protected void ToLevels(params (string key, int value)[] prefs)
	{
		ToGarage(prefs);
		Do("tap UI Root/Btn_Level", "wait 0.1");
	}

	/// <summary>From the level select through the level info and the loading scene into the race, at the countdown's start.</summary>
	protected void StartLevel(int level, params (string key, int value)[] prefs)
	{
		ToLevels(prefs);
		GoLevel(level);
	}

	protected void GoLevel(int level)
	{
		Do("tap UI Root/Scroll View/Sprite/ButtonLevel" + level, "tap UI Root/PanelLevelInfo/SpriteBottom/ButtonStartLevel");
		WaitForScene("GameScene");
	}

	protected void StartEndless(bool twoWay, int map)
	{
		ToLevels();
		Do("tap UI Root/ButtonEndless", "tap UI Root/PanelEndless/" + (twoWay ? "ButtonTwoWay" : "ButtonOneWay"), "tap UI Root/PanelEndless/GridMapList/ButtonMap" + map);
		WaitForScene("GameScene");
	}

	protected void WaitForScene(string scene)
	{
		for (int i = 0; i < 600 && Application.loadedLevelName != scene; i++)
			Engine.Frame();
		Assert.Equal(scene, Application.loadedLevelName);
		Engine.Frame();
	}

	protected static CarControl Car => GameScene._Instance._Player.GetComponent<CarControl>();
	protected static GameTargetData Stats => GameScene._Instance._TargetData;
	protected const string Hud = "UI Root/PanelHUD/";
	protected const string Acc = Hud + "SpriteControl/SpriteGyro/ButtonAcc";
}
