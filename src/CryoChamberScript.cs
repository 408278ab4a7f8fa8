/*
 * Builds one cryo chamber's ModuleScript record and keeps its changing state in PlayerPrefs. The
 * constructor sets the fixed configuration, looks up the localized title and description, and
 * picks a name by number. It then loads saved state, seeding defaults for any missing key. Every
 * key is mod.id plus a suffix, so each chamber number keeps separate entries. LoadUserData,
 * SaveUserData and DeleteUserData share the same fifteen suffixes, while ResetUserData only
 * changes fields in memory.
 */
using UnityEngine;

/// <summary>
/// All state lives in the public mod field, and each method here reads or writes through it.
/// </summary>
public class CryoChamberScript {

	public ModuleScript mod;

	public CryoChamberScript(int no)	{
		mod = new ModuleScript ();
		mod.id = "CRYOCHAMBER" + no;
		// Scans the parallel arrays arrayLangParam and arrayLangVal for keys such as
		// CRYOCHAMBER2_TITLE_ENG when no is 2 and language is ENG, so GameManager.instance must
		// exist before construction. A missing key leaves title or desc unassigned here. A key
		// listed twice ends with its later value, since the loop never stops early.
		for (int i = 0;i < GameManager.instance.arrayLangParam.Length; i++)
		{
			if (GameManager.instance.arrayLangParam [i] == (mod.id + "_TITLE_" + GameManager.instance.language))
				mod.title = GameManager.instance.arrayLangVal [i];
			if (GameManager.instance.arrayLangParam [i] == (mod.id + "_DESC_" + GameManager.instance.language))
				mod.desc = GameManager.instance.arrayLangVal [i];
		}
		mod.tabs = new int[]{1,1,0,0};
		mod.upgradeable = false;
		mod.maintainable = true;
		mod.stoppable = false; 
		// A number other than 1, 2 or 3 leaves mod.name unassigned, though id and every
		// PlayerPrefs key still use that number.
		switch (no) {
		case 1:
			mod.name = "Mark Holloway";
			break;
		case 2:
			mod.name = "Victor  Lane";
			break;
		case 3:
			mod.name = "Nora Quint";
			break;
		}
		//fix parameters
		mod.param1 = new string[]{DescriptionScript.getMemoryConsp(),DescriptionScript.getElectricityConsp(),string.Empty,string.Empty};
		// The labels in param1 and param2 are fetched once, in the language active at
		// construction. Each bin flag is 1 exactly where the matching param entry holds a label.
		mod.bin1 = new int[]{1,1,0,0};
		mod.param2 = new string[]{DescriptionScript.getReliability(),string.Empty,string.Empty,string.Empty};
		mod.bin2 = new int[]{1,0,0,0};
		mod.conspMemory = new float[]{1,3,3,3,3};
		mod.conspElectricity = new int[]{-20,-20,-20,-20,-20};
		mod.repairTotal = 0; //cannot repair
		mod.repairMemory = 0; //cannot repair
		mod.repairPoint = 0;
		mod.repairComponent = 0;
		mod.mcheckTotal = 60;
		mod.mcheckMemory = 27.5f;
		mod.mcheckPoint = -100;
		mod.mcheckComponent = 0;
		// Must stay after the id assignment, because every key LoadUserData reads is built from
		// mod.id.
		LoadUserData ();
	}

	/// <summary>
	/// Each block reads a value when its key exists, and otherwise assigns a default and writes it
	/// back, so after the first run all fifteen keys exist. For chamber 1 the first block reads or
	/// creates CRYOCHAMBER1_LEVEL.
	/// </summary>
	void LoadUserData ()
	{
		string mKey;

		mKey = "_LEVEL";
		if (PlayerPrefs.HasKey(mod.id + mKey))
			mod.level = PlayerPrefs.GetInt(mod.id + mKey);
		else
		{
			mod.level = 1;
			PlayerPrefs.SetInt(mod.id + mKey,mod.level);
		}

		mKey = "_POWER";
		if (PlayerPrefs.HasKey(mod.id + mKey))
			mod.power = PlayerPrefs.GetInt(mod.id + mKey);
		else
		{
			mod.power = 1;
			PlayerPrefs.SetInt(mod.id + mKey,mod.power);
		}

		// Health alone uses the float accessors, matching SetFloat in SaveUserData, so a change of
		// type must be made in both places.
		mKey = "_HEALTH";
		if (PlayerPrefs.HasKey(mod.id + mKey))
			mod.health = PlayerPrefs.GetFloat(mod.id + mKey);
		else
		{
			mod.health = 100;
			PlayerPrefs.SetFloat(mod.id + mKey,mod.health);
		}

		mKey = "_RELIABILITY";
		if (PlayerPrefs.HasKey(mod.id + mKey))
			mod.reliability = PlayerPrefs.GetInt(mod.id + mKey);
		else
		{
			mod.reliability = 100;
			PlayerPrefs.SetInt(mod.id + mKey,mod.reliability);
		}

		mKey = "_BUSY";
		if (PlayerPrefs.HasKey(mod.id + mKey))
			mod.busy = PlayerPrefs.GetInt(mod.id + mKey);
		else
		{
			mod.busy = 0;
			PlayerPrefs.SetInt(mod.id + mKey,mod.busy);
		}
	
		mKey = "_UPGRADING";
		if (PlayerPrefs.HasKey(mod.id + mKey))
			mod.upgrading = PlayerPrefs.GetInt(mod.id + mKey);
		else
		{
			mod.upgrading = 0;
			PlayerPrefs.SetInt(mod.id + mKey,mod.upgrading);
		}
		
		mKey = "_UPGRADE_COST_REMAIN";
		if (PlayerPrefs.HasKey(mod.id + mKey))
			mod.upgradeRemain = PlayerPrefs.GetInt(mod.id + mKey);
		else
		{
			// Among the counters, only upgradeRemain defaults to a non-zero value, and
			// ResetUserData assigns the same 180.
			mod.upgradeRemain = 3 * 60 + 0; //3 minute
			PlayerPrefs.SetInt(mod.id + mKey,mod.upgradeRemain);
		}
		
		mKey = "_MCHECKING";
		if (PlayerPrefs.HasKey(mod.id + mKey))
			mod.mchecking = PlayerPrefs.GetInt(mod.id + mKey);
		else
		{
			mod.mchecking = 0;
			PlayerPrefs.SetInt(mod.id + mKey,mod.mchecking);
		}
		
		mKey = "_MCHECK_COST_REMAIN";
		if (PlayerPrefs.HasKey(mod.id + mKey))
			mod.mcheckRemain = PlayerPrefs.GetInt(mod.id + mKey);
		else
		{
			mod.mcheckRemain = 0;
			PlayerPrefs.SetInt(mod.id + mKey,mod.mcheckRemain);
		}
		
		mKey = "_REPAIRING";
		if (PlayerPrefs.HasKey(mod.id + mKey))
			mod.repairing = PlayerPrefs.GetInt(mod.id + mKey);
		else
		{
			mod.repairing = 0;
			PlayerPrefs.SetInt(mod.id + mKey,mod.repairing);
		}
		
		mKey = "_REPAIR_COST_REMAIN";
		if (PlayerPrefs.HasKey(mod.id + mKey))
			mod.repairRemain = PlayerPrefs.GetInt(mod.id + mKey);
		else
		{
			mod.repairRemain = 0;
			PlayerPrefs.SetInt(mod.id + mKey,mod.repairRemain);
		}

		mKey = "_STARTING";
		if (PlayerPrefs.HasKey(mod.id + mKey))
			mod.starting = PlayerPrefs.GetInt(mod.id + mKey);
		else
		{
			mod.starting = 0;
			PlayerPrefs.SetInt(mod.id + mKey,mod.starting);
		}
		
		mKey = "_START_COST_REMAIN";
		if (PlayerPrefs.HasKey(mod.id + mKey))
			mod.startRemain = PlayerPrefs.GetInt(mod.id + mKey);
		else
		{
			mod.startRemain = 0;
			PlayerPrefs.SetInt(mod.id + mKey,mod.startRemain);
		}

		mKey = "_STOPPING";
		if (PlayerPrefs.HasKey(mod.id + mKey))
			mod.stopping = PlayerPrefs.GetInt(mod.id + mKey);
		else
		{
			mod.stopping = 0;
			PlayerPrefs.SetInt(mod.id + mKey,mod.stopping);
		}
		
		mKey = "_STOP_COST_REMAIN";
		if (PlayerPrefs.HasKey(mod.id + mKey))
			mod.stopRemain = PlayerPrefs.GetInt(mod.id + mKey);
		else
		{
			mod.stopRemain = 0;
			PlayerPrefs.SetInt(mod.id + mKey,mod.stopRemain);
		}

	}

	/// <summary>
	/// Assigns the defaults that LoadUserData writes for missing keys, but only in memory;
	/// PlayerPrefs keeps the old values until SaveUserData runs. Fixed settings, title, desc and
	/// name stay as they are.
	/// </summary>
	public void ResetUserData ()
	{
		mod.level = 1;
		mod.power = 1;
		mod.health = 100;
		mod.reliability = 100;
		mod.busy = 0;
		mod.upgrading = 0;
		mod.upgradeRemain = 3 * 60 + 0; //3 minute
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
	/// Writes the fifteen fields under the keys LoadUserData reads, with the same int or float
	/// choice per key, so a later construction with this number restores them.
	/// </summary>
	public void SaveUserData()
	{
		string mKey;
		mKey = "_LEVEL";
		PlayerPrefs.SetInt(mod.id + mKey,mod.level);		
		
		mKey = "_POWER";
		PlayerPrefs.SetInt(mod.id + mKey,mod.power);
		
		mKey = "_HEALTH";
		PlayerPrefs.SetFloat(mod.id + mKey,mod.health);
		
		mKey = "_RELIABILITY";
		PlayerPrefs.SetInt(mod.id + mKey,mod.reliability);

		mKey = "_BUSY";
		PlayerPrefs.SetInt(mod.id + mKey,mod.busy);
		
		mKey = "_UPGRADING";
		PlayerPrefs.SetInt(mod.id + mKey,mod.upgrading);
		
		mKey = "_UPGRADE_COST_REMAIN";
		PlayerPrefs.SetInt(mod.id + mKey,mod.upgradeRemain);
		
		mKey = "_MCHECKING";
		PlayerPrefs.SetInt(mod.id + mKey,mod.mchecking);
		
		mKey = "_MCHECK_COST_REMAIN";
		PlayerPrefs.SetInt(mod.id + mKey,mod.mcheckRemain);
		
		mKey = "_REPAIRING";
		PlayerPrefs.SetInt(mod.id + mKey,mod.repairing);
		
		mKey = "_REPAIR_COST_REMAIN";
		PlayerPrefs.SetInt(mod.id + mKey,mod.repairRemain);

		mKey = "_STARTING";
		PlayerPrefs.SetInt(mod.id + mKey,mod.starting);
		
		mKey = "_START_COST_REMAIN";
		PlayerPrefs.SetInt(mod.id + mKey,mod.startRemain);
		
		mKey = "_STOPPING";
		PlayerPrefs.SetInt(mod.id + mKey,mod.stopping);
		
		mKey = "_STOP_COST_REMAIN";
		PlayerPrefs.SetInt(mod.id + mKey,mod.stopRemain);


	}

	/// <summary>
	/// Removes the fifteen keys but leaves the mod fields unchanged. A later LoadUserData for this
	/// id finds no keys and writes the defaults again.
	/// </summary>
	public void DeleteUserData()
	{
		string mKey;
		mKey = "_LEVEL";
		PlayerPrefs.DeleteKey(mod.id + mKey);
			
		mKey = "_POWER";
		PlayerPrefs.DeleteKey(mod.id + mKey);
			
		mKey = "_RELIABILITY";
		PlayerPrefs.DeleteKey(mod.id + mKey);
			
		mKey = "_HEALTH";
		PlayerPrefs.DeleteKey(mod.id + mKey);
		
		mKey = "_BUSY";
		PlayerPrefs.DeleteKey(mod.id + mKey);
		
		mKey = "_UPGRADING";
		PlayerPrefs.DeleteKey(mod.id + mKey);
		
		mKey = "_UPGRADE_COST_REMAIN";
		PlayerPrefs.DeleteKey(mod.id + mKey);
		
		mKey = "_MCHECKING";
		PlayerPrefs.DeleteKey(mod.id + mKey);
		
		mKey = "_MCHECK_COST_REMAIN";
		PlayerPrefs.DeleteKey(mod.id + mKey);
		
		mKey = "_REPAIRING";
		PlayerPrefs.DeleteKey(mod.id + mKey);
		
		mKey = "_REPAIR_COST_REMAIN";
		PlayerPrefs.DeleteKey(mod.id + mKey);
		
		mKey = "_STARTING";
		PlayerPrefs.DeleteKey(mod.id + mKey);
		
		mKey = "_START_COST_REMAIN";
		PlayerPrefs.DeleteKey(mod.id + mKey);
		
		mKey = "_STOPPING";
		PlayerPrefs.DeleteKey(mod.id + mKey);
		
		mKey = "_STOP_COST_REMAIN";
		PlayerPrefs.DeleteKey(mod.id + mKey);

	}
}
