/*
 * Defines the hull monitor ship module. The constructor fills a ModuleScript record with its
 * localized title and description, display labels and fixed cost and consumption tables, then
 * restores saved progress from PlayerPrefs under keys prefixed with the module id. Besides the
 * common fields it keeps five hull section health values: UpdateModuleHealth lowers one at random,
 * and RepairModules raises them with a level-dependent number of repair bots. RepairModules also
 * writes the damage alarm count and the hull damage flag on GameManager.instance. LoadUserData,
 * SaveUserData, ResetUserData and DeleteUserData work on the same key set, so a new key must be
 * added to all four.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

// This is for the Hull Monitor module
public class HullMonitorScript
{
	/// <summary>
	/// Shared module record that generic module code reads; its id is also the prefix of every
	/// PlayerPrefs key this class uses.
	/// </summary>
	public ModuleScript mod;
	/// <summary>
	/// Repair bots per level, read at index level - 1 by RepairModules, so level 1 gives one bot
	/// and level 5 gives five.
	/// </summary>
	public int[] repair_bot_count;
	/// <summary>
	/// Scratch counter, reset from repair_bot_count at the start of each RepairModules call and
	/// used up as sections are healed.
	/// </summary>
	public int available_bot;
	/// <summary>
	/// Health of each hull section. UpdateModuleHealth never lowers one below 10, and RepairModules
	/// never raises one above 100.
	/// </summary>
	public int module1_health, module2_health, module3_health, module4_health, module5_health;

	/// <summary>
	/// GameManager.instance must already exist, since both the language lookup and later
	/// RepairModules calls dereference it.
	/// </summary>
	public HullMonitorScript ()
	{
		mod = new ModuleScript ();
		mod.id = "HULLMONITOR";
		// Scans the parallel key and value language arrays for this module's title and description
		// in the current language; on duplicate keys the last match wins, and with no match the
		// fields are left unchanged.
		for (int i = 0; i < GameManager.instance.arrayLangParam.Length; i++) {
			if (GameManager.instance.arrayLangParam [i] == mod.id + "_TITLE_" + GameManager.instance.language) {
				mod.title = GameManager.instance.arrayLangVal [i];
			} 
			if (GameManager.instance.arrayLangParam [i] == mod.id + "_DESC_" + GameManager.instance.language) {
				mod.desc = GameManager.instance.arrayLangVal [i];
			} 
		}

		mod.tabs = new int[]{ 1, 1, 0, 0 };
		mod.upgradeable = true;
		mod.maintainable = true;
		mod.stoppable = false;

		mod.param1 = new string[] { DescriptionScript.getRepairBots (), string.Empty, DescriptionScript.getMemoryConsp (), DescriptionScript.getElectricityConsp () };
		// Each 0 here marks the slot whose param1 label is the empty string, and each 1 marks a
		// slot that has a label.
		mod.bin1 = new int[] { 1, 0, 1, 1 };
		mod.param2 = new string[] { DescriptionScript.getReliability (), string.Empty, string.Empty, string.Empty };
		mod.bin2 = new int[] { 1, 0, 0, 0 };


		repair_bot_count = new int[]{ 1, 2, 3, 4, 5 };
		// Five entries per table, one per level, the same length as repair_bot_count.
		mod.conspMemory = new float[]{ 2f, 2.5f, 3f, 3.5f, 4f };
		mod.conspElectricity = new int[]{ -30, -30, -40, -50, -70 };

		// Upgrade tables hold four entries, one fewer than the five-entry per-level tables.
		mod.upgradeTotal = new int[] { 60, 120, 180, 300 };
		mod.upgradeMemory = new float[]{ 22f, 25f, 28f, 34f };
		mod.upgradePoint = new float[]{ -500f, -1000f, -3500f, -6000f };
		mod.upgradeComponent = new int[]{ -50, -100, -150, -250 };

		mod.repairTotal = 15;
		mod.repairMemory = 5.5f;
		mod.repairPoint = -200f;
		mod.repairComponent = -100;

		mod.mcheckTotal = 60;
		mod.mcheckMemory = 27.5f;
		mod.mcheckPoint = -100f;
		mod.mcheckComponent = 0;

		mod.startTotal = 10;
		mod.startMemory = 4.5f;
		mod.startPoint = -100f;
		mod.startComponent = 0;

		mod.stopTotal = 10;
		mod.stopMemory = 4.5f;
		mod.stopPoint = -100f;
		mod.stopComponent = 0;

		// Must run after mod.id is set, because every key it reads is built from the id.
		LoadUserData ();
	}

	/// <summary>
	/// For each value, reads the saved key if present; otherwise it uses the first-run default and
	/// writes it back at once, so that a later HasKey sees it.
	/// </summary>
	private void LoadUserData ()
	{
		string idx = "_LEVEL";
		if (PlayerPrefs.HasKey (mod.id + idx)) {
			mod.level = PlayerPrefs.GetInt (mod.id + idx);
		} else {
			mod.level = 1;
			PlayerPrefs.SetInt (mod.id + idx, mod.level);
		}
		idx = "_POWER";
		if (PlayerPrefs.HasKey (mod.id + idx)) {
			mod.power = PlayerPrefs.GetInt (mod.id + idx);
		} else {
			mod.power = 1;
			PlayerPrefs.SetInt (mod.id + idx, mod.power);
		}
		idx = "_RELIABILITY";
		if (PlayerPrefs.HasKey (mod.id + idx)) {
			mod.reliability = PlayerPrefs.GetInt (mod.id + idx);
		} else {
			mod.reliability = 100;
			PlayerPrefs.SetInt (mod.id + idx, mod.reliability);
		}
		
		idx = "_MODULE1_HEALTH";
		if (PlayerPrefs.HasKey (mod.id + idx)) {
			module1_health = PlayerPrefs.GetInt (mod.id + idx);
		} else {
			module1_health = 100;
			PlayerPrefs.SetInt (mod.id + idx, module1_health);
		}
		idx = "_MODULE2_HEALTH";
		if (PlayerPrefs.HasKey (mod.id + idx)) {
			module2_health = PlayerPrefs.GetInt (mod.id + idx);
		} else {
			module2_health = 100;
			PlayerPrefs.SetInt (mod.id + idx, module2_health);
		}
		idx = "_MODULE3_HEALTH";
		if (PlayerPrefs.HasKey (mod.id + idx)) {
			module3_health = PlayerPrefs.GetInt (mod.id + idx);
		} else {
			module3_health = 100;
			PlayerPrefs.SetInt (mod.id + idx, module3_health);
		}
		idx = "_MODULE4_HEALTH";
		if (PlayerPrefs.HasKey (mod.id + idx)) {
			module4_health = PlayerPrefs.GetInt (mod.id + idx);
		} else {
			module4_health = 100;
			PlayerPrefs.SetInt (mod.id + idx, module4_health);
		}
		idx = "_MODULE5_HEALTH";
		if (PlayerPrefs.HasKey (mod.id + idx)) {
			module5_health = PlayerPrefs.GetInt (mod.id + idx);
		} else {
			module5_health = 100;
			PlayerPrefs.SetInt (mod.id + idx, module5_health);
		}

		idx = "_BUSY";
		if (PlayerPrefs.HasKey (mod.id + idx)) {
			mod.busy = PlayerPrefs.GetInt (mod.id + idx);
		} else {
			mod.busy = 0;
			PlayerPrefs.SetInt (mod.id + idx, mod.busy);
		}

		idx = "_UPGRADING";
		if (PlayerPrefs.HasKey (mod.id + idx)) {
			mod.upgrading = PlayerPrefs.GetInt (mod.id + idx);
		} else {
			mod.upgrading = 0;
			PlayerPrefs.SetInt (mod.id + idx, mod.upgrading);
		}
		idx = "_UPGRADE_COST_REMAIN";
		if (PlayerPrefs.HasKey (mod.id + idx)) {
			mod.upgradeRemain = PlayerPrefs.GetInt (mod.id + idx);
		} else {
			// Unlike the other remaining-cost fields, this first-run default is nonzero;
			// ResetUserData uses the same 180 and must stay in step.
			mod.upgradeRemain = 180;
			PlayerPrefs.SetInt (mod.id + idx, mod.upgradeRemain);
		}
		idx = "_MCHECKING";
		if (PlayerPrefs.HasKey (mod.id + idx)) {
			mod.mchecking = PlayerPrefs.GetInt (mod.id + idx);
		} else {
			mod.mchecking = 0;
			PlayerPrefs.SetInt (mod.id + idx, mod.mchecking);
		}
		idx = "_MCHECK_COST_REMAIN";
		if (PlayerPrefs.HasKey (mod.id + idx)) {
			mod.mcheckRemain = PlayerPrefs.GetInt (mod.id + idx);
		} else {
			mod.mcheckRemain = 0;
			PlayerPrefs.SetInt (mod.id + idx, mod.mcheckRemain);
		}
		idx = "_REPAIRING";
		if (PlayerPrefs.HasKey (mod.id + idx)) {
			mod.repairing = PlayerPrefs.GetInt (mod.id + idx);
		} else {
			mod.repairing = 0;
			PlayerPrefs.SetInt (mod.id + idx, mod.repairing);
		}
		idx = "_REPAIR_COST_REMAIN";
		if (PlayerPrefs.HasKey (mod.id + idx)) {
			mod.repairRemain = PlayerPrefs.GetInt (mod.id + idx);
		} else {
			mod.repairRemain = 0;
			PlayerPrefs.SetInt (mod.id + idx, mod.repairRemain);
		}
		idx = "_STARTING";
		if (PlayerPrefs.HasKey (mod.id + idx)) {
			mod.starting = PlayerPrefs.GetInt (mod.id + idx);
		} else {
			mod.starting = 0;
			PlayerPrefs.SetInt (mod.id + idx, mod.starting);
		}
		idx = "_START_COST_REMAIN";
		if (PlayerPrefs.HasKey (mod.id + idx)) {
			mod.startRemain = PlayerPrefs.GetInt (mod.id + idx);
		} else {
			mod.startRemain = 0;
			PlayerPrefs.SetInt (mod.id + idx, mod.startRemain);
		}
		idx = "_STOPPING";
		if (PlayerPrefs.HasKey (mod.id + idx)) {
			mod.stopping = PlayerPrefs.GetInt (mod.id + idx);
		} else {
			mod.stopping = 0;
			PlayerPrefs.SetInt (mod.id + idx, mod.stopping);
		}
		idx = "_STOP_COST_REMAIN";
		if (PlayerPrefs.HasKey (mod.id + idx)) {
			mod.stopRemain = PlayerPrefs.GetInt (mod.id + idx);
		} else {
			mod.stopRemain = 0;
			PlayerPrefs.SetInt (mod.id + idx, mod.stopRemain);
		}
	}

	/// <summary>
	/// Changes the in-memory fields only, to the same defaults LoadUserData uses on first run;
	/// SaveUserData must be called to persist them.
	/// </summary>
	public void ResetUserData ()
	{
		mod.level = 1;
		mod.power = 1;
		mod.reliability = 100;

		module1_health = 100;
		module2_health = 100;
		module3_health = 100;
		module4_health = 100;
		module5_health = 100;

		mod.busy = 0;

		mod.upgrading = 0;
		mod.upgradeRemain = 180;
		mod.mchecking = 0;
		mod.mcheckRemain = 0;
		mod.repairing = 0;
		mod.repairRemain = 0;

		mod.starting = 0;
		mod.startRemain = 0;
		mod.stopping = 0;
		mod.stopRemain = 0;
	}

	/// <summary>
	/// Writes every field under the same key names LoadUserData reads.
	/// </summary>
	public void SaveUserData ()
	{
		PlayerPrefs.SetInt (mod.id + "_LEVEL", mod.level);
		PlayerPrefs.SetInt (mod.id + "_POWER", mod.power);
		PlayerPrefs.SetInt (mod.id + "_RELIABILITY", mod.reliability);

		PlayerPrefs.SetInt (mod.id + "_MODULE1_HEALTH", module1_health);
		PlayerPrefs.SetInt (mod.id + "_MODULE2_HEALTH", module2_health);
		PlayerPrefs.SetInt (mod.id + "_MODULE3_HEALTH", module3_health);
		PlayerPrefs.SetInt (mod.id + "_MODULE4_HEALTH", module4_health);
		PlayerPrefs.SetInt (mod.id + "_MODULE5_HEALTH", module5_health);

		PlayerPrefs.SetInt (mod.id + "_BUSY", mod.busy);

		PlayerPrefs.SetInt (mod.id + "_UPGRADING", mod.upgrading);
		PlayerPrefs.SetInt (mod.id + "_UPGRADE_COST_REMAIN", mod.upgradeRemain);
		PlayerPrefs.SetInt (mod.id + "_MCHECKING", mod.mchecking);
		PlayerPrefs.SetInt (mod.id + "_MCHECK_COST_REMAIN", mod.mcheckRemain);
		PlayerPrefs.SetInt (mod.id + "_REPAIRING", mod.repairing);
		PlayerPrefs.SetInt (mod.id + "_REPAIR_COST_REMAIN", mod.repairRemain);
		
		PlayerPrefs.SetInt (mod.id + "_STARTING", mod.starting);
		PlayerPrefs.SetInt (mod.id + "_START_COST_REMAIN", mod.startRemain);
		PlayerPrefs.SetInt (mod.id + "_STOPPING", mod.stopping);
		PlayerPrefs.SetInt (mod.id + "_STOP_COST_REMAIN", mod.stopRemain);
	}

	/// <summary>
	/// Removes the keys only; the in-memory fields keep their values until ResetUserData or a new
	/// instance reloads defaults.
	/// </summary>
	public void DeleteUserData ()
	{
		PlayerPrefs.DeleteKey (mod.id + "_LEVEL");
		PlayerPrefs.DeleteKey (mod.id + "_POWER");
		PlayerPrefs.DeleteKey (mod.id + "_RELIABILITY");

		PlayerPrefs.DeleteKey (mod.id + "_MODULE1_HEALTH");
		PlayerPrefs.DeleteKey (mod.id + "_MODULE2_HEALTH");
		PlayerPrefs.DeleteKey (mod.id + "_MODULE3_HEALTH");
		PlayerPrefs.DeleteKey (mod.id + "_MODULE4_HEALTH");
		PlayerPrefs.DeleteKey (mod.id + "_MODULE5_HEALTH");

		PlayerPrefs.DeleteKey (mod.id + "_BUSY");

		PlayerPrefs.DeleteKey (mod.id + "_UPGRADING");
		PlayerPrefs.DeleteKey (mod.id + "_UPGRADE_COST_REMAIN");
		PlayerPrefs.DeleteKey (mod.id + "_MCHECKING");
		PlayerPrefs.DeleteKey (mod.id + "_MCHECK_COST_REMAIN");
		PlayerPrefs.DeleteKey (mod.id + "_REPAIRING");
		PlayerPrefs.DeleteKey (mod.id + "_REPAIR_COST_REMAIN");

		PlayerPrefs.DeleteKey (mod.id + "_STARTING");
		PlayerPrefs.DeleteKey (mod.id + "_START_COST_REMAIN");
		PlayerPrefs.DeleteKey (mod.id + "_STOPPING");
		PlayerPrefs.DeleteKey (mod.id + "_STOP_COST_REMAIN");
	}

	/// <summary>
	/// Damages one randomly chosen section by 3 × rand. rand must hold a boxed int, because the
	/// unboxing cast throws for any other type.
	/// </summary>
	public void UpdateModuleHealth (object rand)
	{
		// The integer overload of Random.Range excludes its upper bound, so this picks 0 to 4, one
		// value per switch case.
		int randNum = UnityEngine.Random.Range (0, 5);
		int randNum2 = 3 * (int)rand;

		switch (randNum) {
		case 0: 
			module1_health -= randNum2;
			// Floor at 10: a section at 15 hit with rand 4 drops by 12 to 3, then is clamped to
			// 10.
			if (module1_health <= 10) module1_health = 10;
			break;

		case 1: 
			module2_health -= randNum2;
			if (module2_health <= 10) module2_health = 10;
			break;

		case 2: 
			module3_health -= randNum2;
			if (module3_health <= 10) module3_health = 10;
			break;

		case 3: 
			module4_health -= randNum2;
			if (module4_health <= 10) module4_health = 10;
			break;

		case 4: 
			module5_health -= randNum2;
			if (module5_health <= 10) module5_health = 10;
			break;
		}

	}

	/// <summary>
	/// Heals sections in the order 5, 4, 3, 2, 1 and stops visiting them once the bots run out.
	/// Each powered repair adds mod.level health and uses one bot.
	/// </summary>
	public void RepairModules ()
	{
		// mod.level must be 1 to 5, or this index is out of range.
		available_bot = repair_bot_count [mod.level - 1];

		// The alarm is rebuilt from zero on every call, counting only the damaged sections visited
		// that are still below 100.
		GameManager.instance.alarmHullDmg = 0;

		// Section 5 skips the bot check, since at least one bot is available on entry for every
		// level from 1 to 5.
		if (module5_health < 100) {
			// With power off, no health is added and no bot is used, so every damaged section is
			// visited and counted in the alarm.
			if (mod.power == 1) {
				module5_health += mod.level;
				available_bot--;
			}
			GameManager.instance.alarmHullDmg++;
			if (module5_health >= 100) {
				module5_health = 100;
				GameManager.instance.UpdateAnim ("HULLMONITOR5", true);
				GameManager.instance.alarmHullDmg -= 1;
			}
		}

		// Worked example, level 2 (two bots): section 5 at 99 gains 2, is capped to 100, and its
		// alarm count is taken back; section 4 at 50 becomes 52, the alarm stays at 1 and the bots
		// reach 0; section 3 at 50 is then skipped and not counted.
		if (module4_health < 100 && available_bot > 0) {
			if (mod.power == 1) {
				module4_health += mod.level;
				available_bot--;
			}
			GameManager.instance.alarmHullDmg++;
			if (module4_health >= 100) {
				module4_health = 100;
				GameManager.instance.UpdateAnim ("HULLMONITOR4", true);
				GameManager.instance.alarmHullDmg -= 1;
			}
		}

		if (module3_health < 100 && available_bot > 0) {
			if (mod.power == 1) {
				module3_health += mod.level;
				available_bot--;
			}
			GameManager.instance.alarmHullDmg++;
			if (module3_health >= 100) {
				module3_health = 100;
				GameManager.instance.UpdateAnim ("HULLMONITOR3", true);
				GameManager.instance.alarmHullDmg -= 1;
			}
		}

		if (module2_health < 100 && available_bot > 0) {
			if (mod.power == 1) {
				module2_health += mod.level;
				available_bot--;
			}
			GameManager.instance.alarmHullDmg++;
			if (module2_health >= 100) {
				module2_health = 100;
				GameManager.instance.UpdateAnim ("HULLMONITOR2", true);
				GameManager.instance.alarmHullDmg -= 1;
			}
		}

		if (module1_health < 100 && available_bot > 0) {
			if (mod.power == 1) {
				module1_health += mod.level;
				available_bot--;
			}
			GameManager.instance.alarmHullDmg++;
			if (module1_health >= 100) {
				module1_health = 100;
				GameManager.instance.UpdateAnim ("HULLMONITOR1", true);
				GameManager.instance.alarmHullDmg -= 1;
			}
		}

		// The hull leaks (GameManager.UpdateOxygen) exactly while a section is below 100.
		GameManager.instance.hullDamageExist = module1_health < 100 || module2_health < 100 || module3_health < 100 || module4_health < 100 || module5_health < 100;
	}

}
