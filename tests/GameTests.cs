/*
 * Drives the game scene through the player's text commands and checks both what show prints and
 * the GameManager fields read by name. Each test opens its own Session, seeds Random and reaches
 * the game through Game, so starting numbers repeat: 811 points, 1000 components, 34.50% memory.
 * Get and Active parse the show output, Field and Stock read private state, and Session.Set
 * shortens countdowns. Waits such as 1.1 seconds run 33 frames, a little over one second.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Scene 1: start, rooms, module detail windows, actions, output sliders, fuel cells.</summary>
public class GameTests
{
	/// <summary>Menu → story → game, the first tick's tutorial question answered "No".</summary>
	static Session Game(int seed = 1)
	{
		var game = new Session();
		// The seed is set right after the Session is made and before the game starts, so random
		// events and starting values repeat for a given seed.
		Random.InitState(seed);
		game.Run("click BtnPlay", "click BtnStart", "wait 2", "click PnlMessageBtnNo");
		return game;
	}

	/// <summary>One value of `show NAME`: key text (up to its colour line), sprite, fill, value or animator.</summary>
	static string Get(Session game, string name, string key = "text")
	{
		string shown = game.Run("show " + name);
		// This skips "  key: ", which is key.Length + 4 characters, so for "  fill: 0.598" the
		// result starts at 0.598. A text value runs to the colour line, so multi-line texts come
		// back whole; other keys end at the line break.
		int i = shown.IndexOf("  " + key + ": ") + key.Length + 4;
		return shown.Substring(i, shown.IndexOf(key == "text" ? "\n  color:" : "\n", i) - i);
	}

	/// <summary>
	/// This relies on the first line of show, "NAME: active True" or "False", which reflects only
	/// the object's own flag.
	/// </summary>
	static bool Active(Session game, string name) => game.Run("show " + name).StartsWith(name + ": active True");

	static object Field(string name) => Session.Field(GameManager.instance, name);

	/// <summary>
	/// These are the points, components and memory that actions charge.
	/// </summary>
	static (float, int, float) Stock() => ((float)Field("point"), (int)Field("component"), (float)Field("memory"));

	[Fact]
	public void StartBuildsOneGameManagerModulesHudLogObjectivesInTheCockpit()
	{
		using var game = new Session();
		Random.InitState(1);
		game.Run("click BtnPlay");
		// This is set after the menu and before BtnStart builds the game, so power plant 2 has
		// level 3 when it starts, as asserted below.
		PlayerPrefs.SetInt("POWERPLANT2_LEVEL", 3);
		game.Run("click BtnStart", "wait 2");
		GameManager gm = GameManager.instance;
		// Exactly one object carries a GameManager, and it is GameManager.instance; the prefab
		// kept out of the scene list is not counted.
		Assert.Equal(new[] { gm }, SceneManager.objects.Select(o => o.GetComponent<GameManager>()).Where(g => g != null));
		string[] fields = { "powerPlant1", "powerPlant2", "powerdist", "ann", "battery1", "battery2", "battery3", "storageControl", "bioMonitor",
			"hullMonitor", "tankMonitor", "fuelCellMonitor", "cryoChamber1", "cryoChamber2", "cryoChamber3", "lifeSupport", "plantation", "o2Generator", "co2Reclaimer" };
		foreach (string f in fields)
		{
			var mod = (ModuleScript)Session.Field(Field(f), "mod");
			// The title is the language table value at the index of ID_TITLE_ENG, and the
			// description is found the same way with ID_DESC_ENG.
			Assert.Equal(gm.arrayLangVal[System.Array.IndexOf(gm.arrayLangParam, mod.id + "_TITLE_ENG")], mod.title);
			Assert.Equal(gm.arrayLangVal[System.Array.IndexOf(gm.arrayLangParam, mod.id + "_DESC_ENG")], mod.desc);
			// Four systems start broken with power and reliability 0, and all the others start
			// with at least one of them above 0.
			bool broken = f is "powerPlant1" or "powerdist" or "storageControl" or "co2Reclaimer";
			Assert.Equal(broken, mod.power == 0 && mod.reliability == 0);
		}
		Assert.Equal(3, gm.powerPlant2.mod.level);
		string screen = game.Run("show");
		foreach (string line in new[] { "TxtMissionDay: SCORE: 0 - MISSION DAY: 001 (44)", "TxtMemory: 34.50%", "TxtPoint: 811", "TxtPointGen: 11",
			"TxtComponent: 1000", "TxtElectricity: 35596", "TxtElectricityGen: -404", "TxtLog: Logging system ready!\nInitiating log...",
			"TxtTitleObjectives: | Objectives (Set 1/10)", "PnlObj1Txt: Start Power Plant 1", "PnlObj2Txt: Start Power Distribution",
			"PnlObj3Txt: Turn on Storage Control" })
			Assert.Contains(line, screen);
		Assert.Equal("rs_obj0", Get(game, "PnlObj1Img", "sprite"));
		Assert.True(Active(game, "BgCockpit") && Active(game, "PnlCockpit") && Active(game, "PnlHUD") && Active(game, "PnlLog"));
		Assert.False(Active(game, "BgPowerModule") || Active(game, "PnlPowerModule") || Active(game, "PanelDetail"));
		// Room 2 is the cockpit, so only its nav button shows the lit sprite.
		Assert.Equal("nav2_lit", Get(game, "BtnNav2", "sprite"));
		Assert.Equal("nav0_idle", Get(game, "BtnNav0", "sprite"));
	}

	[Fact]
	public void NavButtonsSwitchRoomsAndKeepEachRoomsAnimatorStates()
	{
		using var game = Game();
		string[] bg = { "BgPowerModule", "BgEngineModule", "BgCockpit", "BgCryoModule", "BgGreenhouseModule" };
		string[] pnl = { "PnlPowerModule", "PnlStorageModule", "PnlCockpit", "PnlCryoModule", "PnlGreenhouseModule" };
		// The test visits every room and ends in the cockpit, checking each time that exactly one
		// background, one panel and one lit button match the room.
		foreach (int room in new[] { 0, 1, 3, 4, 2 })
		{
			game.Run("click BtnNav" + room);
			for (int i = 0; i < 5; i++)
			{
				Assert.Equal(i == room, Active(game, bg[i]));
				Assert.Equal(i == room, Active(game, pnl[i]));
				Assert.Equal(i == room ? $"nav{i}_lit" : $"nav{i}_idle", Get(game, "BtnNav" + i, "sprite"));
			}
		}
		// The animator on a button of the room being left is read on leave and set again on enter.
		Animator plant2 = GameObject.Find("BtnPowerPlant2").GetComponent<Animator>();
		// In room 0 the flag is true; it is set false there and kept on leaving for room 1.
		// Setting it true while away is then undone on return, so it reads False again, and
		// currentModuleIndex is back at 0.
		game.Run("click BtnNav0");
		Assert.True(plant2.GetBool("On"));
		plant2.SetBool("On", false);
		game.Run("click BtnNav1");
		plant2.SetBool("On", true);
		game.Run("click BtnNav0");
		Assert.Equal("On=False", Get(game, "BtnPowerPlant2", "animator"));
		Assert.Equal(0, GameManager.instance.currentModuleIndex);
	}

	[Fact]
	public void EachModuleButtonOpensItsDetailWindowAndCloseClosesIt()
	{
		using var game = Game();
		// button, scheme panel, maintenance and on/off tabs enabled, title
		string[] modules = { "PowerPlant1 PowerPlant 11 POWER PLANT 1 Level 1", "PowerPlant2 PowerPlant 11 POWER PLANT 2 Level 1",
			"PowerDist PowerDist 11 POWER DISTRIBUTION Level 1", "Ann Ann 00 ANN Level 1", "Battery1 Battery 11 BATTERY 1 Level 1",
			"Battery2 Battery 11 BATTERY 2 Level 1", "Battery3 Battery 11 BATTERY 3 Level 1", "StorageControl Storage 11 STORAGE CONTROL Level 1",
			"BioMonitor BioMonitor 11 BIO MONITOR Level 1", "HullMonitor HullMonitor 10 HULL MONITOR Level 1", "TankMonitor TankMonitor 00 TANK MONITOR",
			"FuelCellMonitor FuelCellMonitor 00 FUEL CELL MONITOR", "CryoChamber1 CryoChamber 10 CRYO CHAMBER 1", "CryoChamber2 CryoChamber 10 CRYO CHAMBER 2",
			"CryoChamber3 CryoChamber 10 CRYO CHAMBER 3", "LifeSupport LifeSupport 11 LIFE SUPPORT Level 1", "Plantation Plantation 11 PLANTATION",
			"O2Generator O2Generator 11 O2 GENERATOR", "CO2Reclaimer CO2Reclaimer 11 CO2 RECLAIMER" };
		var descriptions = new HashSet<string>();
		// Splitting into four parts keeps the title's spaces: "HullMonitor HullMonitor 10 HULL
		// MONITOR Level 1" means the maintenance tab is on and the on/off tab is off.
		foreach (string[] m in modules.Select(m => m.Split(' ', 4)))
		{
			game.Run("click Btn" + m[0]);
			Assert.True(Active(game, "PanelDetail") && Active(game, "PnlDetailDesc") && Active(game, "PnlDetail" + m[1]));
			Assert.Equal(m[3], Get(game, "PnlDetailTitle"));
			string desc = Get(game, "PnlDetailDescTxt");
			Assert.Contains(desc, GameManager.instance.arrayLangVal);
			descriptions.Add(desc);
			Assert.Equal("btn_tab_info_over", Get(game, "PnlDetailBtnTab1", "sprite"));
			Assert.Equal(m[2][0] == '1' ? "btn_tab_mcheck_up0" : "btn_tab_disabled", Get(game, "PnlDetailBtnTab2", "sprite"));
			Assert.Equal(m[2][1] == '1' ? "btn_tab_onoff_up" : "btn_tab_disabled", Get(game, "PnlDetailBtnTab3", "sprite"));
			Assert.Equal("btn_tab_disabled", Get(game, "PnlDetailBtnTab4", "sprite"));
			Assert.True(Active(game, "PnlDetailStat") && (Active(game, "PnlDetailCost") || Active(game, "PnlDetailReq")));
			game.Run("click PnlDetailBtnClose");
			Assert.False(Active(game, "PanelDetail") || Active(game, "PanelShade") || Active(game, "PnlDetail" + m[1]) || Active(game, "PnlDetailStat"));
			Assert.Equal("NULL", GameManager.instance.currentDetail);
		}
		// All 19 modules show different descriptions.
		Assert.Equal(19, descriptions.Count);
		// The open window's scheme panel follows the tick: the tank monitor's water gauge.
		game.Run("click BtnTankMonitor");
		// The gauge falls from 59.92% to 59.84% over 1.1 seconds, and the fill 0.598 is 0.5984
		// printed to three decimals.
		Assert.Equal("59.92%", Get(game, "PnlDetailTankMonitorTxt5"));
		game.Run("wait 1.1");
		Assert.Equal("59.84%", Get(game, "PnlDetailTankMonitorTxt5"));
		Assert.Equal("0.598", Get(game, "PnlDetailTankMonitorImg5", "fill"));
	}

	[Fact]
	public void TabsShowCostsStatsOrRequirementsAndABrokenSystemsRepairTabFlashes()
	{
		using var game = Game();
		game.Run("click BtnPowerPlant2");
		// Power plant 2 opens on the info tab, which offers the upgrade: 22, -600, -50 and one
		// minute, with stats going from 52 to 54 and from 700 to 800.
		Assert.Equal("Cost of upgrade to level 2|22|-600|-50|1 MIN 0 SEC|Stats after upgrade|52 > 54|700 > 800", string.Join("|",
			new[] { "CostTitle", "CostVal1", "CostVal2", "CostVal3", "CostVal4", "StatTitle", "StatPnl1Val", "StatPnl4Val" }.Select(t => Get(game, "PnlDetail" + t))));
		game.Run("click PnlDetailBtnTab2");
		Assert.Equal("btn_tab_info_up btn_tab_mcheck_over", Get(game, "PnlDetailBtnTab1", "sprite") + " " + Get(game, "PnlDetailBtnTab2", "sprite"));
		Assert.Equal("Cost of maintenance check|-100|1 MIN 0 SEC|Current system stats|85", string.Join("|",
			new[] { "CostTitle", "CostVal2", "CostVal4", "StatTitle", "StatPnl1Val" }.Select(t => Get(game, "PnlDetail" + t))));
		// Tab 4 is disabled, so after it is clicked tab 3 stays selected and tab 2 shows its idle
		// sprite again.
		game.Run("click PnlDetailBtnTab3", "click PnlDetailBtnTab4");
		Assert.Equal("btn_tab_mcheck_up0 btn_tab_onoff_over", Get(game, "PnlDetailBtnTab2", "sprite") + " " + Get(game, "PnlDetailBtnTab3", "sprite"));
		Assert.True(Active(game, "PnlDetailCost") && Active(game, "PnlDetailDesc"));
		Assert.Equal("Cost of systen shutdown", Get(game, "PnlDetailCostTitle"));

		// Power plant 1 is broken, so its upgrade needs a repair first, the requirement panel
		// replaces the cost panel, and reliability reads --%.
		game.Run("click PnlDetailBtnClose", "click BtnPowerPlant1");
		Assert.False(Active(game, "PnlDetailCost"));
		Assert.Equal("Requirement for upgrading to level 2|Repair POWER PLANT 1|Current stats - level 1|--%", string.Join("|",
			new[] { "ReqTitle", "ReqPnl1Val", "StatTitle", "TxtRel" }.Select(t => Get(game, "PnlDetail" + t))));
		// Each element waits 1.1 seconds and then reads tab 2's sprite. Anything the wait printed
		// becomes part of the string, so the assert also checks that nothing was printed while the
		// sprite alternates between up0 and up1.
		var flashes = Enumerable.Range(0, 3).Select(_ => game.Run("wait 1.1") + Get(game, "PnlDetailBtnTab2", "sprite"));
		Assert.Equal("btn_tab_mcheck_up0 btn_tab_mcheck_up1 btn_tab_mcheck_up0", string.Join(" ", flashes));
		game.Run("click PnlDetailBtnTab3");
		Assert.Equal("Power on/off requirement|Repair POWER PLANT 1", Get(game, "PnlDetailReqTitle") + "|" + Get(game, "PnlDetailReqPnl1Val"));

		game.Run("click PnlDetailBtnClose", "click BtnTankMonitor");
		// The tank monitor cannot be upgraded, so its requirement title says so.
		Assert.Equal("This system is not upgradeable|Current stats", Get(game, "PnlDetailReqTitle") + "|" + Get(game, "PnlDetailStatTitle"));
	}

	[Fact]
	public void AClickOnADisabledTabChangesNothingWhenTheWindowIsRedrawn()
	{
		using var game = Game();
		// This starts cryo chamber 1's maintenance, during which its on/off tab stays disabled.
		game.Run("click BtnNav3", "click BtnCryoChamber1", "click PnlDetailBtnTab2", "click PnlDetailCostBtn", "wait 1.1");
		Assert.Equal("btn_tab_disabled", Get(game, "PnlDetailBtnTab3", "sprite"));
		// After the disabled tab is clicked and the process is cancelled, the maintenance tab is
		// still selected and the shutdown refusal is not shown.
		game.Run("click PnlDetailBtnTab3", "click PnlDetailProgBtn", "wait 1.1");
		Assert.Equal("btn_tab_mcheck_over", Get(game, "PnlDetailBtnTab2", "sprite"));
		Assert.NotEqual("This system can not be stopped.", Get(game, "PnlDetailReqTitle"));
	}

	[Fact]
	public void RepairFromTheCostButtonChargesCountsDownAndPowersTheSystem()
	{
		using var game = Game();
		GameManager gm = GameManager.instance;
		game.Run("click BtnPowerPlant1", "click PnlDetailBtnTab2");
		Assert.Equal("Cost of system repair|5.5|-500|-400|0 MIN 20 SEC", string.Join("|",
			new[] { "CostTitle", "CostVal1", "CostVal2", "CostVal3", "CostVal4" }.Select(t => Get(game, "PnlDetail" + t))));
		game.Run("click PnlDetailCostBtn");
		// The repair charges 500 points and 400 components at once: 811 - 500 = 311 and 1000 - 400
		// = 600.
		Assert.Equal((311f, 600, 39f), Stock());
		Assert.False(Active(game, "PnlDetailCost"));
		Assert.True(Active(game, "PnlDetailProg"));
		Assert.Equal("Repair procedure is in progress...", Get(game, "PnlDetailProgTitle"));
		game.Run("wait 5.2");
		// After 5.2 seconds, 15 of the 20 seconds remain, and the bar shows the 5 that are done: 5
		// / 20 = 0.25.
		Assert.Equal("0 MIN 15 SEC  |0.25", Get(game, "PnlDetailProgVal") + "|" + Get(game, "PnlDetailProgImg", "fill"));
		game.Run("wait 15.5");
		// At about 20.7 seconds the countdown has run out but power is still 0; it comes on during
		// the next 1.1 seconds.
		Assert.Equal(0, gm.powerPlant1.mod.power);
		game.Run("wait 1.1");
		Assert.Equal((1, 100), (gm.powerPlant1.mod.power, gm.powerPlant1.mod.reliability));
		Assert.False(Active(game, "PnlDetailProg"));
		Assert.StartsWith("POWER PLANT 1 repaired!", Get(game, "TxtLog"));
		Assert.Equal("100%|On=True", Get(game, "PnlDetailTxtRel") + "|" + Get(game, "BtnPowerPlant1", "animator"));
		// Memory is back at 34.5, and points rose by 231, which is 21 times the point generation
		// of 11 shown at the start: 311 + 231 = 542.
		Assert.Equal((542f, 600, 34.5f), Stock());
	}

	[Fact]
	public void ShortageShowsTheReasonsAndChargesNothingAndCancelRefunds()
	{
		using var game = Game();
		game.Run("click BtnPowerPlant2", "click PnlDetailCostBtn");
		// The upgrade charges its listed 600 points and 50 components, leaving 211 and 950.
		Assert.Equal((211f, 950, 55.5f), Stock());
		game.Run("wait 2.1", "click PnlDetailProgBtn");
		// Cancelling refunds both: 211 + 600 = 811, plus 22 from two more rises of 11, gives 833,
		// and components are back at 1000.
		Assert.Equal((833f, 1000, 33.5f), Stock());
		Assert.Equal(0, GameManager.instance.powerPlant2.mod.busy);
		Assert.True(Active(game, "PnlDetailCost") && !Active(game, "PnlDetailProg"));

		// This restarts the upgrade and starts battery 2's maintenance, leaving 133 points and 83%
		// memory, too little for battery 1's upgrade.
		game.Run("click PnlDetailCostBtn", "click PnlDetailBtnClose", "click BtnBattery2", "click PnlDetailBtnTab2", "click PnlDetailCostBtn");
		Assert.Equal((133f, 950, 83f), Stock());
		game.Run("click PnlDetailBtnClose", "click BtnBattery1", "click PnlDetailCostBtn");
		// The refused upgrade charges nothing, sets no busy state and swaps the detail window for
		// a message that lists each shortage.
		Assert.Equal((133f, 950, 83f), Stock());
		Assert.Equal(0, GameManager.instance.battery1.mod.busy);
		Assert.True(Active(game, "PanelMessage") && Active(game, "PnlMessagePnlOK") && !Active(game, "PanelDetail"));
		Assert.Equal("Not enough memory! Wait for a process to finish. \nNot enough research points! Upgrade ANN to increase production (STORAGE MODULE). \n",
			Get(game, "PnlMessageTxt"));
		// OK brings back the same detail window.
		game.Run("click PnlMessageBtnOk");
		Assert.True(Active(game, "PanelDetail") && Active(game, "PnlDetailCost") && !Active(game, "PanelMessage"));
		Assert.Equal("BATTERY 1 Level 1", Get(game, "PnlDetailTitle"));
	}

	[Fact]
	public void MaintenanceRestoresReliabilityAndUpgradeRaisesLevelAndScore()
	{
		using var game = Game();
		ModuleScript plant = GameManager.instance.powerPlant2.mod;
		game.Run("click BtnPowerPlant2", "click PnlDetailBtnTab2", "click PnlDetailCostBtn");
		Assert.Equal("Maintenance check is in progress...", Get(game, "PnlDetailProgTitle"));
		// The maintenance countdown is cut to 1, so the 2.1 seconds that follow finish it.
		Session.Set(plant, "mcheckRemain", 1);
		game.Run("wait 2.1");
		Assert.Equal(100, plant.reliability);
		Assert.StartsWith("POWER PLANT 2 maintenance completed.", Get(game, "TxtLog"));
		Assert.Equal("Cost of maintenance check", Get(game, "PnlDetailCostTitle"));

		game.Run("click PnlDetailBtnTab1", "click PnlDetailCostBtn");
		Assert.Equal("Upgrading to level 2|Stats after upgrade", Get(game, "PnlDetailProgTitle") + "|" + Get(game, "PnlDetailStatTitle"));
		// The upgrade countdown is cut the same way: after 1.1 seconds the bar is full, and after
		// another 1.1 seconds the level is 2.
		Session.Set(plant, "upgradeRemain", 1);
		game.Run("wait 1.1");
		Assert.Equal("1", Get(game, "PnlDetailProgImg", "fill"));
		game.Run("wait 1.1");
		Assert.Equal(2, plant.level);
		Assert.StartsWith("POWER PLANT 2 upgraded!", Get(game, "TxtLog"));
		Assert.Equal("POWER PLANT 2 Level 2", Get(game, "PnlDetailTitle"));
		// The upgrade raises the score from 0 to 105.
		Assert.StartsWith("SCORE: 105 ", Get(game, "TxtMissionDay"));
		Assert.Equal("Cost of upgrade to level 3|54 > 56", Get(game, "PnlDetailCostTitle") + "|" + Get(game, "PnlDetailStatPnl1Val"));
		Assert.Equal(34f, (float)Field("memory"));
	}

	[Fact]
	public void ShutDownAndRestartAndTheNextLowReliabilityIsLoggedAgain()
	{
		using var game = Game();
		ModuleScript plant = GameManager.instance.powerPlant2.mod;
		// This is called directly: a reliability of 40 logs the warning, and the message it opens
		// is closed by the OK click below.
		plant.UpdateReliability(40);
		Assert.StartsWith("Reliability is low on POWER PLANT 2", Get(game, "TxtLog"));
		game.Run("click PnlMessageBtnOk", "click BtnPowerPlant2", "click PnlDetailBtnTab3", "click PnlDetailCostBtn");
		Assert.Equal("System shutdown is in progress...", Get(game, "PnlDetailProgTitle"));
		// The 11.4 seconds cover the shutdown, after which power and stored both read 0.
		game.Run("wait 11.4");
		Assert.Equal((0, 0), (plant.power, plant.stored));
		Assert.StartsWith("POWER PLANT 2 shutdown!", Get(game, "TxtLog"));
		Assert.Equal("On=False|--%|Cost of system restart", Get(game, "BtnPowerPlant2", "animator") + "|" + Get(game, "PnlDetailTxtRel") + "|" + Get(game, "PnlDetailCostTitle"));
		game.Run("click PnlDetailCostBtn", "wait 11.4");
		Assert.Equal((1, 100), (plant.power, plant.reliability));
		Assert.StartsWith("POWER PLANT 2 restarted!", Get(game, "TxtLog"));
		Assert.Equal("On=True", Get(game, "BtnPowerPlant2", "animator"));
		// After the restart, a reliability of 60 logs the warning once more.
		plant.UpdateReliability(60);
		Assert.StartsWith("Reliability is low on POWER PLANT 2", Get(game, "TxtLog"));
	}

	[Fact]
	public void OutputSlidersSetTheMultiplierAndChangeMemoryAndElectricity()
	{
		using var game = Game();
		// The plantation is switched on and the CO2 reclaimer repaired first, and the 17 seconds
		// cover that repair.
		game.Run("click BtnPlantation", "click PnlDetailBtnTab3", "click PnlDetailCostBtn", "click PnlDetailBtnClose",
			"click BtnCO2Reclaimer", "click PnlDetailBtnTab2", "click PnlDetailCostBtn", "click PnlDetailBtnClose", "wait 17");
		// per slider: the value it opens at, then after sliding 0 → 1 the multiplier, memory and generation changes
		string changes = "";
		foreach (string m in new[] { "Plantation plantation", "O2Generator o2Generator", "CO2Reclaimer co2Reclaimer" })
		{
			string[] name = m.Split(' ');
			object module = Field(name[1]);
			game.Run("click Btn" + name[0]);
			changes += Get(game, $"PnlDetail{name[0]}Slider", "value") + " ";
			// Sliding to 0 first makes the slide to 1 a real change, since a slider calls its
			// listeners only when its value changes; it also gives the base at 0 for the
			// differences.
			game.Run($"slide PnlDetail{name[0]}Slider 0");
			(float memory, int gen) = ((float)Field("memory"), (int)Field("electricityGen"));
			game.Run($"slide PnlDetail{name[0]}Slider 1", "click PnlDetailBtnClose");
			changes += $"{Session.Field(module, "multiplier")} {(float)Field("memory") - memory} {(int)Field("electricityGen") - gen}|";
		}
		// For example, the plantation opens at 0.25; at 1 the multiplier is 100, memory is up 1
		// and generation is down 32.
		Assert.Equal("0.25 100 1 -32|0.5 100 1 -32|0.25 100 1 -32|", changes);
	}

	[Fact]
	public void FuelCellButtonsToggleTheCellsAndTheElectricityGeneration()
	{
		using var game = Game();
		game.Run("click BtnPowerDist", "click PnlDetailBtnTab2", "click PnlDetailCostBtn", "wait 16.6", "click PnlDetailBtnClose", "click BtnFuelCellMonitor");
		Assert.Equal(1, GameManager.instance.powerdist.mod.power);
		int gen = (int)Field("electricityGen");
		string gens = "";
		// Each toggle moves generation by 80: cell 2 on gives 80, cell 3 on gives 160, cell 1 off
		// gives 80, and cell 2 off gives 0. Cell 1 starts on, so only cell 3 ends on.
		foreach (int cell in new[] { 2, 3, 1, 2 })
		{
			game.Run("click PnlDetailFuelCellMonitorBtn" + cell);
			gens += ((int)Field("electricityGen") - gen) + " ";
		}
		Assert.Equal("80 160 80 0 ", gens);
		game.Run("wait 1.1");
		Assert.Equal("0 0 1 0", string.Join(" ", new[] { "cell1", "cell2", "cell3", "cell4" }.Select(c => Session.Field(Field("fuelCellMonitor"), c))));
		// An off cell's button is red and an on cell's button is green.
		Assert.Equal("RGBA(1.000, 0.000, 0.000, 1.000) RGBA(0.000, 1.000, 0.000, 1.000) 100.00",
			Get(game, "PnlDetailFuelCellMonitorBtn1", "color") + " " + Get(game, "PnlDetailFuelCellMonitorBtn3", "color") + " " + Get(game, "PnlDetailFuelCellMonitorTxt4"));
		// The four toggles cancel out, so the HUD shows the starting generation again.
		Assert.Equal(gen.ToString(), Get(game, "TxtElectricityGen"));
	}
}
