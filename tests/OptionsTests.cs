/*
 * Checks the in-game options panel, how progress is saved and restored, the reset, and a few scene
 * behaviours. State flattens GameManager's progress fields, each module's integer fields and its
 * ModuleScript numbers into one string, so that two runs can be compared with a single
 * Assert.Equal. Tests that compare snapshots seed UnityEngine.Random with 5 before entering, so
 * both runs make the same random draws.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class OptionsTests
{
	/// <summary>
	/// Menu Play, then the story screen's Start: the two clicks that enter the game.
	/// </summary>
	static readonly string[] Play = { "click BtnPlay", "click BtnStart" };

	/// <summary>The saved progress of the live game: resources, score, objectives, log and every module's state.</summary>
	static string State()
	{
		GameManager gm = GameManager.instance;
		// The listed fields are read by name through Session.Field and written as name=value in a
		// fixed order, so any change in one field breaks equality.
		string s = string.Join(" ", "missionDay missionCounter point component electricity electricityGen memory oxygen carbondioxide food hydrogen water currentScore1 currentGameMode currentObjective currentObjectiveState1 currentObjectiveState2 currentObjectiveState3 txtLogMsg0 txtLogMsg1 txtLogMsg2 txtLogMsg3"
			.Split(' ').Select(f => f + "=" + Session.Field(gm, f)));
		// A module holder is any instance field whose type has a field named mod, so every module
		// script is found whatever its class.
		foreach (FieldInfo m in typeof(GameManager).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(f => f.FieldType.GetField("mod") != null))
		{
			object script = m.GetValue(gm), mod = Session.Field(script, "mod");
			// Per module, its public int fields come first, leaving out available_bot, and then
			// the public int and float fields of its mod.
			s += $"\n{m.Name}: " + string.Join(" ", script.GetType().GetFields().Where(f => f.FieldType == typeof(int) && f.Name != "available_bot").Select(f => f.Name + "=" + f.GetValue(script)))
				+ " " + string.Join(" ", typeof(ModuleScript).GetFields().Where(f => f.FieldType == typeof(int) || f.FieldType == typeof(float)).Select(f => f.Name + "=" + f.GetValue(mod)));
		}
		return s;
	}

	[Fact]
	public void EscapeOpensOptionsThatPauseTheGameSaveLevelsAndLeadBack()
	{
		UnityEngine.Random.InitState(5);
		using var game = new Session();
		game.Run(Play);
		// Wait 2 reaches the first tick's tutorial question and No declines it. The power plant's
		// detail panel is still open when escape brings up the options.
		game.Run("wait 2", "click PnlMessageBtnNo", "click BtnPowerPlant1", "key escape");
		string shown = game.Run("show PanelOption", "show PanelDetail", "show AudioAmbient", "show SliderSound", "show SliderMusic");
		Assert.Contains("PanelOption: active True\n", shown);
		Assert.Contains("PanelDetail: active False\n", shown);
		Assert.Contains("playing False", shown);
		Assert.Contains("value: 0.4\n", shown);
		Assert.Contains("value: 0.7\n", shown);
		object point = Session.Field(GameManager.instance, "point");
		// Three seconds pass with the options open while the point total stays the same, which
		// shows the tick is paused.
		game.Run("wait 3", "slide SliderSound 0.2", "slide SliderMusic 0.3");
		Assert.Equal(point, Session.Field(GameManager.instance, "point"));
		Assert.Equal((0.2f, 0.3f), (PlayerPrefs.GetFloat("LEVEL_SOUND"), PlayerPrefs.GetFloat("LEVEL_MUSIC")));
		shown = game.Run("click BtnOptionClose", "show PanelOption", "show PanelDetail", "show AudioAmbient");
		Assert.Contains("PanelOption: active False\n", shown);
		Assert.Contains("PanelDetail: active True\n", shown);
		Assert.Contains("playing True, volume 0.3", shown);
		game.Run("wait 2");
		Assert.NotEqual(point, Session.Field(GameManager.instance, "point"));
		game.Run("key escape", "click BtnOptionBackTo");
		Assert.Contains("BtnPlay: active True", game.Run("show BtnPlay"));
	}

	[Fact]
	public void ProgressComesBackInTheSameRunAndInANewOne()
	{
		UnityEngine.Random.InitState(5);
		string prefs, before;
		using (var game = new Session())
		{
			prefs = game.Prefs;
			game.Run(Play);
			game.Run("wait 2", "click PnlMessageBtnNo", "click BtnPowerPlant1", "click PnlDetailBtnTab2", "click PnlDetailCostBtn", "wait 22",
				"click BtnPowerDist", "click PnlDetailBtnTab2", "click PnlDetailCostBtn", "click BtnFuelCellMonitor", "click PnlDetailFuelCellMonitorBtn2",
				"click BtnPlantation", "slide PnlDetailPlantationSlider 0.8", "click PnlDetailBtnClose", "wait 3");
			Session.Set(Session.Field(Session.Field(GameManager.instance, "cryoChamber2"), "mod"), "health", 61f);
			Session.Set(GameManager.instance, "missionDay", 9);
			GameManager.instance.currentGameMode = "SURVIVAL";
			(GameManager gm, NavigationManager nav) = (GameManager.instance, NavigationManager.instance);
			game.Run("key escape");
			before = State();
			game.Run("click BtnOptionBackTo");
			game.Run(Play);
			Assert.NotSame(gm, GameManager.instance);
			Assert.NotSame(nav, NavigationManager.instance);
			Assert.Equal(before, State());
		}
		using (var game = new Session(prefs))
		{
			game.Run(Play);
			Assert.Equal(before, State());
			// With the counter at 120 the next tick ends day 9, so day 10 is saved and the third
			// run starts on it.
			Session.Set(GameManager.instance, "missionCounter", 120);
			game.Run("wait 1.1");
		}
		using (var game = new Session(prefs))
		{
			game.Run(Play);
			Assert.Equal(10, GameManager.instance.missionDay);
		}
	}

	[Fact]
	public void LeavingRightAfterTheTutorialQuestionDoesNotAskItAgain()
	{
		UnityEngine.Random.InitState(5);
		using var game = new Session();
		game.Run(Play);
		// Escape right after answering No must still save that the question was answered, so the
		// second start shows no tutorial message.
		game.Run("wait 2", "click PnlMessageBtnNo", "key escape", "click BtnOptionBackTo");
		game.Run(Play);
		Assert.Contains("PanelMessage: active False", game.Run("wait 2", "show PanelMessage"));
	}

	[Fact]
	public void ResetWipesProgressToFirstRunValuesAndKeepsLanguageAndVolumes()
	{
		UnityEngine.Random.InitState(5);
		using var game = new Session();
		game.Run(Play);
		string first = State();
		game.Run("wait 2", "click PnlMessageBtnNo", "click BtnLifeSupport", "click PnlDetailBtnTab2", "click PnlDetailCostBtn", "wait 3");
		Session.Set(GameManager.instance, "missionDay", 9);
		GameManager.instance.currentGameMode = "SURVIVAL";
		// Reset comes after switching to Turkish and setting music to 0.2. The next start must
		// match the first-run snapshot, while the language and music level survive and the reset
		// flag reads 0 again.
		game.Run("key escape", "click BtnOptionBackTo", "click BtnOptions", "click BtnMax", "slide OptionSliderMusic 0.2", "click BtnReset");
		game.Run(Play);
		Assert.Equal(first, State());
		Assert.Equal(("TUR", 0.2f, 0), (GameManager.instance.language, PlayerPrefs.GetFloat("LEVEL_MUSIC"), PlayerPrefs.GetInt("RESET_GAME")));
	}

	[Fact]
	public void CameraIsLetterboxedTo16By9()
	{
		// 1024x768 is 4:3. A 16:9 view keeps the full width and needs 1024 × 9 / 16 = 576 rows,
		// 576 / 768 = 0.75 of the height, centred with 0.125 above and below. For 2520x1080 it
		// needs 1080 × 16 / 9 = 1920 columns: 1920 / 2520 ≈ 0.762, with x = 0.119.
		using (var game = new Session(null, "--screen", "1024x768"))
			Assert.Contains("rect: (x:0.000, y:0.125, width:1.000, height:0.750)", game.Run(Play.Append("show Main Camera").ToArray()));
		using (var game = new Session(null, "--screen", "2520x1080"))
			Assert.Contains("rect: (x:0.119, y:0.000, width:0.762, height:1.000)", game.Run(Play.Append("show Main Camera").ToArray()));
	}

	[Fact]
	public void BillBoardTurnsToTheCamera()
	{
		using var game = new Session();
		game.Run(Play);
		// (0, 0.6, 0, 0.8) is a unit quaternion, a turn about y, and after a frame the billboard
		// holds the same rotation.
		Camera.main.transform.rotation = new Quaternion(0, 0.6f, 0, 0.8f);
		Assert.Contains("rotation: (0.00000, 0.60000, 0.00000, 0.80000)", game.Run("wait 0.1", "show BillBoard"));
	}

	[Fact]
	public void SettingManagerReadsThePowerPlantDescription() =>
		Assert.StartsWith("The power plant makes electricity", new SettingManager().powerPlantDesc);

	[Fact]
	public void WaterRecoveryTakesItsTextsAndSavedState()
	{
		using var game = new Session();
		game.Run(Play);
		WaterRecovery water = new WaterRecovery();
		Assert.Equal(("WATER RECOVERY", "Cleans used water so the crew can use it again."), (water.mod.title, water.mod.desc));
		Assert.Equal((1, 1, 100), (PlayerPrefs.GetInt("WATERRECOVERY_LEVEL"), PlayerPrefs.GetInt("WATERRECOVERY_POWER"), PlayerPrefs.GetInt("WATERRECOVERY_RELIABILITY")));
		(water.mod.reliability, water.mod.repairing, water.mod.repairRemain) = (42, 1, 7);
		water.SaveUserData();
		// A fresh instance reads back what SaveUserData wrote for reliability, repairing and
		// repairRemain.
		ModuleScript mod = new WaterRecovery().mod;
		Assert.Equal((42, 1, 7), (mod.reliability, mod.repairing, mod.repairRemain));
	}
}
