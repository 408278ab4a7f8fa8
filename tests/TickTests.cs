/*
 * Each test enters the game through Play, forces a condition and then waits a whole number of
 * ticks to see how the game reacts. Get, Set and Mod read and write GameManager fields by name
 * through Session, so a resource, a module's health or power, or the day counter can be set
 * directly instead of being played up to. Sprite pulls an image's sprite name out of a show
 * result, and Lines splits a Resources text asset into the lines the message and objective panels
 * display. Many assertions are exact per-tick amounts, worked out in the comments below.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>GameManager.Update's tick and what it drives: resources, alarms, hull, story, objectives, days, the end.</summary>
public class TickTests
{
	/// <summary>From the menu into the game, past the first tick's yes/no question; repeatable breakdowns.</summary>
	static GameManager Play(Session game, string answer = "No")
	{
		// The seed is set before entering, so the game's draws from UnityEngine.Random start from
		// the same state every time.
		UnityEngine.Random.InitState(7);
		// The button name is PnlMessageBtn plus the answer, so answer must be Ys or No. Any
		// printed text containing error fails the entry.
		Assert.DoesNotContain("error", game.Run("click BtnPlay", "click BtnStart", "wait 1.1", "click PnlMessageBtn" + answer));
		return GameManager.instance;
	}

	/// <summary>The tick runs once every 31 frames.</summary>
	static string Ticks(int n) => "wait " + (n * 31 / 30.0).ToString(CultureInfo.InvariantCulture);

	static object Get(string field) => Session.Field(GameManager.instance, field);

	static void Set(string field, object value) => Session.Set(GameManager.instance, field, value);

	/// <summary>
	/// Module holders keep their shared numbers in a field named mod, and this returns that
	/// ModuleScript.
	/// </summary>
	static ModuleScript Mod(string module) => (ModuleScript)Session.Field(Get(module), "mod");

	/// <summary>
	/// Takes the first run of non-space characters after "sprite: ". When nothing matches,
	/// Groups[1].Value is an empty string.
	/// </summary>
	static string Sprite(Session game, string image) => Regex.Match(game.Run("show " + image), "sprite: (\\S+)").Groups[1].Value;

	/// <summary>
	/// Splits on newline only, so the index of a line is its position in the asset.
	/// </summary>
	static string[] Lines(string asset) => Resources.Load<TextAsset>(asset).text.Split('\n');

	[Fact]
	public void TickUsesAndStoresElectricityInBatteryOrderAndUpdatesResourcesAndCryoHealth()
	{
		using var game = new Session();
		GameManager gm = Play(game);
		ModuleScript b1 = gm.battery1.mod, b2 = gm.battery2.mod, b3 = gm.battery3.mod;
		// With battery 1 cut to 100, one tick's use of 397 empties it and takes the other 297 from
		// battery 2: 12000 − 297 = 11703.
		b1.stored = 100;
		float[] before = { (float)Get("point"), (float)Get("carbondioxide"), (float)Get("food"), (float)Get("water"), (float)Get("hydrogen") };
		game.Run(Ticks(1));
		// The use of 397 is taken from battery 1, then battery 2.
		Assert.Equal((0, 11703, 12000), (b1.stored, b2.stored, b3.stored));
		// The label shows the total stored: 0 + 11703 + 12000 = 23703.
		Assert.Contains("text: 23703\n", game.Run("show TxtElectricity"));
		Assert.Equal(new[] { before[0] + 11, before[1] + 4, before[2] - 4, before[3] - 8, before[4] + 12 },
			new[] { (float)Get("point"), (float)Get("carbondioxide"), (float)Get("food"), (float)Get("water"), (float)Get("hydrogen") });
		// A surplus is stored from battery 3 on: 3 is full, 2 fills up, 1 takes the rest.
		gm.storageControl.mod.power = 1;
		// With storage control powered, electricityGen is the net amount per tick: 500 fills
		// battery 2's missing 297 and leaves 203 for battery 1.
		Set("electricityGen", 500);
		game.Run(Ticks(1));
		Assert.Equal((203, 12000, 12000), (b1.stored, b2.stored, b3.stored));

		ModuleScript[] cryo = { Mod("cryoChamber1"), Mod("cryoChamber2"), Mod("cryoChamber3") };
		// At oxygen 1400 the chambers lose health over six ticks, leaving each between 96 and 100;
		// a total below 300 shows that at least one fell.
		Set("oxygen", 1400f);
		game.Run(Ticks(6));
		float[] low = Array.ConvertAll(cryo, c => c.health);
		Assert.All(low, h => Assert.InRange(h, 96, 100));
		Assert.True(low[0] + low[1] + low[2] < 300);
		// After three ticks at 2070 oxygen each chamber has gained exactly 1, and none goes past
		// 100.
		Set("oxygen", 2070f);
		game.Run(Ticks(3));
		Assert.Equal(Array.ConvertAll(low, h => Math.Min(h + 1, 100)), Array.ConvertAll(cryo, c => c.health));
	}

	[Fact]
	public void ReliabilityLossLogsLowReliabilityThenABreakdownWithItsMessage()
	{
		using var game = new Session();
		Play(game);
		// Multiplier 100 makes reliability fall fast enough for a breakdown within the 300-tick
		// limit. The loop stops on the first tick that opens the message panel.
		Set("difficultyMultiplier", 100);
		for (int tick = 0; tick < 300 && !game.Run("show PanelMessage").Contains("active True"); tick++)
			game.Run(Ticks(1));
		// The log lists newest first: the breakdown line above the earlier low-reliability
		// warning, and both lines must name the same module.
		Match log = Regex.Match(game.Run("show TxtLog"), "text: (.+) break down!!\nReliability is low on (.+)\n");
		Assert.True(log.Success);
		Assert.Equal(log.Groups[1].Value, log.Groups[2].Value);
		Assert.Contains("text: " + log.Groups[1].Value + " break down. Beware!", game.Run("show PnlMessageTxt"));
	}

	[Fact]
	public void EachAlarmBlinksWhileItsConditionHoldsAndGoesOffAfter()
	{
		using var game = new Session();
		GameManager gm = Play(game);
		var hull = (HullMonitorScript)Get("hullMonitor");
		// Their messages are the next test's.
		Set("notifyAlarmMemory", true);
		Set("notifyAlarmHullDmg", true);
		Set("notifyAlarmCryo", true);
		// Entry no drives image ImgAlarm plus no. For example, memory 90 lights ImgAlarm2 and
		// memory 30 clears it.
		var alarms = new (Action on, Action off)[]
		{
			(() => Set("electricityGen", -397), () => Set("electricityGen", 10)),
			(() => gm.powerdist.mod.power = 0, () => gm.powerdist.mod.power = 1),
			(() => Set("memory", 90f), () => Set("memory", 30f)),
			(() => hull.module5_health = 50, () => hull.module5_health = 100),
			(() => Set("food", 1000f), () => Set("food", 7000f)),
			(() => Set("carbondioxide", 600f), () => Set("carbondioxide", 0f)),
			(() => Set("oxygen", 1900f), () => Set("oxygen", 2070f)),
			(() => Mod("cryoChamber3").health = 40, () => Mod("cryoChamber3").health = 100),
			(() => Mod("cryoChamber2").reliability = 40, () => Mod("cryoChamber2").reliability = 100),
			(() => Mod("cryoChamber1").health = 40, () => Mod("cryoChamber1").health = 100),
		};
		for (int no = 0; no < alarms.Length; no++)
		{
			// Each condition is raised and cleared before the next one, so every image is checked
			// on its own.
			alarms[no].on();
			game.Run(Ticks(4));
			string first = Sprite(game, "ImgAlarm" + no);
			game.Run(Ticks(1));
			string second = Sprite(game, "ImgAlarm" + no);
			// Sorting the two names accepts either blink frame first, as long as consecutive ticks
			// alternate between them.
			Assert.Equal(new[] { "alarm_blink1", "alarm_blink2" }, new[] { first, second }.OrderBy(s => s));
			alarms[no].off();
			// Four ticks after the condition clears, the image is back to alarm_off.
			game.Run(Ticks(4));
			Assert.Equal("alarm_off", Sprite(game, "ImgAlarm" + no));
		}
	}

	[Fact]
	public void MemoryHullAndCryoAlarmsShowTheirMessageOnceAndTheAlarmButtonOpensTheTips()
	{
		using var game = new Session();
		Play(game);
		var hull = (HullMonitorScript)Get("hullMonitor");
		// Each message is dismissed with Ok before the next condition is raised, so each check
		// sees only its own message.
		foreach (var (start, message) in new (Action, string)[]
		{
			(() => Set("memory", 90f), "text: Memory Overflow!"),
			(() => hull.module5_health = 50, "text: Hull Damage!"),
			(() => Mod("cryoChamber1").health = 40, "text: Cryo Chamber Alarm!"),
		})
		{
			start();
			game.Run(Ticks(4));
			Assert.Contains(message, game.Run("show PnlMessageTxt"));
			game.Run("click PnlMessageBtnOk");
		}
		// Cryo chamber 1 is still at 40, so dropping chamber 2 as well brings no second cryo
		// message.
		Mod("cryoChamber2").health = 40;
		game.Run(Ticks(3));
		Assert.Contains("active False", game.Run("show PanelMessage"));

		game.Run("click PnlAlarmBtn");
		Assert.Contains("active True", game.Run("show PanelHelp"));
		Assert.Contains("text: " + Resources.Load<TextAsset>("tips_ENG").text + "\n", game.Run("show PnlHelpTxt"));
		// Help pauses the tick: missionCounter, which gains 1 a tick, holds for two ticks while
		// help is open and gains 2 in the two ticks after it closes.
		int counter = (int)Get("missionCounter");
		game.Run(Ticks(2));
		Assert.Equal(counter, (int)Get("missionCounter"));
		game.Run("click PnlHelpBtn", Ticks(2));
		Assert.Contains("active False", game.Run("show PanelHelp"));
		Assert.Equal(counter + 2, (int)Get("missionCounter"));
	}

	[Fact]
	public void DamagedHullLeaksOxygenUntilItIsRepaired()
	{
		using var game = new Session();
		Play(game);
		var hull = (HullMonitorScript)Get("hullMonitor");
		hull.module5_health = 50;
		// The hull damage message is dismissed before oxygen is measured.
		game.Run(Ticks(3), "click PnlMessageBtnOk");
		float oxygen = (float)Get("oxygen");
		game.Run(Ticks(3));
		// The leak is 4 x bioScale (4) a tick; nothing else changes oxygen here.
		Assert.Equal(oxygen - 48, (float)Get("oxygen"));
		// At 99 the hull reaches 100 within three ticks, and from then on oxygen holds steady.
		hull.module5_health = 99;
		game.Run(Ticks(3));
		Assert.Equal(100, hull.module5_health);
		oxygen = (float)Get("oxygen");
		game.Run(Ticks(3));
		Assert.Equal(oxygen, (float)Get("oxygen"));
	}

	[Fact]
	public void FuelCellsSwitchedOffByAFullWaterTankOrNoHydrogenLeaveElectricityGeneration()
	{
		using var game = new Session();
		GameManager gm = Play(game);
		gm.powerdist.mod.power = 1;
		game.Run("click BtnFuelCellMonitor", "click PnlDetailFuelCellMonitorBtn2");
		int generation = (int)Get("electricityGen");
		// Water at 10010 switches both cells off: 2 × 100 × 0.8 = 160 less generation.
		Set("water", 10010f);
		game.Run(Ticks(1));
		// Each cell gives 100 through the distribution's 80 %.
		Assert.Equal(generation - 160, (int)Get("electricityGen"));

		game.Run("click PnlDetailFuelCellMonitorBtn1", "click PnlDetailBtnClose", "click BtnO2Generator", "slide PnlDetailO2GeneratorSlider 0");
		generation = (int)Get("electricityGen");
		// With mode 1 and the O2 generator slider at 0, one cell runs. The tick uses up the single
		// unit of hydrogen, and the cell left without it stops, costing 80.
		Set("hydrogen", 1f);
		game.Run(Ticks(1));
		Assert.Equal(0f, (float)Get("hydrogen"));
		Assert.Equal(generation - 80, (int)Get("electricityGen"));
	}

	[Fact]
	public void TutorialStepsFollowTheYesAnswerAndWaitForABoxShownInTheSameTick()
	{
		using var game = new Session();
		UnityEngine.Random.InitState(7);
		string[] message = Lines("message_ENG");
		Assert.Contains("text: " + message[0] + "\n", game.Run("click BtnPlay", "click BtnStart", "wait 1.1", "show PnlMessageTxt"));
		Assert.Contains("text: " + message[1] + "\n", game.Run("click PnlMessageBtnYs", Ticks(1), "show PnlMessageTxt"));
		Assert.Contains("text: " + message[2] + "\n", game.Run("click PnlMessageBtnOk", "click BtnNav0", Ticks(1), "show PnlMessageTxt"));
		GameManager gm = GameManager.instance;
		gm.powerPlant1.mod.power = 1;
		Assert.Contains("text: " + message[3] + "\n", game.Run("click PnlMessageBtnOk", Ticks(1), "show PnlMessageTxt"));
		gm.storageControl.mod.power = gm.powerdist.mod.power = 1;
		Assert.Contains("text: Objective Set-1/10 is completed", game.Run("click PnlMessageBtnOk", Ticks(1), "show PnlMessageTxt"));
		Assert.Contains("text: " + message[4] + "\n", game.Run("click PnlMessageBtnOk", Ticks(1), "show PnlMessageTxt"));
	}

	[Fact]
	public void TheTutorialGoesOnAfterTheGameIsLeftAndStartedAgain()
	{
		using var game = new Session();
		Play(game, "Ys");
		// After step 1 is dismissed, the player leaves to the menu and starts again. After
		// navigating, the game must still be at step 2, neither restarting nor skipping the
		// tutorial.
		game.Run(Ticks(2), "click PnlMessageBtnOk", Ticks(1), "key escape", "click BtnOptionBackTo", "click BtnPlay", "click BtnStart", "click BtnNav0", Ticks(4));
		Assert.Contains("text: " + Lines("message_ENG")[2] + "\n", game.Run("show PnlMessageTxt"));
		Assert.Contains("active True", game.Run("show PanelMessage"));
	}

	[Fact]
	public void NoSkipsTheTutorialAndTheDailyDiaryGives500Points()
	{
		using var game = new Session();
		Play(game);
		game.Run("click BtnNav0", Ticks(3));
		Assert.Contains("active False", game.Run("show PanelMessage"));
		// A counter of 120 ends the day at the next tick and opens the daily diary panel.
		Set("missionCounter", 120);
		game.Run(Ticks(1));
		Assert.Contains("active True", game.Run("show PanelAnn"));
		float point = (float)Get("point");
		game.Run("click BtnAnnMsg");
		Assert.Equal(point + 500, (float)Get("point"));
		Assert.Contains("active False", game.Run("show PanelAnn"));
		Assert.Contains("text: " + Lines("message_ENG")[5] + "\n", game.Run("show PnlMessageTxt"));
		// An open message panel does not stop the tick: the new day's counter reaches 1 and then
		// 2.
		game.Run(Ticks(1));
		Assert.Equal(1, (int)Get("missionCounter"));
		game.Run("click PnlMessageBtnOk", Ticks(1));
		Assert.Contains("active False", game.Run("show PanelMessage"));
		Assert.Equal(2, (int)Get("missionCounter"));
	}

	[Fact]
	public void ObjectivesTickTheirImagesAndACompleteSetGives300PointsAndTheNextSet()
	{
		using var game = new Session();
		GameManager gm = Play(game);
		// Set 1's objectives are met one per tick, and each met objective's image turns to rs_obj1
		// while the ones after it stay rs_obj0.
		gm.powerPlant1.mod.power = 1;
		game.Run(Ticks(1));
		Assert.Equal(("rs_obj1", "rs_obj0"), (Sprite(game, "PnlObj1Img"), Sprite(game, "PnlObj2Img")));
		gm.powerdist.mod.power = 1;
		game.Run(Ticks(1));
		Assert.Equal(("rs_obj1", "rs_obj1", "rs_obj0"), (Sprite(game, "PnlObj1Img"), Sprite(game, "PnlObj2Img"), Sprite(game, "PnlObj3Img")));
		gm.storageControl.mod.power = 1;
		// The expected total is the current points plus one tick's pointGen; completing the set
		// adds 300 on top.
		float point = (float)Get("point") + (float)Get("pointGen");
		game.Run(Ticks(1));
		Assert.Contains("text: Objective Set-1/10 is completed", game.Run("show PnlMessageTxt"));
		Assert.Equal(point + 300, (float)Get("point"));
		Assert.Contains("text: | Objectives (Set 2/10)", game.Run("show TxtTitleObjectives"));
		Assert.Contains("text: " + Lines("objectives_ENG")[3] + "\n", game.Run("show PnlObj1Txt"));
		// The set's older checks still hold, yet the new set's objectives are not done.
		Assert.Equal(("rs_obj0", "rs_obj0", "rs_obj0"), (Sprite(game, "PnlObj1Img"), Sprite(game, "PnlObj2Img"), Sprite(game, "PnlObj3Img")));
	}

	[Fact]
	public void MissionDaysCountRaiseTheHazardSaveAndReportAchievements()
	{
		using var game = new Session();
		Play(game);
		Set("missionCounter", 120);
		game.Run(Ticks(1));
		// Ending day 1 raises the header score to 240 and saves day 2.
		Assert.Contains("text: SCORE: 240 - MISSION DAY: 002 (44)", game.Run("show TxtMissionDay"));
		Assert.Equal(2, PlayerPrefs.GetInt("MISSION_DAY"));
		// Each milestone day is reached by ending the day before it. Day 7 is checked only for the
		// saved hazard values.
		foreach (int day in new[] { 5, 7, 10, 20, 30, 40 })
		{
			Set("missionDay", day - 1);
			Set("missionCounter", 120);
			string said = game.Run(Ticks(1));
			if (day != 7)
				Assert.Contains($"[social] ReportProgress ACHIEVEMENT_ID_DAY_{day} 100:", said);
			// The daily save holds the day's own hazard and bio scale rises.
			Assert.Equal(((int)Get("difficultyMultiplier"), (int)Get("bioScale")), (PlayerPrefs.GetInt("DIFFICULTY_MULTIPLIER"), PlayerPrefs.GetInt("BIO_SCALE")));
		}
		Assert.Contains("MISSION DAY: 040 (44)", game.Run("show TxtMissionDay"));
		// By day 40 the hazard multiplier has risen to 4.
		Assert.Equal(4, (int)Get("difficultyMultiplier"));
	}

	[Fact]
	public void EachEndShowsItsOverPanelReportsTheScoreWipesProgressAndGoesBackToTheMenu()
	{
		using var game = new Session();
		// Music set to 0.2 here must survive every ending's wipe of progress.
		game.Run("click BtnOptions", "slide OptionSliderMusic 0.2", "click OptionBtnClose");
		foreach (var (end, title, message, score) in new (Action, string, string, int)[]
		{
			(() => Mod("cryoChamber2").health = 0, "GAME OVER!", " died in cryo-sleep.", 105),
			(() => GameManager.instance.battery1.mod.stored = GameManager.instance.battery2.mod.stored = GameManager.instance.battery3.mod.stored = 0, "GAME OVER!", "Game Over! Your electricity ran out.", 105),
			(() => Set("oxygen", 500f), "GAME OVER!", "Game Over! You died of suffocation.", 105),
			(() => Set("carbondioxide", 1600f), "GAME OVER!", "Game Over! You died of carbon dioxide poisining.", 105),
			(() => { Set("missionDay", 43); Set("missionCounter", 120); }, "CONGRATULATIONS!", "Congratulations! You have won", 345),
			(() => { Set("missionDay", 43); Set("missionCounter", 120); Set("oxygen", 500f); }, "GAME OVER!", "Game Over! You died of suffocation.", 345),
		})
		{
			// The same Session plays every ending in turn, entering from the menu again each time.
			Play(game);
			Set("currentScore3", 1);
			end();
			string said = game.Run(Ticks(1));
			Assert.Contains($"[social] ReportScore {score} to LEADERBOARD_ID_PLACEHOLDER", said);
			Assert.Contains("active True", game.Run("show PanelOver"));
			Assert.Contains("text: " + title + "\n", game.Run("show PnlOverTxtTitle"));
			string desc = game.Run("show PnlOverTxtDesc");
			Assert.Contains(message, desc);
			Assert.Contains($" Score: {score}\n", desc);
			// The score is the sum of the count × weight lines. A loss on day 1 gives 0×240 +
			// 0×295 + 1×105 + 0×(−205) = 105; the day-44 endings add one 240, giving 345, and 345
			// / 240 = 1.
			Assert.Contains($"text: {score / 240} X 240\n", game.Run("show PnlOverTxt1"));
			Assert.Contains("text: 0 X 295\n", game.Run("show PnlOverTxt2"));
			Assert.Contains("text: 1 X 105\n", game.Run("show PnlOverTxt3"));
			Assert.Contains("text: 0 X -205\n", game.Run("show PnlOverTxt4"));
			// After any ending the saved day is back to 1 and currentScore3 back to 0, while the
			// music level stays.
			Assert.Equal((1, 0, 0.2f), (PlayerPrefs.GetInt("MISSION_DAY"), PlayerPrefs.GetInt("CURRENT_SCORE3"), PlayerPrefs.GetFloat("LEVEL_MUSIC")));
			game.Run("click BtnOver");
			Assert.Contains("MenuManager: active True", game.Run("show MenuManager"));
		}
	}

	[Fact]
	public void TurkishOxygenAndCarbonDioxideEndsSayTheirOwnCause()
	{
		using var game = new Session();
		// BtnMax from English switches the game to Turkish for both endings.
		game.Run("click BtnOptions", "click BtnMax", "click OptionBtnClose");
		foreach (var (field, value, cause) in new[] { ("oxygen", 500f, "Oksijen"), ("carbondioxide", 1600f, "Karbondioksit") })
		{
			Play(game);
			Set(field, value);
			string desc = game.Run(Ticks(1), "show PnlOverTxtDesc");
			// Each Turkish ending names its own cause and not the electricity one.
			Assert.Contains(cause, desc);
			Assert.DoesNotContain("Elektrik", desc);
			Assert.Equal("TUR", PlayerPrefs.GetString("LANGUAGE"));
			game.Run("click BtnOver");
		}
	}
}
