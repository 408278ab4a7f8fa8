/*
 * Builds and persists the module record for the POWERDIST module. The constructor fills a fresh
 * ModuleScript with localized text, per-level stat tables and fixed costs for upgrade, repair,
 * mcheck, start and stop. It then calls LoadUserData, which needs mod.id already set because every
 * PlayerPrefs key is mod.id plus a suffix such as "_LEVEL". The fourteen changing fields live on
 * mod from then on. ResetUserData restores their defaults in memory, SaveUserData writes them all
 * back, and DeleteUserData removes their keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerDistScript
{

	// common params for module object
	public ModuleScript mod;

	public PowerDistScript()
	{
		mod = new ModuleScript();
		mod.id = "POWERDIST";
		// Scans the parallel language arrays, where a key at index i in arrayLangParam selects the
		// text at the same index in arrayLangVal. For a language value of EN the keys sought are
		// "POWERDIST_TITLE_EN" and "POWERDIST_DESC_EN". If a key appears twice the later entry
		// wins, and if it is absent the field keeps whatever ModuleScript set.
		for(int i=0;i<GameManager.instance.arrayLangParam.Length;i++){
			if(GameManager.instance.arrayLangParam[i] == mod.id+"_TITLE_"+GameManager.instance.language){
				mod.title = GameManager.instance.arrayLangVal[i];
			}
			if(GameManager.instance.arrayLangParam[i] == mod.id+"_DESC_"+GameManager.instance.language){
				mod.desc = GameManager.instance.arrayLangVal[i];
			}
		}
		mod.tabs = new int[]{1,1,1,0};
		mod.upgradeable = true;
		mod.maintainable = true;
		mod.stoppable = true;
		// param1 and bin1 line up by position: where bin1 holds 0 the matching param1 entry is an
		// empty string, and param2 with bin2 follow the same pattern.
		mod.param1 = new string[]{DescriptionScript.getDistEff(),DescriptionScript.getMemoryConsp(),string.Empty,DescriptionScript.gettransferCapacity()};
		mod.bin1 = new int[]{1,1,0,1};
		mod.param2 = new string[]{DescriptionScript.getReliability(),string.Empty,string.Empty,string.Empty};
		mod.bin2 = new int[]{1,0,0,0};
		// Per-level tables hold five entries each while the upgrade tables below hold four; keep
		// these lengths in step when changing the number of levels.
		mod.efficiency = new int[]{80,84,88,92,98};
		mod.capacity = new int[]{700,900,1050,1300,1600};
		mod.conspMemory = new float[]{4f,4.5f,5f,5.5f,6f};

		mod.upgradeTotal = new int[]{60,120,180,300};
		mod.upgradeMemory = new float[]{22f,25f,28f,34f};
		// Costs are stored as negative values, for example -600 points and -50 components in the
		// first upgrade entry.
		mod.upgradePoint = new float[]{-600f,-1800f,-3600f,-5000f};
		mod.upgradeComponent = new int[]{-50,-100,-150,-250};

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

		// Runs after mod.id is assigned, since every key LoadUserData builds starts with the id.
		LoadUserData();
	}

	/// <summary>
	/// Each block reads one int key, mod.id plus a suffix, from PlayerPrefs. On a missing key it
	/// applies a default and writes it back at once, so the key exists from then on. Example: on a
	/// fresh save "POWERDIST_LEVEL" is absent, so level becomes 1 and 1 is stored.
	/// </summary>
	private void LoadUserData()
	{
		// _pref is reused for every suffix; each suffix must match the literal key used in
		// SaveUserData and DeleteUserData, or load and save would touch different keys.
		string _pref = "_LEVEL";
		if(PlayerPrefs.HasKey(mod.id+_pref)){
			mod.level = PlayerPrefs.GetInt(mod.id+_pref);
		}else{
			mod.level = 1;
			PlayerPrefs.SetInt(mod.id+_pref, mod.level);
		}

		_pref = "_POWER";
		if(PlayerPrefs.HasKey(mod.id+_pref)){
			mod.power = PlayerPrefs.GetInt(mod.id+_pref);
		}else{
			mod.power = 0;
			PlayerPrefs.SetInt(mod.id+_pref, mod.power);
		}

		_pref = "_RELIABILITY";
		if(PlayerPrefs.HasKey(mod.id+_pref)){
			mod.reliability = PlayerPrefs.GetInt(mod.id+_pref);
		}else{
			mod.reliability = 0;
			PlayerPrefs.SetInt(mod.id+_pref, mod.reliability);
		}

		_pref = "_BUSY";
		if(PlayerPrefs.HasKey(mod.id+_pref)){
			mod.busy = PlayerPrefs.GetInt(mod.id+_pref);
		}else{
			mod.busy = 0;
			PlayerPrefs.SetInt(mod.id+_pref, mod.busy);
		}

		_pref = "_UPGRADING";
		if(PlayerPrefs.HasKey(mod.id+_pref)){
			mod.upgrading = PlayerPrefs.GetInt(mod.id+_pref);
		}else{
			mod.upgrading = 0;
			PlayerPrefs.SetInt(mod.id+_pref, mod.upgrading);
		}

		_pref = "_UPGRADE_COST_REMAIN";
		if(PlayerPrefs.HasKey(mod.id+_pref)){
			mod.upgradeRemain = PlayerPrefs.GetInt(mod.id+_pref);
		}else{
			// The default 180 is repeated in ResetUserData; both places must change together.
			mod.upgradeRemain = 180;
			PlayerPrefs.SetInt(mod.id+_pref, mod.upgradeRemain);
		}

		_pref = "_MCHECKING";
		if(PlayerPrefs.HasKey(mod.id+_pref)){
			mod.mchecking = PlayerPrefs.GetInt(mod.id+_pref);
		}else{
			mod.mchecking = 0;
			PlayerPrefs.SetInt(mod.id+_pref, mod.mchecking);
		}

		_pref = "_MCHECK_COST_REMAIN";
		if(PlayerPrefs.HasKey(mod.id+_pref)){
			mod.mcheckRemain = PlayerPrefs.GetInt(mod.id+_pref);
		}else{
			mod.mcheckRemain = 0;
			PlayerPrefs.SetInt(mod.id+_pref, mod.mcheckRemain);
		}

		_pref = "_REPAIRING";
		if(PlayerPrefs.HasKey(mod.id+_pref)){
			mod.repairing = PlayerPrefs.GetInt(mod.id+_pref);
		}else{
			mod.repairing = 0;
			PlayerPrefs.SetInt(mod.id+_pref, mod.repairing);
		}

		_pref = "_REPAIR_COST_REMAIN";
		if(PlayerPrefs.HasKey(mod.id+_pref)){
			mod.repairRemain = PlayerPrefs.GetInt(mod.id+_pref);
		}else{
			mod.repairRemain = 0;
			PlayerPrefs.SetInt(mod.id+_pref, mod.repairRemain);
		}

		_pref = "_STARTING";
		if(PlayerPrefs.HasKey(mod.id+_pref)){
			mod.starting = PlayerPrefs.GetInt(mod.id+_pref);
		}else{
			mod.starting = 0;
			PlayerPrefs.SetInt(mod.id+_pref, mod.starting);
		}

		_pref = "_START_COST_REMAIN";
		if(PlayerPrefs.HasKey(mod.id+_pref)){
			mod.startRemain = PlayerPrefs.GetInt(mod.id+_pref);
		}else{
			mod.startRemain = 0;
			PlayerPrefs.SetInt(mod.id+_pref, mod.startRemain);
		}

		_pref = "_STOPPING";
		if(PlayerPrefs.HasKey(mod.id+_pref)){
			mod.stopping = PlayerPrefs.GetInt(mod.id+_pref);
		}else{
			mod.stopping = 0;
			PlayerPrefs.SetInt(mod.id+_pref, mod.stopping);
		}

		_pref = "_STOP_COST_REMAIN";
		if(PlayerPrefs.HasKey(mod.id+_pref)){
			mod.stopRemain = PlayerPrefs.GetInt(mod.id+_pref);
		}else{
			mod.stopRemain = 0;
			PlayerPrefs.SetInt(mod.id+_pref, mod.stopRemain);
		}
	}

	/// <summary>
	/// Sets only the in-memory fields to the same defaults LoadUserData uses; nothing reaches
	/// PlayerPrefs until SaveUserData is called.
	/// </summary>
	public void ResetUserData()
	{
		mod.level = 1;
		mod.power = 0;
		mod.reliability = 0;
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
	/// Writes all fourteen fields under the same keys LoadUserData reads.
	/// </summary>
	public void SaveUserData()
	{
		PlayerPrefs.SetInt(mod.id+"_LEVEL", mod.level);
		PlayerPrefs.SetInt(mod.id+"_POWER", mod.power);
		PlayerPrefs.SetInt(mod.id+"_RELIABILITY", mod.reliability);
		PlayerPrefs.SetInt(mod.id+"_BUSY", mod.busy);
		PlayerPrefs.SetInt(mod.id+"_UPGRADING", mod.upgrading);
		PlayerPrefs.SetInt(mod.id+"_UPGRADE_COST_REMAIN", mod.upgradeRemain);
		PlayerPrefs.SetInt(mod.id+"_MCHECKING", mod.mchecking);
		PlayerPrefs.SetInt(mod.id+"_MCHECK_COST_REMAIN", mod.mcheckRemain);
		PlayerPrefs.SetInt(mod.id+"_REPAIRING", mod.repairing);
		PlayerPrefs.SetInt(mod.id+"_REPAIR_COST_REMAIN", mod.repairRemain);
		PlayerPrefs.SetInt(mod.id+"_STARTING", mod.starting);
		PlayerPrefs.SetInt(mod.id+"_START_COST_REMAIN", mod.startRemain);
		PlayerPrefs.SetInt(mod.id+"_STOPPING", mod.stopping);
		PlayerPrefs.SetInt(mod.id+"_STOP_COST_REMAIN", mod.stopRemain);
	}

	/// <summary>
	/// Removes the fourteen keys but leaves the fields on mod as they are; a later LoadUserData, as
	/// run by a new instance, finds no keys and recreates the defaults.
	/// </summary>
	public void DeleteUserData()
	{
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
