/*
 * Checks game data that needs no driving: each test reaches the menu, then reads or sets
 * PlayerPrefs and calls the localisation, data and audio singletons directly. Values set before
 * ToMenu are what the menu's setup finds, so a test can stand in for a first run or a later one.
 * Culture and preference choices decide which branch each assertion follows.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>What needs no scene: localisation, first-run data, best score, audio.</summary>
public class DataTests : GameTest
{
	[Fact]
	public void SetTextSpeaksAllEightLanguagesAndSetImgShowsExactlyOne()
	{
		// Both arrays are indexed by the "Language" preference, 0 to 7, so one index picks the
		// label and the one title image.
		string[] play = { "PLAY", "놉니다", "JOUER", "SPIELEN", "JUGAR", "JOGAR", "遊玩", "遊びます" };
		string[] image = { "English", "Korean", "French", "German", "Spanish", "Portuguese", "TChinese", "Japanese" };
		ToMenu();
		Transform title = Find("UI Root/Sprite_Title").transform;
		for (int language = 0; language < 8; language++)
		{
			PlayerPrefs.SetInt("Language", language);
			Assert.Equal(play[language], LocalizationTool.Instance.SetText(LocalizationTool.LabelID.PLAY));
			LocalizationTool.Instance.SetImg(title);
			Assert.Equal(new[] { image[language] }, ShownImages(title));
		}
		// Language 9 lies outside 0 to 7: the label comes back empty, while the title falls back
		// to the English image.
		PlayerPrefs.SetInt("Language", 9);
		Assert.Equal(string.Empty, LocalizationTool.Instance.SetText(LocalizationTool.LabelID.PLAY));
		LocalizationTool.Instance.SetImg(title);
		Assert.Equal(new[] { "English" }, ShownImages(title));
	}

	/// <summary>
	/// Enumerates the title's children and keeps the active ones; exactly one name is expected.
	/// </summary>
	private static string[] ShownImages(Transform title) =>
		title.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name).ToArray();

	[Theory]
	[InlineData("de-DE", 3)]
	[InlineData("ru-RU", 0)]
	public void FirstRunDefaultsFollowTheSystemLanguage(string culture, int language)
	{
		// systemLanguage reads this culture: "de" gives German, Language 3, and "ru" gives
		// Unknown, which the defaults turn into 0, English.
		CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo(culture);
		ToMenu();
		Assert.Equal(language, PlayerPrefs.GetInt("Language"));
		Assert.Equal(1, PlayerPrefs.GetInt("CarUnlock0"));
		Assert.Equal(0, PlayerPrefs.GetInt("CarUnlock1"));
		Assert.Equal(1, PlayerPrefs.GetInt("Car7Color0"));
		Assert.Equal(1, PlayerPrefs.GetInt("IsMusicOn"));
	}

	[Fact]
	public void FirstRunDefaultsAreWrittenOnce()
	{
		// With IsInitialized already 1, the defaults are not written again, so Gold keeps 900.
		PlayerPrefs.SetInt("IsInitialized", 1);
		PlayerPrefs.SetInt("Gold", 900);
		ToMenu();
		Assert.Equal(900, PlayerPrefs.GetInt("Gold"));
	}

	[Fact]
	public void BestScoreIsSavedAndLoaded()
	{
		ToMenu();
		DataGame.Instance.SaveBestScore(4321);
		Assert.Equal(4321, DataGame.Instance.LoadBestScore());
	}

	[Fact]
	public void AudioVolumesFollowMusicAndSoundAndEnginePitchStaysInOneToThree()
	{
		ToMenu();
		AudioController audio = AudioController.Instance;
		AudioSource music = Private<AudioSource>(audio, "_ASMusicBackground");
		AudioSource click = Private<AudioSource>(audio, "_ASSFXButtonClick");
		AudioSource jump = Private<AudioSource>(audio, "_ASSFXJump");
		AudioSource engine = Private<AudioSource[]>(audio, "_ASSFXEngine")[3];
		Assert.Equal(0.1f, music.volume);
		Assert.True(music.isPlaying);
		audio.musicOff();
		audio.soundOff();
		Assert.Equal(0f, music.volume);
		Assert.Equal(0f, click.volume);
		Assert.Equal(0f, engine.volume);
		audio.musicOn();
		audio.soundOn();
		Assert.Equal(0.1f, music.volume);
		Assert.Equal(1f, click.volume);
		Assert.Equal(0.2f, jump.volume);
		audio.playSFXEngine(3);
		Assert.True(engine.isPlaying && engine.loop);
		audio.stopSFXEngine(3);
		Assert.False(engine.isPlaying);
		// Pitch is held to 1..3: 0.5 becomes 1, 4.2 becomes 3, 1.6 stays.
		audio.setPitchSFXEngine(3, 0.5f);
		Assert.Equal(1f, engine.pitch);
		audio.setPitchSFXEngine(3, 4.2f);
		Assert.Equal(3f, engine.pitch);
		audio.setPitchSFXEngine(3, 1.6f);
		Assert.Equal(1.6f, engine.pitch);
	}
}
