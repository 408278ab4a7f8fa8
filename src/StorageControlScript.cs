/*
 * Sets up the storage module's ModuleScript with a localized title and description, fixed tabs,
 * descriptive tags and per-action cost constants, then restores its changeable state from
 * PlayerPrefs. Every persisted field is keyed as mod.id plus a suffix, so "STORAGE_LEVEL" holds
 * the level. LoadUserData reads fourteen keys and writes a default for any that are missing,
 * SaveUserData writes the same fourteen, and DeleteUserData removes them. ResetUserData changes
 * only the in-memory values, so SaveUserData must follow it for the reset to persist.
 */
using UnityEngine;

/// <summary>
/// A plain class, not a MonoBehaviour, so it is created with new and needs GameManager.instance to
/// exist already.
/// </summary>
public class StorageControlScript
{
	/// <summary>
	/// The public module record filled by the constructor; SaveUserData persists whatever state
	/// fields it holds at call time.
	/// </summary>
	public ModuleScript		mod;

	/// <summary>
	/// Order matters: mod.id must be set before the language lookup and LoadUserData, because both
	/// build their keys from it.
	/// </summary>
	public StorageControlScript()
		{
		// initialize module class
		mod				= new ModuleScript();

		// module ID for saving / loading
		mod.id			= "STORAGE";

		// module title
		for (int i=0; i<GameManager.instance.arrayLangParam.Length; i++)
			{
			// Matches entries such as "STORAGE_TITLE_" plus the current language and takes the
			// value at the same index in arrayLangVal, so the two arrays must be parallel; a later
			// match overwrites an earlier one, and with no match the title is not assigned here.
			if (GameManager.instance.arrayLangParam[i] == mod.id + "_TITLE_" + GameManager.instance.language)
				mod.title	= GameManager.instance.arrayLangVal[i];
			if (GameManager.instance.arrayLangParam[i] == mod.id + "_DESC_" + GameManager.instance.language)
				mod.desc	= GameManager.instance.arrayLangVal[i];
			}

		// tabs to appear in details screen
		mod.tabs		= new int[] { 1, 1, 1, 0 };

		// upgradeable
		mod.upgradeable		= true;
		// maintainable
		mod.maintainable	= true;
		// stoppable
		mod.stoppable		= true;

		// descriptive tags
		// level
		mod.param1	= new string[] { DescriptionScript.getMemoryConsp(), DescriptionScript.getBatteryReliability(), string.Empty, string.Empty };
		// Each 1 lines up with a filled param1 slot and each 0 with an empty one, so keep the two
		// arrays in step.
		mod.bin1	= new int[] { 1, 1, 0, 0 };
		// power
		mod.param2	= new string[] { DescriptionScript.getReliability(), string.Empty, string.Empty, string.Empty };
		// The same pairing for param2, where only the first slot is filled.
		mod.bin2	= new int[] { 1, 0, 0, 0 };

		// constant consp & gain params
		mod.conspMemory	= new float[] { 1f, 1.5f, 2f, 2.5f, 3f };

		// upgrade constants
		mod.upgradeTotal		= new int[] { 60, 120, 180, 300 };
		// The upgrade arrays hold four entries each at matching indexes, while conspMemory holds
		// five.
		mod.upgradeMemory		= new float[] { 22f, 25f, 28f, 34f };
		// Point and component costs are stored as negative amounts, for example -600 points and
		// -50 components at index 0.
		mod.upgradePoint		= new float[] { -600f, -1200f, -3600f, -5000f };
		mod.upgradeComponent	= new int[] { -50, -100, -150, -250 };

		// repair constants
		mod.repairTotal			= 15;
		// Repair costs are single values rather than arrays, and their point and component amounts
		// are again negative.
		mod.repairMemory		= 5.5f;
		mod.repairPoint			= -200f;
		mod.repairComponent		= -100;

		// mcheck constants
		mod.mcheckTotal			= 60;
		mod.mcheckMemory		= 27.5f;
		mod.mcheckPoint			= -100f;
		mod.mcheckComponent		= 0;

		// start constants
		mod.startTotal			= 10;
		// Start and stop use the same constants: 10 total, 4.5 memory, -100 points and 0
		// components.
		mod.startMemory			= 4.5f;
		mod.startPoint			= -100f;
		mod.startComponent		= 0;

		// stop constants
		mod.stopTotal			= 10;
		mod.stopMemory			= 4.5f;
		mod.stopPoint			= -100f;
		mod.stopComponent		= 0;

		// load all saved values
		LoadUserData();
		}

	/// <summary>
	/// Each block follows one pattern: if mod.id plus the suffix exists in PlayerPrefs, its value
	/// is read into mod; otherwise the default is assigned and written back, so every key exists
	/// after the first run. The defaults here must match ResetUserData.
	/// </summary>
	private void LoadUserData()
		{
		string	key;

		// level
		key		= "_LEVEL";
		// For example, a first launch finds no "STORAGE_LEVEL" key, so it sets the level to 1 and
		// stores 1; later launches read the stored level.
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
			mod.power	= 0;
			PlayerPrefs.SetInt(mod.id + key, mod.power);
			}

		// reliability
		key		= "_RELIABILITY";
		if (PlayerPrefs.HasKey(mod.id + key))
			mod.reliability	= PlayerPrefs.GetInt(mod.id + key);
		else
			{
			mod.reliability	= 0;
			PlayerPrefs.SetInt(mod.id + key, mod.reliability);
			}

		// module busy
		key		= "_BUSY";
		// busy and each status field below are ints that default to 0.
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
			// Unlike the other remaining-cost fields, the upgrade default is 180 rather than 0,
			// and ResetUserData uses the same value.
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
	/// Restores the in-memory state to the LoadUserData defaults without touching PlayerPrefs, so
	/// call SaveUserData afterwards to persist it, and keep both lists of defaults in step.
	/// </summary>
	public void ResetUserData()
		{
		mod.level		= 1;
		mod.power		= 0;
		mod.reliability	= 0;
		mod.busy		= 0;
		mod.upgrading	= 0;
		mod.upgradeRemain	= 180;
		mod.mchecking	= 0;
		mod.mcheckRemain	= 0;
		mod.repairing	= 0;
		mod.repairRemain= 0;
		mod.starting	= 0;
		mod.startRemain	= 0;
		mod.stopping	= 0;
		mod.stopRemain	= 0;
		}

	/// <summary>
	/// Writes all fourteen state fields under the keys LoadUserData reads; the cost constants are
	/// not stored here, because the constructor sets them each time it runs.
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
