/*
 * Builds the ModuleScript record for the CO2RECLAIMER module, following the same steps as the
 * biomonitor script. The constructor fills in localized text, fixed tables and action costs, and
 * then LoadUserData restores or seeds each saved field. Besides the fields in mod, it persists its
 * own multiplier under a _MULTIPLIER key. Loading, saving, resetting and deleting each therefore
 * handle fifteen values, and the four methods must list the same ones.
 */
using UnityEngine;


public class CO2ReclaimerScript{
    public ModuleScript mod;
    /// <summary>
    /// Kept outside mod and saved under CO2RECLAIMER_MULTIPLIER; in this class it is only set by
    /// LoadUserData and ResetUserData, with 25 as the default.
    /// </summary>
    public int multiplier;
    
    public CO2ReclaimerScript()
    {
        mod = new ModuleScript();
        // Set before the language scan and LoadUserData, which both build their keys from it.
        mod.id = "CO2RECLAIMER";

        // Every entry is checked, so a duplicated key gives the later value, and arrayLangVal must
        // be at least as long as arrayLangParam because it is read with the same index.
        for (int i = 0; i < GameManager.instance.arrayLangParam.Length; i++)
        {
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

        // Marked not upgradeable; the constructor sets repair, check, start and stop costs but no
        // upgrade tables.
        mod.upgradeable = false;
        mod.maintainable = true;
        mod.stoppable = true;
        // Only the first two labels are filled, and bin1 marks those two with 1 and the two empty
        // ones with 0.
        mod.param1 = new string[] { DescriptionScript.getMemoryConsp(), DescriptionScript.getElectricityConsp(), string.Empty, string.Empty };
        mod.bin1 = new int[] { 1, 1, 0, 0 };
        mod.param2 = new string[] { DescriptionScript.getReliability(), string.Empty, string.Empty, string.Empty };
        mod.bin2 = new int[] { 1, 0, 0, 0 };
        // Five entries each; efficiency and electricity use are the same at every entry, and
        // memory use changes only from the first entry (2) to the second (5).
        mod.conspMemory = new float[] { 2, 5, 5, 5, 5 };
        mod.conspElectricity = new int[] { -20, -20, -20, -20, -20 };
        mod.efficiency = new int[] { 50, 50, 50, 50, 50 };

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

        // Must run after mod.id is set, since every key it reads starts with the id.
        LoadUserData();
    }


    /// <summary>
    /// Reads each key or seeds it with a default and writes it back. Unlike the biomonitor, power
    /// and reliability default to 0 here; multiplier defaults to 25 and upgradeRemain to 180.
    /// </summary>
    private void LoadUserData()
    {
        string str = "_LEVEL";
        if (PlayerPrefs.HasKey(mod.id + str))
        {
            mod.level = PlayerPrefs.GetInt(mod.id + str);
        }
        else
        {
            mod.level = 1;
            PlayerPrefs.SetInt(mod.id + str, mod.level);
        }
        str = "_POWER";
        if (PlayerPrefs.HasKey(mod.id + str))
        {
            mod.power = PlayerPrefs.GetInt(mod.id + str);
        }
        else
        {
            mod.power = 0;
            PlayerPrefs.SetInt(mod.id + str, mod.power);
        }
        str = "_RELIABILITY";
        if (PlayerPrefs.HasKey(mod.id + str))
        {
            mod.reliability = PlayerPrefs.GetInt(mod.id + str);
        }
        else
        {
            mod.reliability = 0;
            PlayerPrefs.SetInt(mod.id + str, mod.reliability);
        }
        // Read into the class's own field, not into mod, and stored under the same key
        // SaveUserData and DeleteUserData use.
        str = "_MULTIPLIER";
        if (PlayerPrefs.HasKey(mod.id + str))
        {
            multiplier = PlayerPrefs.GetInt(mod.id + str);
        }
        else
        {
            multiplier = 25;
            // Writing the default back means later loads take the stored branch even if the
            // default here changes.
            PlayerPrefs.SetInt(mod.id + str, multiplier);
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
    /// Sets the same defaults LoadUserData uses, in memory only; call SaveUserData to store them.
    /// </summary>
    public void ResetUserData()
    {
        mod.level = 1;
        mod.power = 0;
        mod.reliability = 0;
        multiplier = 25;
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
    /// Writes all fifteen values, multiplier included, under the keys LoadUserData reads.
    /// </summary>
    public void SaveUserData()
    {
        PlayerPrefs.SetInt(mod.id + "_LEVEL", mod.level);
        PlayerPrefs.SetInt(mod.id + "_POWER", mod.power);
        PlayerPrefs.SetInt(mod.id + "_RELIABILITY", mod.reliability);
        PlayerPrefs.SetInt(mod.id + "_MULTIPLIER", multiplier);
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
    /// Deletes all fifteen keys but leaves the current values in mod and multiplier untouched until
    /// the next construction reseeds the defaults.
    /// </summary>
    public void DeleteUserData()
    {
        PlayerPrefs.DeleteKey(mod.id + "_LEVEL");
        PlayerPrefs.DeleteKey(mod.id + "_POWER");
        PlayerPrefs.DeleteKey(mod.id + "_RELIABILITY");
        PlayerPrefs.DeleteKey(mod.id + "_MULTIPLIER");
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
