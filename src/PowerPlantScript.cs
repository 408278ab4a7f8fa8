/*
 * Builds and persists the module record for one numbered power plant, whose id is "POWERPLANT"
 * followed by the constructor argument. The constructor fills a fresh ModuleScript with localized
 * text, per-level tables and fixed action costs, then calls LoadUserData, which keys every saved
 * field by that id. POWERPLANT1 starts unpowered with reliability 0, while any other number starts
 * with power 1 and reliability 85, both on first load and on reset. ResetUserData restores
 * defaults in memory only, SaveUserData writes all fourteen fields, and DeleteUserData removes
 * their keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerPlantScript
{

	// common params for module object
	public ModuleScript mod;

	public PowerPlantScript(int no)
	{
		mod = new ModuleScript();
		// The number becomes part of every key: no = 2 gives id "POWERPLANT2" and keys such as
		// "POWERPLANT2_LEVEL", so each instance keeps separate saved state, while two instances
		// built with the same number share the same keys.
		mod.id = "POWERPLANT"+no;
		// Looks up title and description in the parallel language arrays by key, for example
		// "POWERPLANT2_TITLE_" plus the language; the same index in arrayLangVal gives the text,
		// and a later duplicate key overrides an earlier one.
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
		// param1 and bin1 line up by position, with an empty string where bin1 holds 0; param2 and
		// bin2 follow the same pattern.
		mod.param1 = new string[]{DescriptionScript.getGenerationEfficieny(),DescriptionScript.getMemoryConsp(),string.Empty,DescriptionScript.getElectricityGeneration()};
		mod.bin1 = new int[]{1,1,0,1};
		mod.param2 = new string[]{DescriptionScript.getReliability(),string.Empty,string.Empty,string.Empty};
		mod.bin2 = new int[]{1,0,0,0}; 
		// These tables hold five entries each, while the upgrade tables hold four;
		// conspElectricity takes the place that capacity has in the distribution module.
		mod.efficiency = new int[]{52,54,56,58,62};
		mod.conspMemory = new float[]{1f,1.5f,2f,2.5f,3f};
		mod.conspElectricity = new int[]{700,800,900,1000,1200};

		mod.upgradeTotal = new int[]{60,120,180,300};
		mod.upgradeMemory = new float[]{22f,25f,28f,34f};
		// Costs are stored as negative values, for example -600 points and -50 components in the
		// first upgrade entry.
		mod.upgradePoint = new float[]{-600f,-1800f,-3600f,-5000f};
		mod.upgradeComponent = new int[]{-50,-100,-150,-250};

		mod.repairTotal = 20;
		mod.repairMemory = 5.5f;
		mod.repairPoint = -500f;
		mod.repairComponent = -400;

		mod.mcheckTotal = 60;
		mod.mcheckMemory = 24.5f;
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

		// Runs after mod.id is assigned, since every key it builds starts with the id.
		LoadUserData();
	}

	/// <summary>
	/// For each field, an existing PlayerPrefs key wins; otherwise the default is applied and
	/// written back immediately, so the key exists on every later load.
	/// </summary>
	private void LoadUserData()
	{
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
			// Only the exact id "POWERPLANT1" gets power 0 here; for example, new
			// PowerPlantScript(3) on a fresh save stores 1 under "POWERPLANT3_POWER".
			if(mod.id=="POWERPLANT1"){
				mod.power = 0;
			}else{
				mod.power = 1;
			}
			PlayerPrefs.SetInt(mod.id+_pref, mod.power);
		}
		
		_pref = "_RELIABILITY";
		if(PlayerPrefs.HasKey(mod.id+_pref)){
			mod.reliability = PlayerPrefs.GetInt(mod.id+_pref);
		}else{
			// Same id split as power: a fresh "POWERPLANT3_RELIABILITY" is stored as 85, while
			// POWERPLANT1 gets 0.
			if(mod.id=="POWERPLANT1"){
				mod.reliability = 0;
			}else{
				mod.reliability = 85;
			}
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
	/// Repeats the id checks from LoadUserData so a reset plant returns to its own starting power
	/// and reliability; changes stay in memory until SaveUserData runs.
	/// </summary>
	public void ResetUserData()
	{
		mod.level = 1;
		if(mod.id=="POWERPLANT1"){
			mod.power = 0;
		}else{
			mod.power = 1;
		}
		if(mod.id=="POWERPLANT1"){
			mod.reliability = 0;
		}else{
			mod.reliability = 85;
		}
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
	/// Writes all fourteen fields under the same suffixes LoadUserData reads.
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
	/// Removes the fourteen keys for this id only, leaving the fields on mod and any other plant's
	/// keys as they are.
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
