/*
 * Builds the ModuleScript record for the module with id TANKMONITOR and keeps its level, power,
 * reliability and stage counters in Unity's PlayerPrefs. The constructor creates the record and
 * fills its title and description from the game manager's language tables. It then sets the flags
 * and the parameter and consumption arrays, and calls LoadUserData last. Every preference key is
 * mod.id followed by a fixed suffix, so all four user-data methods depend on the id being set
 * first. LoadUserData seeds missing keys with defaults, ResetUserData restores those defaults in
 * memory only, SaveUserData writes the fields back and DeleteUserData removes the keys.
 */
using UnityEngine.UI;
using UnityEngine;

#pragma warning disable 414

public class ExternalTankMonitor
{
    /// <summary>
    /// Single record created in the constructor; its id prefixes every key below, and its fields
    /// are what the load, reset and save methods read and write.
    /// </summary>
    public ModuleScript mod;

	// CONSTRUCTOR
	public ExternalTankMonitor()
	{
        // INIT MODULE DATA
        mod = new ModuleScript();
        // Changing this id moves every saved key; for example, level is stored under
        // "TANKMONITOR_LEVEL", and values saved under an old id are no longer read.
        mod.id = "TANKMONITOR";

        // GET TITLE AND DESC FROM LANG.DAT
        for (int i = 0; i < GameManager.instance.arrayLangParam.Length; i++)
		{
			// arrayLangVal is read at the same index, so the two tables are treated as parallel.
			// The loop never breaks, so a duplicated key lets the later value win, and with no
			// match title keeps its prior value.
			if(GameManager.instance.arrayLangParam[i] == mod.id + "_TITLE_" + GameManager.instance.language)
				mod.title = GameManager.instance.arrayLangVal[i];

			if(GameManager.instance.arrayLangParam[i] == mod.id + "_DESC_" + GameManager.instance.language)
				mod.desc = GameManager.instance.arrayLangVal[i];
		}

		// HANGAR TABS WHERE THE MODULE APPEARS (default 0 kecuali sensor 1, cheat 4)
		mod.tabs = new int[4]{1,0,0,0}; // power, electricity, robotic, support

		mod.upgradeable = false;
		mod.maintainable = false;
		mod.stoppable = false;

		// MODULE PARAMS (panjang array harus sama, contoh param1&bin1)
		mod.param1 = new string[]{"", "", DescriptionScript.getMemoryConsp(), DescriptionScript.getElectricityConsp()}; // bin 0=left 1=center
		// bin1 pairs with param1 by position, so both hold four entries; only the two consumption
		// strings get 1.
		mod.bin1 = new int[]{0,0,1,1};

		mod.param2 = new string[]{DescriptionScript.getReliability(), "", "", ""}; // bin 0=right 1=center;
		mod.bin2 = new int[]{1,0,0,0};

		mod.conspMemory = new float[]{0,3,3,3,3};
		mod.conspElectricity = new int[]{-30,-20,-20,-20,-20};

        // Runs last and after mod.id is set, because every key it reads is built from that id.
        LoadUserData();
    }

	// LOAD SAVED DATA FROM PLAYER'S PREFERENCES OR INIT DATA WITH FIRST TIME GAME LOGIC
	void LoadUserData()
    {
		// level
		string id = "_LEVEL";
		// Each block reads the stored value if the key exists; otherwise it applies the first-run
		// default and writes it at once, so later loads find the key even before SaveUserData
		// runs.
		if (PlayerPrefs.HasKey(mod.id+id)) {mod.level = PlayerPrefs.GetInt(mod.id+id);} else {mod.level = 1;PlayerPrefs.SetInt(mod.id+id, mod.level);}

		// power
		id = "_POWER";
		if (PlayerPrefs.HasKey(mod.id+id)) {mod.power = PlayerPrefs.GetInt(mod.id+id);} else {mod.power = 1;PlayerPrefs.SetInt(mod.id+id, mod.power);}

		// reliability
		id = "_RELIABILITY";
		if (PlayerPrefs.HasKey(mod.id+id)) {mod.reliability = PlayerPrefs.GetInt(mod.id+id);} else {mod.reliability = 100;PlayerPrefs.SetInt(mod.id+id, mod.reliability);}

		// busy
		id = "_BUSY";
		if (PlayerPrefs.HasKey(mod.id+id)) {mod.busy = PlayerPrefs.GetInt(mod.id+id);} else {mod.busy = 0;PlayerPrefs.SetInt(mod.id+id, mod.busy);}

		// upgrading
		id = "_UPGRADING";
		if (PlayerPrefs.HasKey(mod.id+id)) {mod.upgrading = PlayerPrefs.GetInt(mod.id+id);} else {mod.upgrading = 0;PlayerPrefs.SetInt(mod.id+id, mod.upgrading);}
		id = "_UPGRADE_COST_REMAIN";
		// This is the only stage counter seeded with a nonzero value, 180; the others start at 0.
		if (PlayerPrefs.HasKey(mod.id+id)) {mod.upgradeRemain = PlayerPrefs.GetInt(mod.id+id);} else {mod.upgradeRemain = 180;PlayerPrefs.SetInt(mod.id+id, mod.upgradeRemain);}

		// maintenance checking
		id = "_MCHECKING";
		if (PlayerPrefs.HasKey(mod.id+id)) {mod.mchecking = PlayerPrefs.GetInt(mod.id+id);} else {mod.mchecking = 0;PlayerPrefs.SetInt(mod.id+id, mod.mchecking);}
		id = "_MCHECK_COST_REMAIN";
		if (PlayerPrefs.HasKey(mod.id+id)) {mod.mcheckRemain = PlayerPrefs.GetInt(mod.id+id);} else {mod.mcheckRemain = 0;PlayerPrefs.SetInt(mod.id+id, mod.mcheckRemain);}

		// repairing
		id = "_REPAIRING";
		if (PlayerPrefs.HasKey(mod.id+id)) {mod.repairing = PlayerPrefs.GetInt(mod.id+id);} else {mod.repairing = 0;PlayerPrefs.SetInt(mod.id+id, mod.repairing);}
		id = "_REPAIR_COST_REMAIN";
		if (PlayerPrefs.HasKey(mod.id+id)) {mod.repairRemain = PlayerPrefs.GetInt(mod.id+id);} else {mod.repairRemain = 0;PlayerPrefs.SetInt(mod.id+id, mod.repairRemain);}

		// starting
		id = "_STARTING";
		if (PlayerPrefs.HasKey(mod.id+id)) {mod.starting = PlayerPrefs.GetInt(mod.id+id);} else {mod.starting = 0;PlayerPrefs.SetInt(mod.id+id, mod.starting);}
		id = "_START_COST_REMAIN";
		if (PlayerPrefs.HasKey(mod.id+id)) {mod.startRemain = PlayerPrefs.GetInt(mod.id+id);} else {mod.startRemain = 0;PlayerPrefs.SetInt(mod.id+id, mod.startRemain);}

		// stopping
		id = "_STOPPING";
		if (PlayerPrefs.HasKey(mod.id+id)) {mod.stopping = PlayerPrefs.GetInt(mod.id+id);} else {mod.stopping = 0;PlayerPrefs.SetInt(mod.id+id, mod.stopping);}
		id = "_STOP_COST_REMAIN";
		if (PlayerPrefs.HasKey(mod.id+id)) {mod.stopRemain = PlayerPrefs.GetInt(mod.id+id);} else {mod.stopRemain = 0;PlayerPrefs.SetInt(mod.id+id, mod.stopRemain);}
	}

	// RESET DATA
	public void ResetUserData()
	{
        // These are the same defaults LoadUserData seeds, set in memory only; PlayerPrefs keeps
        // its old values until SaveUserData runs.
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

	// TO SAVE DATA TO PREFERENCES. CALLED ON APPLY BTN
	public void SaveUserData()
	{
        // Writes the 14 keys LoadUserData reads, using identical suffixes; if a suffix is changed
        // in only one of the two methods, loads fall back to defaults.
        PlayerPrefs.SetInt(mod.id + "_LEVEL", mod.level);
        PlayerPrefs.SetInt(mod.id + "_POWER", mod.power);
        PlayerPrefs.SetInt(mod.id + "_RELIABILITY", mod.reliability);
        PlayerPrefs.SetInt(mod.id + "_BUSY", mod.busy);
        PlayerPrefs.SetInt(mod.id + "_UPGRADING", mod.upgrading);
        PlayerPrefs.SetInt(mod.id + "_UPGRADE_COST_REMAIN", mod.upgradeRemain);
        PlayerPrefs.SetInt(mod.id + "_MCHECKING", mod.mchecking);
        PlayerPrefs.SetInt(mod.id + "_MCHECK_COST_REMAIN", mod.mcheckRemain);
        PlayerPrefs.SetInt(mod.id + "_REPAIRING", mod.repairing);
        PlayerPrefs.SetInt(mod.id + "_REPAIR_COST_REMAIN", mod.repairRemain);
        PlayerPrefs.SetInt(mod.id + "_STARTING", mod.starting);
        PlayerPrefs.SetInt(mod.id + "_START_COST_REMAIN", mod.startRemain);
        PlayerPrefs.SetInt(mod.id + "_STOPPING", mod.stopping);
        PlayerPrefs.SetInt(mod.id + "_STOP_COST_REMAIN", mod.stopRemain);
    }

	// DELETE PLAYER PREFS KEYS
	public void DeleteUserData()
	{
		// Clears the same 14 keys but leaves mod's fields untouched; an instance built afterwards
		// finds no keys and reseeds the first-run defaults.
		PlayerPrefs.DeleteKey(mod.id+"_LEVEL");
		PlayerPrefs.DeleteKey(mod.id+"_POWER");
		PlayerPrefs.DeleteKey(mod.id+"_RELIABILITY");
		PlayerPrefs.DeleteKey(mod.id+"_BUSY");
		PlayerPrefs.DeleteKey(mod.id+"_UPGRADING");
		PlayerPrefs.DeleteKey(mod.id+"_UPGRADE_COST_REMAIN");
		PlayerPrefs.DeleteKey(mod.id+"_MCHECKING");
		PlayerPrefs.DeleteKey(mod.id+"_MCHECK_COST_REMAIN");
		PlayerPrefs.DeleteKey(mod.id+"_REPAIRING");
		PlayerPrefs.DeleteKey(mod.id+"_REPAIR_COST_REMAIN");
		PlayerPrefs.DeleteKey(mod.id+"_STARTING");
		PlayerPrefs.DeleteKey(mod.id+"_START_COST_REMAIN");
		PlayerPrefs.DeleteKey(mod.id+"_STOPPING");
		PlayerPrefs.DeleteKey(mod.id+"_STOP_COST_REMAIN");
	}
}
