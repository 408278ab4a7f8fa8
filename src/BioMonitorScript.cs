/*
 * Builds the ModuleScript record for the BIOMONITOR module. The constructor fills in the localized
 * title and description from GameManager's parallel language arrays. It then sets fixed flags,
 * per-entry tables and action costs, and finally restores the saved state from PlayerPrefs. Saved
 * state lives under keys made of mod.id plus a suffix, so LoadUserData, SaveUserData and
 * DeleteUserData must share the same fourteen suffixes. ResetUserData restores the defaults in
 * memory only, so it must be followed by SaveUserData for them to be kept.
 */
using UnityEngine;

public class BioMonitorScript
{
    /// <summary>
    /// Holds every setting and live value of this module; the class has no other fields, so each
    /// method below reads or writes through it.
    /// </summary>
    public ModuleScript mod;
    
    public BioMonitorScript()
    {
        mod = new ModuleScript();
        // Set first because the language keys below and every PlayerPrefs key in LoadUserData are
        // built from this id.
        mod.id = "BIOMONITOR";

        // Scans every entry instead of stopping at the first match, so a duplicated key gives the
        // later value; if none matches, this loop leaves title or desc unassigned. arrayLangVal is
        // read with the same i, so it must be at least as long as arrayLangParam.
        for (int i = 0; i < GameManager.instance.arrayLangParam.Length; i++)
        {
            // The key joins the id, the _TITLE_ marker and GameManager's language string, e.g.
            // BIOMONITOR_TITLE_ followed by that string.
            if (GameManager.instance.arrayLangParam[i] == mod.id + "_TITLE_" + GameManager.instance.language)
            {
                mod.title = GameManager.instance.arrayLangVal[i];
            }
            if (GameManager.instance.arrayLangParam[i] == mod.id + "_DESC_" + GameManager.instance.language)
            {
                mod.desc = GameManager.instance.arrayLangVal[i];
            }
        }

        mod.tabs = new int[] { 1, 1, 1, 0 };

        mod.upgradeable = true;
        mod.maintainable = true;
        mod.stoppable = true;
    

        // param1 and bin1 run in parallel: each bin1 entry is 1 where param1 holds a label and 0
        // where it holds string.Empty, and param2 with bin2 follow the same pairing.
        mod.param1 = new string[] { DescriptionScript.getBioSystemEfficiency(), DescriptionScript.getBioSystemReliability(), DescriptionScript.getMemoryConsp(), DescriptionScript.getElectricityConsp() };
        mod.bin1 = new int[] { 1, 1, 1, 1 };
        mod.param2 = new string[] { DescriptionScript.getReliability(), string.Empty, string.Empty, string.Empty };
        mod.bin2 = new int[] { 1, 0, 0, 0 };

        // These three tables have five entries each, while the upgrade tables below have four;
        // electricity use is stored as negative numbers growing from -20 to -70.
        mod.efficiency = new int[] { 80, 84, 88, 92, 96 };
        mod.conspMemory = new float[] { 1, 1.5f, 2, 2.5f, 3.5f };
        mod.conspElectricity = new int[] { -20, -30, -40, -50, -70 };

        mod.upgradeTotal = new int[] { 60, 120, 180, 300 };
        mod.upgradeMemory = new float[] { 22.0f, 25.0f, 28.0f, 34.0f };
        // Point and component costs are stored as negative numbers, as are the point costs of
        // repair, check, start and stop below.
        mod.upgradePoint = new float[] { -600.0f, -1200.0f, -3600.0f, -5000.0f };
        mod.upgradeComponent = new int[] { -50, -100, -150, -250 };

        mod.repairTotal = 15;
        mod.repairMemory = 5.5f;
        mod.repairPoint = -200;
        mod.repairComponent = -100;

        mod.mcheckTotal = 60;
        mod.mcheckMemory = 27.5f;
        mod.mcheckPoint = -100;
        mod.mcheckComponent = 0;

        mod.startTotal = 10;
        mod.startMemory = 4.5f;
        mod.startPoint = -100;
        mod.startComponent = 0;

        mod.stopTotal = 10;
        mod.stopMemory = 4.5f;
        mod.stopPoint = -100;
        mod.stopComponent = 0;

        // Runs last so that mod.id is already set; it overwrites nothing assigned above, since the
        // constructor sets none of the saved fields.
        LoadUserData();
    }


    /// <summary>
    /// For each field, reads the saved key if present; otherwise it assigns the default and writes
    /// it back, so the key exists from then on. This happens on a first run or after
    /// DeleteUserData. Defaults are level 1, power 1, reliability 100, upgradeRemain 180 and 0 for
    /// the rest, the same as ResetUserData.
    /// </summary>
    private void LoadUserData()
    {
        // str is reused for each suffix; with id BIOMONITOR the first key is BIOMONITOR_LEVEL.
        string str = "_LEVEL";
        if (PlayerPrefs.HasKey(mod.id + str))
        {
            mod.level = PlayerPrefs.GetInt(mod.id + str);
        }
        else
        {
            mod.level = 1;
            // SetInt updates Unity's PlayerPrefs store; it reaches disk when Unity saves it, for
            // example on quit or on PlayerPrefs.Save.
            PlayerPrefs.SetInt(mod.id + str, mod.level);
        }
        str = "_POWER";
        if (PlayerPrefs.HasKey(mod.id + str))
        {
            mod.power = PlayerPrefs.GetInt(mod.id + str);
        }
        else
        {
            mod.power = 1;
            PlayerPrefs.SetInt(mod.id + str, mod.power);
        }
        str = "_RELIABILITY";
        if (PlayerPrefs.HasKey(mod.id + str))
        {
            mod.reliability = PlayerPrefs.GetInt(mod.id + str);
        }
        else
        {
            mod.reliability = 100;
            PlayerPrefs.SetInt(mod.id + str, mod.reliability);
        }
        
        str = "_BUSY";
        if (PlayerPrefs.HasKey(mod.id + str))
        {
            mod.busy = PlayerPrefs.GetInt(mod.id + str);
        }
        else
        {
            mod.busy = 0;
            PlayerPrefs.SetInt(mod.id + str, mod.busy);
        }
        str = "_UPGRADING";
        if (PlayerPrefs.HasKey(mod.id + str))
        {
            mod.upgrading = PlayerPrefs.GetInt(mod.id + str);
        }
        else
        {
            mod.upgrading = 0;
            PlayerPrefs.SetInt(mod.id + str, mod.upgrading);
        }
        str = "_UPGRADE_COST_REMAIN";
        if (PlayerPrefs.HasKey(mod.id + str))
        {
            mod.upgradeRemain = PlayerPrefs.GetInt(mod.id + str);
        }
        else
        {
            mod.upgradeRemain = 180;
            PlayerPrefs.SetInt(mod.id + str, mod.upgradeRemain);
        }
        str = "_MCHECKING";
        if (PlayerPrefs.HasKey(mod.id + str))
        {
            mod.mchecking = PlayerPrefs.GetInt(mod.id + str);
        }
        else
        {
            mod.mchecking = 0;
            PlayerPrefs.SetInt(mod.id + str, mod.mchecking);
        }
        str = "_MCHECK_COST_REMAIN";
        if (PlayerPrefs.HasKey(mod.id + str))
        {
            mod.mcheckRemain = PlayerPrefs.GetInt(mod.id + str);
        }
        else
        {
            mod.mcheckRemain = 0;
            PlayerPrefs.SetInt(mod.id + str, mod.mcheckRemain);
        }
        str = "_REPAIRING";
        if (PlayerPrefs.HasKey(mod.id + str))
        {
            mod.repairing = PlayerPrefs.GetInt(mod.id + str);
        }
        else
        {
            mod.repairing = 0;
            PlayerPrefs.SetInt(mod.id + str, mod.repairing);
        }
        str = "_REPAIR_COST_REMAIN";
        if (PlayerPrefs.HasKey(mod.id + str))
        {
            mod.repairRemain = PlayerPrefs.GetInt(mod.id + str);
        }
        else
        {
            mod.repairRemain = 0;
            PlayerPrefs.SetInt(mod.id + str, mod.repairRemain);
        }
        str = "_STARTING";
        if (PlayerPrefs.HasKey(mod.id + str))
        {
            mod.starting = PlayerPrefs.GetInt(mod.id + str);
        }
        else
        {
            mod.starting = 0;
            PlayerPrefs.SetInt(mod.id + str, mod.starting);
        }
        str = "_START_COST_REMAIN";
        if (PlayerPrefs.HasKey(mod.id + str))
        {
            mod.startRemain = PlayerPrefs.GetInt(mod.id + str);
        }
        else
        {
            mod.startRemain = 0;
            PlayerPrefs.SetInt(mod.id + str, mod.startRemain);
        }
        str = "_STOPPING";
        if (PlayerPrefs.HasKey(mod.id + str))
        {
            mod.stopping = PlayerPrefs.GetInt(mod.id + str);
        }
        else
        {
            mod.stopping = 0;
            PlayerPrefs.SetInt(mod.id + str, mod.stopping);
        }
        str = "_STOP_COST_REMAIN";
        if (PlayerPrefs.HasKey(mod.id + str))
        {
            mod.stopRemain = PlayerPrefs.GetInt(mod.id + str);
        }
        else
        {
            mod.stopRemain = 0;
            PlayerPrefs.SetInt(mod.id + str, mod.stopRemain);
        }
    }


    /// <summary>
    /// Changes only the fields in mod; the stored keys keep their old values until SaveUserData
    /// runs.
    /// </summary>
    public void ResetUserData()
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
    /// Writes the fourteen fields under the keys LoadUserData reads; a new field must be added
    /// here, in LoadUserData and in DeleteUserData, or it will not survive a restart.
    /// </summary>
    public void SaveUserData()
    {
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


    /// <summary>
    /// Removes the stored keys but leaves the values in mod as they are, so this instance keeps its
    /// state; the next construction finds no keys and writes the defaults again.
    /// </summary>
    public void DeleteUserData()
    {
        PlayerPrefs.DeleteKey(mod.id + "_LEVEL");
        PlayerPrefs.DeleteKey(mod.id + "_POWER");
        PlayerPrefs.DeleteKey(mod.id + "_RELIABILITY");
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
