/*
 * Builds the ModuleScript record for the module with id FUELCELLMONITOR and persists its state in
 * Unity's PlayerPrefs, together with four cell integers held outside the record. The constructor
 * sets the id, pulls title and description from the game manager's language tables, fills the
 * flags and arrays, and then calls LoadUserData. Keys are mod.id plus a suffix, for example
 * "FUELCELLMONITOR_CELL1". LoadUserData reads each key or seeds a default, ResetUserData puts the
 * defaults back in memory, SaveUserData writes the record and cells back, and DeleteUserData
 * removes the keys. Each method has to list the cells alongside mod's fields to keep them in step.
 */
using UnityEngine.UI;
using UnityEngine;

#pragma warning disable 414

public class FuelCellMonitor
{
    /// <summary>
    /// Created in the constructor before anything else; its id is the prefix of every preference
    /// key this class touches.
    /// </summary>
    public ModuleScript mod;

    /// <summary>
    /// Four integer slots kept beside mod rather than in it, persisted under the _CELL1 to _CELL4
    /// suffixes and handled by every user-data method.
    /// </summary>
    public int cell1;
	public int cell2;
	public int cell3;
	public int cell4;

    // CONSTRUCTOR
    public FuelCellMonitor()
    {
        // INIT MODULE DATA
        mod = new ModuleScript();
        // Any change here relocates all stored keys; values kept under a previous id stay in
        // PlayerPrefs but are no longer read.
        mod.id = "FUELCELLMONITOR";

        // GET TITLE AND DESC FROM LANG.DAT
        for (int i = 0; i < GameManager.instance.arrayLangParam.Length; i++)
        {
            // Matches by exact string equality against the id, the tag and the language.
            // arrayLangVal is indexed in step with arrayLangParam, and because the loop has no
            // break, a repeated key leaves the last match in place.
            if (GameManager.instance.arrayLangParam[i] == mod.id + "_TITLE_" + GameManager.instance.language)
                mod.title = GameManager.instance.arrayLangVal[i];

            if (GameManager.instance.arrayLangParam[i] == mod.id + "_DESC_" + GameManager.instance.language)
                mod.desc = GameManager.instance.arrayLangVal[i];
        }

        // HANGAR TABS WHERE THE MODULE APPEARS (default 0 kecuali sensor 1, cheat 4)
        mod.tabs = new int[4] { 1, 0, 0, 0 }; // power, electricity, robotic, support

        mod.upgradeable = false;
        mod.maintainable = false;
        mod.stoppable = false;

        // MODULE PARAMS (panjang array harus sama, contoh param1&bin1)
        mod.param1 = new string[] { "", "", DescriptionScript.getMemoryConsp(), DescriptionScript.getElectricityConsp() }; // bin 0=left 1=center
        // Position i of bin1 belongs to position i of param1, so both must keep four entries; the
        // two consumption strings are marked 1.
        mod.bin1 = new int[] { 0, 0, 1, 1 };

        mod.param2 = new string[] { DescriptionScript.getReliability(), "", "", "" }; // bin 0=right 1=center;
        mod.bin2 = new int[] { 1, 0, 0, 0 };

        // Each array has five entries, one more than the parameter arrays; in both, the first
        // entry differs from the four equal ones after it.
        mod.conspMemory = new float[] { 0, 3, 3, 3, 3 };
        mod.conspElectricity = new int[] { -30, -20, -20, -20, -20 };

        // Called after mod.id is assigned, since every key LoadUserData builds uses it.
        LoadUserData();
    }

    // LOAD SAVED DATA FROM PLAYER'S PREFERENCES OR INIT DATA WITH FIRST TIME GAME LOGIC
    void LoadUserData()
    {
        // level
        string id = "_LEVEL";
        // Follows a read-or-seed pattern: an existing key wins, otherwise the default is assigned
        // and written immediately. A fresh install therefore holds level 1, power 1 and
        // reliability 100 in PlayerPrefs right after construction.
        if (PlayerPrefs.HasKey(mod.id + id)) { mod.level = PlayerPrefs.GetInt(mod.id + id); } else { mod.level = 1; PlayerPrefs.SetInt(mod.id + id, mod.level); }

        // power
        id = "_POWER";
        if (PlayerPrefs.HasKey(mod.id + id)) { mod.power = PlayerPrefs.GetInt(mod.id + id); } else { mod.power = 1; PlayerPrefs.SetInt(mod.id + id, mod.power); }

        // reliability
        id = "_RELIABILITY";
        if (PlayerPrefs.HasKey(mod.id + id)) { mod.reliability = PlayerPrefs.GetInt(mod.id + id); } else { mod.reliability = 100; PlayerPrefs.SetInt(mod.id + id, mod.reliability); }
        
        // cell
        id = "_CELL1";
        // On first run only cell1 starts at 1 and cells 2 to 4 start at 0; ResetUserData uses the
        // same values.
        if (PlayerPrefs.HasKey(mod.id + id)) { cell1 = PlayerPrefs.GetInt(mod.id + id); } else { cell1 = 1; PlayerPrefs.SetInt(mod.id + id, cell1); }
        id = "_CELL2";
        if (PlayerPrefs.HasKey(mod.id + id)) { cell2 = PlayerPrefs.GetInt(mod.id + id); } else { cell2 = 0; PlayerPrefs.SetInt(mod.id + id, cell2); }
        id = "_CELL3";
        if (PlayerPrefs.HasKey(mod.id + id)) { cell3 = PlayerPrefs.GetInt(mod.id + id); } else { cell3 = 0; PlayerPrefs.SetInt(mod.id + id, cell3); }
        id = "_CELL4";
        if (PlayerPrefs.HasKey(mod.id + id)) { cell4 = PlayerPrefs.GetInt(mod.id + id); } else { cell4 = 0; PlayerPrefs.SetInt(mod.id + id, cell4); }

        // busy
        id = "_BUSY";
        if (PlayerPrefs.HasKey(mod.id + id)) { mod.busy = PlayerPrefs.GetInt(mod.id + id); } else { mod.busy = 0; PlayerPrefs.SetInt(mod.id + id, mod.busy); }

        // upgrading
        id = "_UPGRADING";
        if (PlayerPrefs.HasKey(mod.id + id)) { mod.upgrading = PlayerPrefs.GetInt(mod.id + id); } else { mod.upgrading = 0; PlayerPrefs.SetInt(mod.id + id, mod.upgrading); }
        id = "_UPGRADE_COST_REMAIN";
        // Seeded at 180, while every other stage counter starts at 0.
        if (PlayerPrefs.HasKey(mod.id + id)) { mod.upgradeRemain = PlayerPrefs.GetInt(mod.id + id); } else { mod.upgradeRemain = 180; PlayerPrefs.SetInt(mod.id + id, mod.upgradeRemain); }

        // maintenance checking
        id = "_MCHECKING";
        if (PlayerPrefs.HasKey(mod.id + id)) { mod.mchecking = PlayerPrefs.GetInt(mod.id + id); } else { mod.mchecking = 0; PlayerPrefs.SetInt(mod.id + id, mod.mchecking); }
        id = "_MCHECK_COST_REMAIN";
        if (PlayerPrefs.HasKey(mod.id + id)) { mod.mcheckRemain = PlayerPrefs.GetInt(mod.id + id); } else { mod.mcheckRemain = 0; PlayerPrefs.SetInt(mod.id + id, mod.mcheckRemain); }

        // repairing
        id = "_REPAIRING";
        if (PlayerPrefs.HasKey(mod.id + id)) { mod.repairing = PlayerPrefs.GetInt(mod.id + id); } else { mod.repairing = 0; PlayerPrefs.SetInt(mod.id + id, mod.repairing); }
        id = "_REPAIR_COST_REMAIN";
        if (PlayerPrefs.HasKey(mod.id + id)) { mod.repairRemain = PlayerPrefs.GetInt(mod.id + id); } else { mod.repairRemain = 0; PlayerPrefs.SetInt(mod.id + id, mod.repairRemain); }

        // starting
        id = "_STARTING";
        if (PlayerPrefs.HasKey(mod.id + id)) { mod.starting = PlayerPrefs.GetInt(mod.id + id); } else { mod.starting = 0; PlayerPrefs.SetInt(mod.id + id, mod.starting); }
        id = "_START_COST_REMAIN";
        if (PlayerPrefs.HasKey(mod.id + id)) { mod.startRemain = PlayerPrefs.GetInt(mod.id + id); } else { mod.startRemain = 0; PlayerPrefs.SetInt(mod.id + id, mod.startRemain); }

        // stopping
        id = "_STOPPING";
        if (PlayerPrefs.HasKey(mod.id + id)) { mod.stopping = PlayerPrefs.GetInt(mod.id + id); } else { mod.stopping = 0; PlayerPrefs.SetInt(mod.id + id, mod.stopping); }
        id = "_STOP_COST_REMAIN";
        if (PlayerPrefs.HasKey(mod.id + id)) { mod.stopRemain = PlayerPrefs.GetInt(mod.id + id); } else { mod.stopRemain = 0; PlayerPrefs.SetInt(mod.id + id, mod.stopRemain); }
    }

    // RESET DATA
    public void ResetUserData()
    {
        // Mirrors LoadUserData's defaults in memory only; nothing reaches PlayerPrefs until
        // SaveUserData is called.
        mod.level = 1;
        mod.power = 1;
        mod.reliability = 100;

        // Cells reset to the same 1, 0, 0, 0 pattern that LoadUserData seeds.
        cell1 = 1;
        cell2 = 0;
        cell3 = 0;
        cell4 = 0;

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
        // Writes the 18 keys LoadUserData reads, with matching suffixes; a key added to one method
        // must also be added to the other, or it reloads as its default.
        PlayerPrefs.SetInt(mod.id + "_LEVEL", mod.level);
        PlayerPrefs.SetInt(mod.id + "_POWER", mod.power);
        PlayerPrefs.SetInt(mod.id + "_RELIABILITY", mod.reliability);
        // Cells are written between reliability and the stage counters; the order of these SetInt
        // calls does not change the stored result.
        PlayerPrefs.SetInt(mod.id + "_CELL1", cell1);
        PlayerPrefs.SetInt(mod.id + "_CELL2", cell2);
        PlayerPrefs.SetInt(mod.id + "_CELL3", cell3);
        PlayerPrefs.SetInt(mod.id + "_CELL4", cell4);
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
        // Removes every key LoadUserData reads, while mod and the cell fields keep their values; a
        // new instance built afterwards reseeds all defaults.
        PlayerPrefs.DeleteKey(mod.id + "_LEVEL");
        PlayerPrefs.DeleteKey(mod.id + "_POWER");
        PlayerPrefs.DeleteKey(mod.id + "_RELIABILITY");
        PlayerPrefs.DeleteKey(mod.id + "_CELL1");
        PlayerPrefs.DeleteKey(mod.id + "_CELL2");
        PlayerPrefs.DeleteKey(mod.id + "_CELL3");
        PlayerPrefs.DeleteKey(mod.id + "_CELL4");
        PlayerPrefs.DeleteKey(mod.id + "_MODULE1_HEALTH");
        PlayerPrefs.DeleteKey(mod.id + "_MODULE2_HEALTH");
        PlayerPrefs.DeleteKey(mod.id + "_MODULE3_HEALTH");
        PlayerPrefs.DeleteKey(mod.id + "_MODULE4_HEALTH");
        PlayerPrefs.DeleteKey(mod.id + "_MODULE5_HEALTH");
        PlayerPrefs.DeleteKey(mod.id + "_BUSY");
        PlayerPrefs.DeleteKey(mod.id + "_UPGRADING");
        PlayerPrefs.DeleteKey(mod.id + "_UPGRADE_COST_REMAIN");
        PlayerPrefs.DeleteKey(mod.id + "_MCHECKING");
        PlayerPrefs.DeleteKey(mod.id + "_MCHECK_COST_REMAIN");
        PlayerPrefs.DeleteKey(mod.id + "_REPAIRING");
        PlayerPrefs.DeleteKey(mod.id + "_REPAIR_COST_REMAIN");
        PlayerPrefs.DeleteKey(mod.id + "_STARTING");
        PlayerPrefs.DeleteKey(mod.id + "_START_COST_REMAIN");
        PlayerPrefs.DeleteKey(mod.id + "_STOPPING");
        PlayerPrefs.DeleteKey(mod.id + "_STOP_COST_REMAIN");
    }
}
