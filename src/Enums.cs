/// <summary>
/// Groups three enums that give fixed integer codes to modules, tabs and module actions.
/// </summary>
public class Enums {

	/// <summary>
	/// Values are explicit, so HELP, COMM and RADAR take 17 to 19 even though they are declared
	/// before SHIELDMONITOR's 10.
	/// </summary>
	public enum Module
	{
		NULL = 0,
		POWERPLANT1 = 1,
		POWERPLANT2 = 2,
		POWERDIST = 3,
		ANN = 4,
		STORAGECONTROL = 5,
		BATTERY1 = 6,
		BATTERY2 = 7,
		BATTERY3 = 8,
		BATTERY4 = 9,
		HELP = 17,
		COMM = 18,
		RADAR = 19,
		SHIELDMONITOR = 10, 
		CRYOCHAMBER1 = 11,
		CRYOCHAMBER2 = 12,
		CRYOCHAMBER3 = 13,
		STATISTICS = 14,
		PLANT = 15,
		BIOMONITOR = 16,
	}

	public enum Tab
	{
		NULL = 0,
		INFO = 1,
		MCHECK = 2
	}
	
	public enum Action
	{
		NULL = 0,
		UPGRADE = 1,
		REPAIR = 2,
		MCHECK = 3
	}
}
