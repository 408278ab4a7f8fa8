/*
 * Defines the life support ship module. The constructor fills a ModuleScript record with its
 * localized title and description, display labels, per-level efficiency and consumption tables and
 * fixed action costs, then restores saved progress from PlayerPrefs under keys prefixed with the
 * module id. LoadUserData writes first-run defaults for any missing key, ResetUserData restores
 * those defaults in memory, SaveUserData persists the fields and DeleteUserData removes the keys.
 * All four methods work on the same key set, so a new field must be handled in each.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

// This is for the Life Support module
public class LifeSupportScript
{
	/// <summary>
	/// Shared module record; its id is the prefix of every PlayerPrefs key this class reads or
	/// writes.
	/// </summary>
	public ModuleScript mod;

	/// <summary>
	/// GameManager.instance must already exist, because the language lookup dereferences it.
	/// </summary>
	public LifeSupportScript ()
	{
		mod = new ModuleScript ();
		mod.id = "LIFESUPPORT";
		// Matches keys in the parallel language arrays; on duplicate keys the last match wins, and
		// if none match, the title and description are left as they were.
		for (int i = 0; i < GameManager.instance.arrayLangParam.Length; i++) {
			if (GameManager.instance.arrayLangParam [i] == mod.id + "_TITLE_" + GameManager.instance.language) {
				mod.title = GameManager.instance.arrayLangVal [i];
			} 
			if (GameManager.instance.arrayLangParam [i] == mod.id + "_DESC_" + GameManager.instance.language) {
				mod.desc = GameManager.instance.arrayLangVal [i];
			} 
		}

		// Sets the third tab flag and marks the module stoppable, settings that the hull monitor
		// leaves off.
		mod.tabs = new int[]{ 1, 1, 1, 0 };
		mod.upgradeable = true;
		mod.maintainable = true;
		mod.stoppable = true;

		mod.param1 = new string[] { DescriptionScript.getLifeSupportEff (), DescriptionScript.getLifeSupportReliability (), DescriptionScript.getMemoryConsp (), DescriptionScript.getElectricityConsp () };
		// All four flags are 1 because every param1 slot has a label, unlike the hull monitor,
		// which leaves one slot empty.
		mod.bin1 = new int[] { 1, 1, 1, 1 };
		mod.param2 = new string[] { DescriptionScript.getReliability (), string.Empty, string.Empty, string.Empty };
		mod.bin2 = new int[] { 1, 0, 0, 0 };

		// Five entries per table, one per level, rising by 4 each level from 80 to 96.
		mod.efficiency = new int[]{ 80, 84, 88, 92, 96 };
		mod.conspMemory = new float[]{ 1f, 1.5f, 2f, 2.5f, 3.5f };
		mod.conspElectricity = new int[]{ -20, -30, -40, -50, -70 };

		// Four upgrade entries against the five-entry per-level tables above.
		mod.upgradeTotal = new int[] { 60, 120, 180, 300 };
		mod.upgradeMemory = new float[]{ 22f, 25f, 28f, 34f };
		mod.upgradePoint = new float[]{ -600f, -1200f, -3600f, -5000f };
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

		// Must run after mod.id is set, since every key is built from it.
		LoadUserData ();
	}

	/// <summary>
	/// Each value comes from its saved key when present; otherwise the default is used and written
	/// back at once, so the key exists from then on.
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
		// The only nonzero remaining-cost default; ResetUserData uses the same 180 and the two
		// must stay equal.
		idx = "_UPGRADE_COST_REMAIN";
		if (PlayerPrefs.HasKey (mod.id + idx)) {
			mod.upgradeRemain = PlayerPrefs.GetInt (mod.id + idx);
		} else {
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
	/// Changes memory only, to the first-run defaults of LoadUserData.
	/// </summary>
	public void ResetUserData ()
	{
		mod.level = 1;
		mod.power = 1;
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
	/// Writes each field under the exact key name LoadUserData reads, so a later load restores the
	/// same state.
	/// </summary>
	public void SaveUserData ()
	{
		PlayerPrefs.SetInt (mod.id + "_LEVEL", mod.level);
		PlayerPrefs.SetInt (mod.id + "_POWER", mod.power);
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
	/// Deletes the keys but leaves the in-memory fields as they are; the next new instance then
	/// writes fresh defaults through LoadUserData.
	/// </summary>
	public void DeleteUserData ()
	{
		PlayerPrefs.DeleteKey (mod.id + "_LEVEL");
		PlayerPrefs.DeleteKey (mod.id + "_POWER");
		PlayerPrefs.DeleteKey (mod.id + "_RELIABILITY");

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
