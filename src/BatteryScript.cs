/*
 * Builds one numbered battery module as a ModuleScript and restores its saved state. The
 * constructor follows the same order as the other module scripts: it looks up localized text,
 * fills the label, level and cost tables, then calls LoadUserData. LoadUserData reads each state
 * field from PlayerPrefs under mod.id plus a suffix and writes a default when a key is absent.
 * ResetUserData, SaveUserData and DeleteUserData act on the same fifteen keys. Because the id
 * includes the battery number, each number gets its own set of saved values.
 */
using System;
using UnityEngine;

/// <summary>
/// Keeps no state of its own beyond mod.
/// </summary>
public class BatteryScript : System.Object {
	public ModuleScript mod;
	/// <summary>
	/// The number becomes part of the id, so no = 2 gives keys such as "BATTERY2_LEVEL" and a title
	/// key of "BATTERY2_TITLE_" plus the language. Two instances built with the same number read
	/// and write the same keys.
	/// </summary>
	public BatteryScript (int no) {
		mod = new ModuleScript ();
		mod.id = "BATTERY" + no;
		// Same lookup rule as elsewhere: the loop never breaks, so the last match wins, and title
		// or desc stay unassigned if nothing matches. arrayLangVal must cover every index of
		// arrayLangParam.
		for (int i=0; i<GameManager.instance.arrayLangParam.Length; i++) {
			if (GameManager.instance.arrayLangParam [i] == mod.id + "_TITLE_" + GameManager.instance.language) {
				mod.title = GameManager.instance.arrayLangVal [i];
			}
			if (GameManager.instance.arrayLangParam [i] == mod.id + "_DESC_" + GameManager.instance.language) {
				mod.desc = GameManager.instance.arrayLangVal [i];
			}
		}
		// Three tabs are enabled here, and maintainable and stoppable are true, which matches the
		// repair, check, start and stop costs set further down.
		mod.tabs = new int[] { 1, 1, 1, 0 };
		mod.upgradeable = true;
		mod.maintainable = true;
		mod.stoppable = true;

		// The flags in bin1 and bin2 are 1 exactly where the matching label is filled and 0 where
		// it is string.Empty.
		mod.param1 = new string[] { DescriptionScript.getStoredElectricity (), DescriptionScript.getTotalCapacity (),
			DescriptionScript.getMemoryConsp (), string.Empty };
		mod.bin1 = new int[] { 1, 1, 1, 0 };
		mod.param2 = new string[] { DescriptionScript.getReliability (), string.Empty, string.Empty, string.Empty };
		mod.bin2 = new int[] { 1, 0, 0, 0 };
		// The per-level conspMemory and capacity tables hold five entries, and the upgrade tables
		// hold four.
		mod.conspMemory = new float[] { 4.500000f, 5.500000f, 7.000000f, 8.500000f, 11.500000f };
		mod.capacity = new int[] { 12000, 18000, 25000, 35000, 50000 };
		mod.upgradeTotal = new int[] { 60, 120, 180, 300 };
		mod.upgradeMemory = new float[] { 22.000000f, 25.000000f, 28.000000f, 34.000000f };
		mod.upgradePoint = new float[] { -600.000000f, -1200.000000f, -2400.000000f, -3000.000000f };
		mod.upgradeComponent = new int[] { -50, -100, -150, -250 };
		// Repair, maintenance check, start and stop each have one fixed total and cost, while
		// upgrades have one entry per step.
		mod.repairTotal = 15;
		mod.repairMemory = 5.500000f;
		mod.repairPoint = -200.000000f;
		mod.repairComponent = -100;
		mod.mcheckTotal = 60;
		mod.mcheckMemory = 27.500000f;
		mod.mcheckPoint = -100.000000f;
		mod.mcheckComponent = 0;
		mod.startTotal = 10;
		mod.startMemory = 4.500000f;
		mod.startPoint = -100.000000f;
		mod.startComponent = 0;
		mod.stopTotal = 10;
		mod.stopMemory = 4.500000f;
		mod.stopPoint = -100.000000f;
		mod.stopComponent = 0;

		// Must run after mod.id is set, since every key depends on it.
		LoadUserData ();
	}
	/// <summary>
	/// Same read-or-write-default pattern as the other modules, but the key set includes _STORED
	/// and not _CONSP_MEMORY. For example, a first run for BATTERY1 writes "BATTERY1_STORED" =
	/// 12000.
	/// </summary>
	void LoadUserData () {
		string s = "_LEVEL";
		if (PlayerPrefs.HasKey (mod.id + s)) {
			mod.level = PlayerPrefs.GetInt (mod.id + s);
		} else {
			mod.level = 1;
			PlayerPrefs.SetInt (mod.id + s, mod.level);
		}
		s = "_POWER";
		if (PlayerPrefs.HasKey (mod.id + s)) {
			mod.power = PlayerPrefs.GetInt (mod.id + s);
		} else {
			mod.power = 1;
			PlayerPrefs.SetInt (mod.id + s, mod.power);
		}
		s = "_STORED";
		if (PlayerPrefs.HasKey (mod.id + s)) {
			mod.stored = PlayerPrefs.GetInt (mod.id + s);
		} else {
			// The default charge of 12000 equals capacity[0].
			mod.stored = 12000;
			PlayerPrefs.SetInt (mod.id + s, mod.stored);
		}
		s = "_RELIABILITY";
		if (PlayerPrefs.HasKey (mod.id + s)) {
			mod.reliability = PlayerPrefs.GetInt (mod.id + s);
		} else {
			mod.reliability = 100;
			PlayerPrefs.SetInt (mod.id + s, mod.reliability);
		}
		s = "_BUSY";
		if (PlayerPrefs.HasKey (mod.id + s)) {
			mod.busy = PlayerPrefs.GetInt (mod.id + s);
		} else {
			mod.busy = 0;
			PlayerPrefs.SetInt (mod.id + s, mod.busy);
		}
		s = "_UPGRADING";
		if (PlayerPrefs.HasKey (mod.id + s)) {
			mod.upgrading = PlayerPrefs.GetInt (mod.id + s);
		} else {
			mod.upgrading = 0;
			PlayerPrefs.SetInt (mod.id + s, mod.upgrading);
		}
		s = "_UPGRADE_COST_REMAIN";
		if (PlayerPrefs.HasKey (mod.id + s)) {
			mod.upgradeRemain = PlayerPrefs.GetInt (mod.id + s);
		} else {
			mod.upgradeRemain = 180;
			PlayerPrefs.SetInt (mod.id + s, mod.upgradeRemain);
		}
		s = "_MCHECKING";
		if (PlayerPrefs.HasKey (mod.id + s)) {
			mod.mchecking = PlayerPrefs.GetInt (mod.id + s);
		} else {
			mod.mchecking = 0;
			PlayerPrefs.SetInt (mod.id + s, mod.mchecking);
		}
		s = "_MCHECK_COST_REMAIN";
		if (PlayerPrefs.HasKey (mod.id + s)) {
			mod.mcheckRemain = PlayerPrefs.GetInt (mod.id + s);
		} else {
			mod.mcheckRemain = 0;
			PlayerPrefs.SetInt (mod.id + s, mod.mcheckRemain);
		}
		s = "_REPAIRING";
		if (PlayerPrefs.HasKey (mod.id + s)) {
			mod.repairing = PlayerPrefs.GetInt (mod.id + s);
		} else {
			mod.repairing = 0;
			PlayerPrefs.SetInt (mod.id + s, mod.repairing);
		}
		s = "_REPAIR_COST_REMAIN";
		if (PlayerPrefs.HasKey (mod.id + s)) {
			mod.repairRemain = PlayerPrefs.GetInt (mod.id + s);
		} else {
			mod.repairRemain = 0;
			PlayerPrefs.SetInt (mod.id + s, mod.repairRemain);
		}
		s = "_STARTING";
		if (PlayerPrefs.HasKey (mod.id + s)) {
			mod.starting = PlayerPrefs.GetInt (mod.id + s);
		} else {
			mod.starting = 0;
			PlayerPrefs.SetInt (mod.id + s, mod.starting);
		}
		s = "_START_COST_REMAIN";
		if (PlayerPrefs.HasKey (mod.id + s)) {
			mod.startRemain = PlayerPrefs.GetInt (mod.id + s);
		} else {
			mod.startRemain = 0;
			PlayerPrefs.SetInt (mod.id + s, mod.startRemain);
		}
		s = "_STOPPING";
		if (PlayerPrefs.HasKey (mod.id + s)) {
			mod.stopping = PlayerPrefs.GetInt (mod.id + s);
		} else {
			mod.stopping = 0;
			PlayerPrefs.SetInt (mod.id + s, mod.stopping);
		}
		s = "_STOP_COST_REMAIN";
		if (PlayerPrefs.HasKey (mod.id + s)) {
			mod.stopRemain = PlayerPrefs.GetInt (mod.id + s);
		} else {
			mod.stopRemain = 0;
			PlayerPrefs.SetInt (mod.id + s, mod.stopRemain);
		}
	}
	/// <summary>
	/// Changes only memory and uses the same defaults as LoadUserData, including stored = 12000.
	/// Nothing reaches PlayerPrefs until SaveUserData is called.
	/// </summary>
	public void ResetUserData () {
		mod.level = 1;
		mod.power = 1;
		mod.stored = 12000;
		mod.reliability = 100;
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
	/// Writes the same fifteen keys that LoadUserData reads, all as ints.
	/// </summary>
	public void SaveUserData () {
		PlayerPrefs.SetInt (mod.id + "_LEVEL", mod.level);
		PlayerPrefs.SetInt (mod.id + "_POWER", mod.power);
		PlayerPrefs.SetInt (mod.id + "_STORED", mod.stored);
		PlayerPrefs.SetInt (mod.id + "_RELIABILITY", mod.reliability);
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
	/// Lists the keys in a different order from SaveUserData but removes the same fifteen. The
	/// in-memory fields are left unchanged, and the next construction with this number writes the
	/// defaults again.
	/// </summary>
	public void DeleteUserData () {
		PlayerPrefs.DeleteKey (mod.id + "_LEVEL");
		PlayerPrefs.DeleteKey (mod.id + "_POWER");
		PlayerPrefs.DeleteKey (mod.id + "_RELIABILITY");
		PlayerPrefs.DeleteKey (mod.id + "_STORED");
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
}
