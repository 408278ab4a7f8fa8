/*
 * Drives the main menu through a Session's text commands (click, key, slide, show, wait) and
 * checks the screens, the loaded scene and the PlayerPrefs values each action leaves behind. Run
 * takes one or more commands and returns their printed text, which the assertions then search.
 * Each test opens its own Session in a using block. A Session given a prefs file path starts from
 * the JSON settings in that file; one given no path starts from the defaults checked in the first
 * test.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Reads the label straight from the object's Text component, so Assert.Equal can compare the
	/// bare string instead of the block a show command prints.
	/// </summary>
	static string Shown(string name) => GameObject.Find(name).GetComponent<Text>().text;

	[Fact]
	public void MenuOpensWithDefaultsSavedMusicOnAndSignInFailing()
	{
		using var game = new Session();
		// No command has run yet, so the sign-in result printed at startup is read from the
		// session's output field.
		Assert.Contains("[social] Authenticate: no account here", Session.Field(game, "output").ToString());
		Assert.Contains("playing True, volume 0.7", game.Run("show AudioAmbient"));
		// A fresh profile holds English, no pending reset, sound 0.4 and music 0.7, the same level
		// the ambient music already plays at.
		Assert.Equal(("ENG", 0, 0.4f, 0.7f), (PlayerPrefs.GetString("LANGUAGE"), PlayerPrefs.GetInt("RESET_GAME"), PlayerPrefs.GetFloat("LEVEL_SOUND"), PlayerPrefs.GetFloat("LEVEL_MUSIC")));
	}

	[Fact]
	public void PlayOpensStoryScreenWhoseStartLoadsGameAndEscapeGoesBack()
	{
		using var game = new Session();
		game.Run("click BtnPlay");
		// Play shows the story screen as scene 2. Escape there returns to menu scene 0, and Start
		// then loads game scene 1.
		Assert.Equal(2, SceneManager.loadedScene);
		game.Run("key escape");
		Assert.Equal(0, SceneManager.loadedScene);
		game.Run("click BtnPlay");
		Text loading = GameObject.Find("TxtLoading").GetComponent<Text>();
		game.Run("click BtnStart");
		Assert.Equal(("LOADING...", 1), (loading.text, SceneManager.loadedScene));
	}

	[Fact]
	public void OptionsShowSavedLanguageAndLevelsAndClose()
	{
		string prefs = Path.GetTempFileName();
		File.WriteAllText(prefs, "{\"LANGUAGE\":\"TUR\",\"LEVEL_SOUND\":0.2,\"LEVEL_MUSIC\":0.9}");
		using var game = new Session(prefs);
		string shown = game.Run("click BtnOptions", "show PnlOption", "show TxtLanguage", "show OptionSliderSound", "show OptionSliderMusic");
		Assert.Contains("PnlOption: active True", shown);
		Assert.Contains("text: TURKCE", shown);
		Assert.Contains("OptionSliderSound: active True\n  value: 0.2\nOptionSliderMusic: active True\n  value: 0.9", shown);
		Assert.Contains("PnlOption: active False", game.Run("click OptionBtnClose", "show PnlOption"));
	}

	[Fact]
	public void LanguageWrapsBothWaysIsSavedAndTheGameThenSpeaksTurkish()
	{
		using var game = new Session();
		// With only two languages either button cycles: BtnMax takes ENGLISH to TURKCE and then
		// wraps back to ENGLISH, and BtnMin from ENGLISH wraps to TURKCE.
		game.Run("click BtnOptions", "click BtnMax");
		Assert.Equal("TURKCE", Shown("TxtLanguage"));
		game.Run("click BtnMax");
		Assert.Equal("ENGLISH", Shown("TxtLanguage"));
		game.Run("click BtnMin");
		Assert.Equal(("TURKCE", "TUR"), (Shown("TxtLanguage"), PlayerPrefs.GetString("LANGUAGE")));
		game.Run("click OptionBtnClose", "click BtnPlay");
		Assert.StartsWith("Koloni gemisi", Shown("TxtStory"));
		game.Run("click BtnStart", "wait 2");
		Assert.Equal("SCORE: 0 - GÖREV GÜNÜ: 001 (44)", Shown("TxtMissionDay"));
	}

	[Fact]
	public void SlidersSaveLevelsAndMusicVolumeChangesAtOnce()
	{
		using var game = new Session();
		Assert.Contains("volume 0.5", game.Run("click BtnOptions", "slide OptionSliderMusic 0.5", "show AudioAmbient"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("LEVEL_MUSIC"));
		game.Run("slide OptionSliderSound 0.25");
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("LEVEL_SOUND"));
	}

	[Fact]
	public void ResetSavesFlagAndClosesOptions()
	{
		using var game = new Session();
		Assert.Contains("PnlOption: active False", game.Run("click BtnOptions", "click BtnReset", "show PnlOption"));
		Assert.Equal(1, PlayerPrefs.GetInt("RESET_GAME"));
	}

	[Fact]
	public void AchievementsAndLeaderboardReachSignInStandInAndMenuGoesOn()
	{
		using var game = new Session();
		string printed = game.Run("click BtnShowAch", "click BtnLeader");
		Assert.Contains("[social] ShowAchievementsUI", printed);
		Assert.Contains("[social] ShowLeaderboardUI", printed);
		Assert.False(Application.quitting);
	}

	[Fact]
	public void ExitAndEscapeEndThePlayer()
	{
		// Player.Command returns false once the player has ended, here after Exit and after escape
		// on the menu.
		using (new Session())
			Assert.False(Player.Command("click BtnExit"));
		using (new Session())
			Assert.False(Player.Command("key escape"));
	}
}
