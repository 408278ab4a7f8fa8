using UnityEngine;

/// <summary>
/// Sets up the water recovery module. Upgradeable and stoppable are false, and no cost constants or
/// ResetUserData exist here. The saved-state keys still match the storage module's.
/// </summary>
public class WaterRecovery
	{
	public ModuleScript		mod;

	public WaterRecovery()
		{
		// initialize module class
		mod				= new ModuleScript();

		// module ID for saving / loading
		mod.id			= "WATERRECOVERY";

		// module title
		for (int i=0; i<GameManager.instance.arrayLangParam.Length; i++)
			{
			// Same lookup as the other modules, using keys such as "WATERRECOVERY_TITLE_" plus the
			// language code. With no match, title and desc keep their defaults, and the last match
			// wins.
			if (GameManager.instance.arrayLangParam[i] == mod.id + "_TITLE_" + GameManager.instance.language)
				mod.title	= GameManager.instance.arrayLangVal[i];
			if (GameManager.instance.arrayLangParam[i] == mod.id + "_DESC_" + GameManager.instance.language)
				mod.desc	= GameManager.instance.arrayLangVal[i];
			}

		// tabs to appear in details screen
		mod.tabs		= new int[] { 1, 1, 0, 0 };

		// upgradeable
		mod.upgradeable		= false;
		// maintainable
		mod.maintainable	= true;
		// stoppable
		mod.stoppable		= false;

		// descriptive tags
		// memory cost
		mod.param1	= new string[] { string.Empty, string.Empty, DescriptionScript.getMemoryConsp(), DescriptionScript.getElectricityConsp() };
		// Here the tags sit in slots 2 and 3, and the 1s in bin1 line up with them.
		mod.bin1	= new int[] { 0, 0, 1, 1 };

		// power
		mod.param2	= new string[] { DescriptionScript.getReliability(), string.Empty, string.Empty, string.Empty };
		mod.bin2	= new int[] { 1, 0, 0, 0 };

		// constant consp & gain params
		mod.conspMemory	= new float[] { 3f, 3f, 3f, 3f, 3f };
		// Electricity is negative and memory positive. Both stay the same across all five entries.
		mod.conspElectricity	= new int[] { -20, -20, -20, -20, -20 };

		// load all saved values
		LoadUserData();
		}

	/// <summary>
	/// Uses the same write-back-on-missing pattern as the storage module. After the first run,
	/// every key below exists in PlayerPrefs.
	/// </summary>
	private void LoadUserData()
		{
		string	key;

		// level
		key		= "_LEVEL";
		if (PlayerPrefs.HasKey(mod.id + key))
			mod.level	= PlayerPrefs.GetInt(mod.id + key);
		else
			{
			mod.level	= 1;
			PlayerPrefs.SetInt(mod.id + key, mod.level);
			}

		// power
		key		= "_POWER";
		if (PlayerPrefs.HasKey(mod.id + key))
			mod.power	= PlayerPrefs.GetInt(mod.id + key);
		else
			{
			// The first-run defaults differ from the storage module: power starts at 1 and
			// reliability at 100.
			mod.power	= 1;
			PlayerPrefs.SetInt(mod.id + key, mod.power);
			}

		// reliability
		key		= "_RELIABILITY";
		if (PlayerPrefs.HasKey(mod.id + key))
			mod.reliability	= PlayerPrefs.GetInt(mod.id + key);
		else
			{
			mod.reliability	= 100;
			PlayerPrefs.SetInt(mod.id + key, mod.reliability);
			}

		// module busy
		key		= "_BUSY";
		if (PlayerPrefs.HasKey(mod.id + key))
			mod.busy		= PlayerPrefs.GetInt(mod.id + key);
		else
			{
			mod.busy		= 0;
			PlayerPrefs.SetInt(mod.id + key, mod.busy);
			}

		// upgrading status
		key		= "_UPGRADING";
		if (PlayerPrefs.HasKey(mod.id + key))
			mod.upgrading	= PlayerPrefs.GetInt(mod.id + key);
		else
			{
			mod.upgrading	= 0;
			PlayerPrefs.SetInt(mod.id + key, mod.upgrading);
			}
		// upgrade remaining cost
		key		= "_UPGRADE_COST_REMAIN";
		if (PlayerPrefs.HasKey(mod.id + key))
			mod.upgradeRemain	= PlayerPrefs.GetInt(mod.id + key);
		else
			{
			// Defaults to 180 even though this module is marked not upgradeable.
			mod.upgradeRemain	= 180;
			PlayerPrefs.SetInt(mod.id + key, mod.upgradeRemain);
			}

		// maintenance check status
		key		= "_MCHECKING";
		if (PlayerPrefs.HasKey(mod.id + key))
			mod.mchecking	= PlayerPrefs.GetInt(mod.id + key);
		else
			{
			mod.mchecking	= 0;
			PlayerPrefs.SetInt(mod.id + key, mod.mchecking);
			}
		// maintenance check remaining cost
		key		= "_MCHECK_COST_REMAIN";
		if (PlayerPrefs.HasKey(mod.id + key))
			mod.mcheckRemain	= PlayerPrefs.GetInt(mod.id + key);
		else
			{
			mod.mcheckRemain	= 0;
			PlayerPrefs.SetInt(mod.id + key, mod.mcheckRemain);
			}

		// repairing status
		key		= "_REPAIRING";
		if (PlayerPrefs.HasKey(mod.id + key))
			mod.repairing	= PlayerPrefs.GetInt(mod.id + key);
		else
			{
			mod.repairing	= 0;
			PlayerPrefs.SetInt(mod.id + key, mod.repairing);
			}
		// repairing remaining cost
		key		= "_REPAIR_COST_REMAIN";
		if (PlayerPrefs.HasKey(mod.id + key))
			mod.repairRemain	= PlayerPrefs.GetInt(mod.id + key);
		else
			{
			mod.repairRemain	= 0;
			PlayerPrefs.SetInt(mod.id + key, mod.repairRemain);
			}

		// starting status
		key		= "_STARTING";
		if (PlayerPrefs.HasKey(mod.id + key))
			mod.starting	= PlayerPrefs.GetInt(mod.id + key);
		else
			{
			mod.starting	= 0;
			PlayerPrefs.SetInt(mod.id + key, mod.starting);
			}
		// start remaining cost
		key		= "_START_COST_REMAIN";
		if (PlayerPrefs.HasKey(mod.id + key))
			mod.startRemain	= PlayerPrefs.GetInt(mod.id + key);
		else
			{
			mod.startRemain	= 0;
			PlayerPrefs.SetInt(mod.id + key, mod.startRemain);
			}

		// stopping status
		key		= "_STOPPING";
		if (PlayerPrefs.HasKey(mod.id + key))
			mod.stopping	= PlayerPrefs.GetInt(mod.id + key);
		else
			{
			mod.stopping	= 0;
			PlayerPrefs.SetInt(mod.id + key, mod.stopping);
			}
		// stop remaining cost
		key		= "_STOP_COST_REMAIN";
		if (PlayerPrefs.HasKey(mod.id + key))
			mod.stopRemain	= PlayerPrefs.GetInt(mod.id + key);
		else
			{
			mod.stopRemain	= 0;
			PlayerPrefs.SetInt(mod.id + key, mod.stopRemain);
			}
		}

	/// <summary>
	/// Key suffixes must stay identical to those in LoadUserData, or the value is reset to its
	/// default on the next load.
	/// </summary>
	public void SaveUserData()
		{
		// level
		PlayerPrefs.SetInt(mod.id + "_LEVEL", mod.level);
		// power
		PlayerPrefs.SetInt(mod.id + "_POWER", mod.power);
		// reliability
		PlayerPrefs.SetInt(mod.id + "_RELIABILITY", mod.reliability);

		// module busy
		PlayerPrefs.SetInt(mod.id + "_BUSY", mod.busy);

		// upgrading status
		PlayerPrefs.SetInt(mod.id + "_UPGRADING", mod.upgrading);
		// upgrade remaining cost
		PlayerPrefs.SetInt(mod.id + "_UPGRADE_COST_REMAIN", mod.upgradeRemain);

		// maintenance check status
		PlayerPrefs.SetInt(mod.id + "_MCHECKING", mod.mchecking);
		// maintenance check remaining cost
		PlayerPrefs.SetInt(mod.id + "_MCHECK_COST_REMAIN", mod.mcheckRemain);

		// repairing status
		PlayerPrefs.SetInt(mod.id + "_REPAIRING", mod.repairing);
		// repair remaining cost
		PlayerPrefs.SetInt(mod.id + "_REPAIR_COST_REMAIN", mod.repairRemain);

		// starting status
		PlayerPrefs.SetInt(mod.id + "_STARTING", mod.starting);
		// start remaining cost
		PlayerPrefs.SetInt(mod.id + "_START_COST_REMAIN", mod.startRemain);

		// stopping status
		PlayerPrefs.SetInt(mod.id + "_STOPPING", mod.stopping);
		// stop remaining cost
		PlayerPrefs.SetInt(mod.id + "_STOP_COST_REMAIN", mod.stopRemain);
		}

	// for module code changes
	public void DeleteUserData()
		{
		// level
		PlayerPrefs.DeleteKey(mod.id + "_LEVEL");
		// power
		PlayerPrefs.DeleteKey(mod.id + "_POWER");
		// reliability
		PlayerPrefs.DeleteKey(mod.id + "_RELIABILITY");
		// modules module1
		PlayerPrefs.DeleteKey(mod.id + "_MODULE1_HEALTH");
		// modules module2
		PlayerPrefs.DeleteKey(mod.id + "_MODULE2_HEALTH");
		// modules module3
		PlayerPrefs.DeleteKey(mod.id + "_MODULE3_HEALTH");
		// modules module4
		PlayerPrefs.DeleteKey(mod.id + "_MODULE4_HEALTH");
		// modules module5
		PlayerPrefs.DeleteKey(mod.id + "_MODULE5_HEALTH");

		// module busy
		PlayerPrefs.DeleteKey(mod.id + "_BUSY");

		// upgrading status
		PlayerPrefs.DeleteKey(mod.id + "_UPGRADING");
		// upgrade remaining cost
		PlayerPrefs.DeleteKey(mod.id + "_UPGRADE_COST_REMAIN");

		// maintenance check status
		PlayerPrefs.DeleteKey(mod.id + "_MCHECKING");
		// maintenance check remaining cost
		PlayerPrefs.DeleteKey(mod.id + "_MCHECK_COST_REMAIN");

		// repairing status
		PlayerPrefs.DeleteKey(mod.id + "_REPAIRING");
		// repair remaining cost
		PlayerPrefs.DeleteKey(mod.id + "_REPAIR_COST_REMAIN");

		// starting status
		PlayerPrefs.DeleteKey(mod.id + "_STARTING");
		// start remaining cost
		PlayerPrefs.DeleteKey(mod.id + "_START_COST_REMAIN");

		// stopping status
		PlayerPrefs.DeleteKey(mod.id + "_STOPPING");
		// stop remaining cost
		PlayerPrefs.DeleteKey(mod.id + "_STOP_COST_REMAIN");
		}
	}
