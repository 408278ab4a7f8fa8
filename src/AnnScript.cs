/*
 * Builds the "ANN" module as a ModuleScript and restores its saved state. The constructor first
 * looks up the localized title and description in GameManager's parallel language arrays. It then
 * fills the display labels, the per-level tables and the upgrade cost tables. Last, it calls
 * LoadUserData, which reads each state field from PlayerPrefs under a key of mod.id plus a suffix
 * and writes a default for any key that is missing. ResetUserData, SaveUserData and DeleteUserData
 * act on the same fifteen keys, so all four methods must be kept in step.
 */
using System;
using UnityEngine;

/// <summary>
/// Keeps no state of its own beyond mod; every table and saved value lives on that ModuleScript
/// instance.
/// </summary>
public class AnnScript : System.Object {
	public ModuleScript mod;
	/// <summary>
	/// Needs GameManager.instance to exist already, and arrayLangVal must be at least as long as
	/// arrayLangParam because both are read with the same index.
	/// </summary>
	public AnnScript () {
		mod = new ModuleScript ();
		mod.id = "ANN";
		// The scan runs to the end without breaking, so if a key appears twice the later value
		// wins; with no match, title and desc are not assigned here. For a language value L, the
		// keys tried are "ANN_TITLE_" + L and "ANN_DESC_" + L.
		for (int i=0; i<GameManager.instance.arrayLangParam.Length; i++) {
			if (GameManager.instance.arrayLangParam [i] == mod.id + "_TITLE_" + GameManager.instance.language) {
				mod.title = GameManager.instance.arrayLangVal [i];
			}
			if (GameManager.instance.arrayLangParam [i] == mod.id + "_DESC_" + GameManager.instance.language) {
				mod.desc = GameManager.instance.arrayLangVal [i];
			}
		}
		// Only the first of the four tab flags is set for this module.
		mod.tabs = new int[] { 1, 0, 0, 0 };
		mod.upgradeable = true;
		mod.maintainable = false;
		mod.stoppable = false;

		// In each label/flag pair the flag is 1 exactly where the label is filled and 0 where it
		// is string.Empty, as param2 and bin2 show.
		mod.param1 = new string[] { DescriptionScript.getProcessingEfficiency (), DescriptionScript.getMemoryConsp (),
			DescriptionScript.getPointGeneration (), DescriptionScript.getElectricityGeneration () };
		mod.bin1 = new int[] { 1, 1, 1, 1 };
		mod.param2 = new string[] { DescriptionScript.getReliability (), string.Empty, string.Empty, string.Empty };
		mod.bin2 = new int[] { 1, 0, 0, 0 };
		// The per-level tables hold five entries, while the upgrade tables below hold four.
		mod.efficiency = new int[] { 70, 75, 80, 85, 90 };
		mod.conspPoint = new float[] { 11.000000f, 13.000000f, 16.000000f, 20.000000f, 25.000000f };
		mod.upgradeTotal = new int[] { 180, 240, 300, 420 };
		mod.upgradeMemory = new float[] { 12.000000f, 15.000000f, 18.000000f, 18.000000f };
		mod.upgradePoint = new float[] { -1200.000000f, -2400.000000f, -4800.000000f, -6400.000000f };
		mod.upgradeComponent = new int[] { 600, 800, 1100, 1500 };

		// Must run after mod.id is set, because every PlayerPrefs key is built from it.
		LoadUserData ();
	}
	/// <summary>
	/// For each key, a saved value is read if present; otherwise the default is assigned and
	/// written back at once, so every key exists after the first construction. For example, with no
	/// "ANN_LEVEL" saved, level becomes 1 and "ANN_LEVEL" is set to 1.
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
		s = "_RELIABILITY";
		if (PlayerPrefs.HasKey (mod.id + s)) {
			mod.reliability = PlayerPrefs.GetInt (mod.id + s);
		} else {
			mod.reliability = 100;
			PlayerPrefs.SetInt (mod.id + s, mod.reliability);
		}
		s = "_CONSP_MEMORY";
		if (PlayerPrefs.HasKey (mod.id + s)) {
			// This is the only float field here, so it uses GetFloat/SetFloat, matching
			// SaveUserData.
			mod.totalMemory = PlayerPrefs.GetFloat (mod.id + s);
		} else {
			mod.totalMemory = 10.000000f;
			PlayerPrefs.SetFloat (mod.id + s, mod.totalMemory);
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
			// The default of 180 equals upgradeTotal[0].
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
	/// Changes only the in-memory fields to the same defaults LoadUserData uses; PlayerPrefs keeps
	/// the old values until SaveUserData or DeleteUserData runs. The repair, check, start and stop
	/// counters are reset even though this module sets no cost tables for them.
	/// </summary>
	public void ResetUserData () {
		mod.level = 1;
		mod.power = 1;
		mod.reliability = 100;
		mod.totalMemory = 10.000000f;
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
	/// Writes exactly the keys LoadUserData reads; a new persisted field has to be added here, in
	/// LoadUserData, in ResetUserData and in DeleteUserData.
	/// </summary>
	public void SaveUserData () {
		PlayerPrefs.SetInt (mod.id + "_LEVEL", mod.level);
		PlayerPrefs.SetInt (mod.id + "_POWER", mod.power);
		PlayerPrefs.SetInt (mod.id + "_RELIABILITY", mod.reliability);
		PlayerPrefs.SetFloat (mod.id + "_CONSP_MEMORY", mod.totalMemory);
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
	/// Removes the keys but leaves the in-memory fields unchanged; a later construction finds no
	/// keys and writes the defaults again.
	/// </summary>
	public void DeleteUserData () {
		PlayerPrefs.DeleteKey (mod.id + "_LEVEL");
		PlayerPrefs.DeleteKey (mod.id + "_POWER");
		PlayerPrefs.DeleteKey (mod.id + "_RELIABILITY");
		PlayerPrefs.DeleteKey (mod.id + "_CONSP_MEMORY");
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
