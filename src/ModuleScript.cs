/*
 * Holds one ship system's serialized configuration and live state, and renders its detail tabs
 * through the GameManager singleton. The ShowTab methods choose a panel from power, reliability,
 * busy and the per-process flags, and record in GameManager.currentDetailAction which process
 * ActionBtnClick should start. ActionBtnClick checks resources, loads a countdown from the
 * matching total and sets busy plus one process flag. Each UpdateModule call counts that down and
 * applies the result when it ends, while CancelBtnClick clears the flags and restores the
 * resources. UpdateReliability wears a powered module down to breakdown, and ShutDown starts a
 * forced stop that UpdateModule completes.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Serializable so Unity can store and load its public fields; all UI output goes through
/// GameManager.instance.
/// </summary>
[Serializable]
public class ModuleScript
{
	public string id;
	public string name;
	public string title;
	public string desc;
	public int[] tabs;
	public bool upgradeable;
	public bool maintainable;
	public bool stoppable;
	public bool addonattachable;
	/// <summary>
	/// Per-level tables: entry level-1 holds the current level's value, and SetUpgradeStats also
	/// reads entry level, so each table needs one entry per level.
	/// </summary>
	public int[] efficiency;
	public int[] capacity;
	public int[] storred;
	public float[] conspMemory;
    public float totalMemory;
    public float[] conspPoint;
    public int[] conspElectricity;
	/// <summary>
	/// 1 while any timed process runs. It blocks new processes in the tab views and pauses
	/// reliability loss in UpdateReliability.
	/// </summary>
	public int busy;

	/// <summary>
	/// Upgrade costs indexed by level-1, giving the cost of going from level to level+1, so level 1
	/// uses entry 0.
	/// </summary>
	public int[] upgradeTotal;
	public float[] upgradeMemory;
	public float[] upgradePoint;
	public int[] upgradeComponent;

	/// <summary>
	/// Fixed costs of a maintenance check. Repair, start and stop use the same memory, point,
	/// component and total pattern, where total is the countdown length in UpdateModule calls.
	/// </summary>
	public int mcheckTotal;
	public float mcheckMemory;
	public float mcheckPoint;
	public int mcheckComponent;

	public int repairTotal;
	public float repairMemory;
	public float repairPoint;
	public int repairComponent;

	//dynamic
	public int stored;
	/// <summary>
	/// 1-based and capped at 5; the tab views treat level 5 as fully upgraded.
	/// </summary>
	public int level;
	/// <summary>
	/// 1 when running, 0 when off. Most stat values are multiplied by it, so an off module shows
	/// zeros.
	/// </summary>
	public int power;
	public float health;
	/// <summary>
	/// 0 means broken down, and a broken module must be repaired before it can restart. Values
	/// above 50 keep the second indicator in its normal state.
	/// </summary>
	public int reliability;

	//on progress
	public int upgrading;
	public int upgradeRemain;
	public int mchecking;
	public int mcheckRemain;
	public int repairing;
	public int repairRemain;

	public int startTotal;
	public float startMemory;
	public float startPoint;
	public int startComponent;
	public int stopTotal;
	public float stopMemory;
	public float stopPoint;
	public int stopComponent;
	public int starting;
	public int startRemain;
	public int stopping;
	public int stopRemain;

	/// <summary>
	/// Labels and bins for the info tab's stat panel (param1, bin1) and the maintenance tab's
	/// (param2, bin2), passed with val to SetDetailStat.
	/// </summary>
	public string[] param1;
	public int[] bin1;

	public string[] param2;
	public int[] bin2;

	/// <summary>
	/// Scratch array reused by every cost and stat panel; each view builds a new array before
	/// handing it over.
	/// </summary>
	public object[] val;

	/// <summary>
	/// Set once the low-reliability warning is logged, so the warning appears once per drop below
	/// 50. Completing an upgrade, repair, check or start clears it.
	/// </summary>
	private bool lowReliability;

	/// <summary>
	/// An unknown tab name only hides the panels.
	/// </summary>
	public void ShowTab(string TabName)
	{
		GameManager.instance.HideDetailPanels ();
		switch (TabName)
		{
		case "INFO":
			this.ShowTabInfo ();
			break;
		case "MCHECK":
			this.ShowTabMaintenance ();
			break;
		case "ONOFF":
			this.ShowTabOnOff ();
			break;
		case "ADDON":
			this.ShowTabAddon ();
			break;
		}
	}

	public void ShowTabInfo()
	{
		GameManager.instance.HideDetailPanels ();
		// Checks run in this order: off, upgrading, below max, at max. While off, a broken module
		// asks for a repair and a working one asks for a restart before any upgrade. Only an idle,
		// powered module below max offers a cost and sets the UPGRADE action.
		if (this.upgradeable)
		{
			if (this.power == 0)
			{
				if (this.reliability == 0)
				{
					if (this.level != 5)
					{
						GameManager.instance.SetDetailReq ("Requirement for upgrading to level " + (this.level + 1).ToString (), true, false, string.Empty, "Repair " + this.title, string.Empty, string.Empty);
					}
					else
					{
						GameManager.instance.SetDetailReq ("This system is fully upgraded", false, false, string.Empty, string.Empty, string.Empty, string.Empty);
					}
				}
				else
				{
					GameManager.instance.SetDetailReq ("Requirement for upgrading to level " + (this.level + 1).ToString (), true, false, string.Empty, "System Restart", string.Empty, string.Empty);
				}
				this.SetCurrentStats ();
				GameManager.instance.SetDetailStat ("Current stats - level " + this.level, this.bin1, this.param1, this.val);
			}
			else if (this.upgrading == 1)
			{
				GameManager.instance.SetDetailProg ("Upgrading to level " + (this.level + 1));
				this.SetUpgradeStats ();
				GameManager.instance.SetDetailStat ("Stats after upgrade", this.bin1, this.param1, this.val);
			}
			else if (this.level != 5)
			{
				if (this.busy == 1)
				{
					GameManager.instance.SetDetailReq ("Requirement for upgrading to level " + (this.level + 1).ToString (), true, false, string.Empty, "Process Completion", string.Empty, string.Empty);
					this.SetCurrentStats ();
					GameManager.instance.SetDetailStat ("Current stats - level " + this.level, this.bin1, this.param1, this.val);
				}
				else
				{
					// Cost columns run in the order memory, point, component, total. At level 2
					// this reads entry 1 of each upgrade table, the same entries ActionBtnClick
					// checks.
					this.val = new object[] { this.upgradeMemory [this.level - 1], this.upgradePoint [this.level - 1], this.upgradeComponent [this.level - 1], this.upgradeTotal [this.level - 1] };
					GameManager.instance.SetDetailCost ("Cost of upgrade to level " + (this.level + 1), this.val);
					// SetUpgradeStats assigns a new array to val, so the cost array already handed
					// to SetDetailCost is left unchanged.
					this.SetUpgradeStats ();
					GameManager.instance.SetDetailStat ("Stats after upgrade", this.bin1, this.param1, this.val);
					GameManager.instance.currentDetailAction = "UPGRADE";
				}
			}
			else
			{
				GameManager.instance.SetDetailReq ("This system is fully upgraded", false, false, string.Empty, string.Empty, string.Empty, string.Empty);
				this.SetCurrentStats ();
				GameManager.instance.SetDetailStat ("Current stats - level " + this.level, this.bin1, this.param1, this.val);
			}
		}
		else
		{
			GameManager.instance.SetDetailReq ("This system is not upgradeable", false, false, string.Empty, string.Empty, string.Empty, string.Empty);
			this.SetCurrentStats ();
			GameManager.instance.SetDetailStat ("Current stats", this.bin1, this.param1, this.val);
		}

		// Pushes the current countdown right away, so reopening a busy module shows its progress
		// before the next tick.
		this.UpdateProgressBar ();
		this.UpdateIndicator ();
	}

	public void ShowTabMaintenance()
	{
		GameManager.instance.HideDetailPanels ();
		if (this.maintainable)
		{
			// A broken module offers only repair, shown as progress or as a cost, and REPAIR is
			// recorded in either case. An off but working module needs a restart first. A running
			// module offers a check unless another process keeps it busy.
			if (this.power == 0)
			{
				if (this.reliability == 0)
				{
					if (this.repairing == 1)
					{
						GameManager.instance.SetDetailProg ("Repair procedure is in progress...");
					}
					else
					{
						this.val = new object[] { this.repairMemory, this.repairPoint, this.repairComponent, this.repairTotal };
						GameManager.instance.SetDetailCost ("Cost of system repair", this.val);
					}
					GameManager.instance.currentDetailAction = "REPAIR";
				}
				else
				{
					GameManager.instance.SetDetailReq ("Maintenance check requirement", true, false, string.Empty, "System Restart", string.Empty, string.Empty);
				}
			}
			else if (this.mchecking == 1)
			{
				GameManager.instance.SetDetailProg ("Maintenance check is in progress...");
				GameManager.instance.currentDetailAction = "MCHECK";
			}
			else if (this.busy == 1)
			{
				GameManager.instance.SetDetailReq ("Maintenance check requirement", true, false, string.Empty, "Process Completion", string.Empty, string.Empty);
			}
			else
			{
				// The same plain mcheckPoint and mcheckTotal that ActionBtnClick checks and sets.
				this.val = new object[] { this.mcheckMemory, this.mcheckPoint, this.mcheckComponent, this.mcheckTotal };
				GameManager.instance.SetDetailCost ("Cost of maintenance check", this.val);
				GameManager.instance.currentDetailAction = "MCHECK";
			}
		}
		else
		{
			GameManager.instance.SetDetailReq ("This system does not require maintenance", false, false, string.Empty, string.Empty, string.Empty, string.Empty);
		}

		// Runs after every branch: the stat panel always shows reliability, replacing any cost
		// array in val.
		this.val = new object[] { this.reliability.ToString () };
		GameManager.instance.SetDetailStat ("Current system stats", this.bin2, this.param2, this.val);
		this.UpdateProgressBar ();
		this.UpdateIndicator ();
	}

	public void ShowTabOnOff()
	{
		GameManager.instance.HideDetailPanels ();
		// A running module offers a shutdown. An off module offers a restart, which needs a repair
		// first when reliability is 0.
		if (this.stoppable)
		{
			if (this.power == 1)
			{
				if (this.stopping == 1)
				{
					GameManager.instance.SetDetailProg ("System shutdown is in progress...");
					GameManager.instance.currentDetailAction = "STOP";
				}
				else if (this.busy == 1)
				{
					// Another running process blocks power changes until it finishes.
					GameManager.instance.SetDetailReq ("Power on/off requirement", true, false, string.Empty, "Process Completion", string.Empty, string.Empty);
				}
				else
				{
					this.val = new object[] { this.stopMemory, this.stopPoint, this.stopComponent, this.stopTotal };
					GameManager.instance.SetDetailCost ("Cost of systen shutdown", this.val);
					GameManager.instance.currentDetailAction = "STOP";
				}
			}
			else
			{
				if (this.starting == 1)
				{
					GameManager.instance.SetDetailProg ("System restart is in progress...");
					GameManager.instance.currentDetailAction = "START";
				}
				else if (this.busy == 1)
				{
					GameManager.instance.SetDetailReq ("Power on/off requirement", true, false, string.Empty, "Process Completion", string.Empty, string.Empty);
				}
				else if (this.reliability == 0)
				{
					GameManager.instance.SetDetailReq ("Power on/off requirement", true, false, string.Empty, "Repair " + this.title, string.Empty, string.Empty);
				}
				else
				{
					this.val = new object[] { this.startMemory, this.startPoint, this.startComponent, this.startTotal };
					GameManager.instance.SetDetailCost ("Cost of system restart", this.val);
					GameManager.instance.currentDetailAction = "START";
				}
			}
		}
		else
		{
			GameManager.instance.SetDetailReq ("This system can not be stopped.", false, false, string.Empty, string.Empty, string.Empty, string.Empty);
		}
		this.UpdateProgressBar ();
		this.UpdateIndicator ();
	}

	public void ShowTabAddon()
	{
		GameManager.instance.HideDetailPanels ();
	}

	void SetCurrentStats()
	{
		// Builds the four stat columns for this id, with blank strings leaving a column empty.
		// Most values are the current level's entry times power, so they read 0 when the module is
		// off. Battery stored and capacity are shown unscaled.
		switch (id)
		{
		case "POWERPLANT1":
			this.val = new object[] { this.efficiency [this.level - 1] * this.power, this.conspMemory [this.level - 1] * this.power, string.Empty, this.conspElectricity [this.level - 1] * this.power };
			break;
		case "POWERPLANT2":
			this.val = new object[] { this.efficiency [this.level - 1] * this.power, this.conspMemory [this.level - 1] * this.power, string.Empty, this.conspElectricity [this.level - 1] * this.power };
			break;
		case "POWERDIST":
			this.val = new object[] { this.efficiency [this.level - 1] * this.power, this.conspMemory [this.level - 1] * this.power, string.Empty, this.capacity [this.level - 1] * this.power };
			break;
		case "BATTERY1":
			this.val = new object[] { this.stored, this.capacity [this.level - 1], this.conspMemory [this.level - 1] * this.power, string.Empty };
			break;
		case "BATTERY2":
			this.val = new object[] { this.stored, this.capacity [this.level - 1], this.conspMemory [this.level - 1] * this.power, string.Empty };
			break;
		case "BATTERY3":
			this.val = new object[] { this.stored, this.capacity [this.level - 1], this.conspMemory [this.level - 1] * this.power, string.Empty };
			break;
		case "BATTERY4":
			this.val = new object[] { this.stored, this.capacity [this.level - 1], this.conspMemory [this.level - 1] * this.power, string.Empty };
			break;
		case "STORAGE":
			this.val = new object[] { this.conspMemory [this.level - 1] * this.power, "LVL-" + this.level, string.Empty, string.Empty };
			break;
		case "BIOMONITOR":
			this.val = new object[] { this.efficiency [this.level - 1] * this.power, "LVL-" + this.level, this.conspMemory [this.level - 1] * this.power, this.conspElectricity [this.level - 1] * this.power };
			break;
		case "HULLMONITOR":
			this.val = new object[] { string.Empty, string.Empty, this.conspMemory [this.level - 1] * this.power, this.conspElectricity [this.level - 1] * this.power };
			break;
		case "TANKMONITOR":
			this.val = new object[] { string.Empty, string.Empty, this.conspMemory [this.level - 1] * this.power, this.conspElectricity [this.level - 1] * this.power };
			break;
		case "FUELCELLMONITOR":
			this.val = new object[] { string.Empty, string.Empty, this.conspMemory [this.level - 1] * this.power, this.conspElectricity [this.level - 1] * this.power };
			break;
		case "LIFESUPPORT":
			this.val = new object[] { this.efficiency [this.level - 1] * this.power, "LVL-" + this.level, this.conspMemory [this.level - 1] * this.power, this.conspElectricity [this.level - 1] * this.power };
			break;
		case "CRYOCHAMBER1":
			this.val = new object[] { this.conspMemory [this.level - 1] * this.power, this.conspElectricity [this.level - 1] * this.power, string.Empty, string.Empty };
			break;
		case "CRYOCHAMBER2":
			this.val = new object[] { this.conspMemory [this.level - 1] * this.power, this.conspElectricity [this.level - 1] * this.power, string.Empty, string.Empty };
			break;
		case "CRYOCHAMBER3":
			this.val = new object[] { this.conspMemory [this.level - 1] * this.power, this.conspElectricity [this.level - 1] * this.power, string.Empty, string.Empty };
			break;
		case "PLANTATION":
			this.val = new object[] { this.conspMemory [this.level - 1] * this.power, this.conspElectricity [this.level - 1] * this.power, string.Empty, string.Empty };
			break;
		case "CO2RECLAIMER":
			this.val = new object[] { this.conspMemory [this.level - 1] * this.power, this.conspElectricity [this.level - 1] * this.power, string.Empty, string.Empty };
			break;
		case "O2GENERATOR":
			this.val = new object[] { this.conspMemory [this.level - 1] * this.power, this.conspElectricity [this.level - 1] * this.power, string.Empty, string.Empty };
			break;
		case "ANN":
			// Not scaled by power. The last column is totalMemory*500/efficiency in float
			// arithmetic, so totalMemory 3 and efficiency 200 give 7.5.
			this.val = new object[] { this.efficiency [this.level - 1], this.totalMemory, this.conspPoint [this.level - 1], this.totalMemory * 500 / this.efficiency [this.level - 1] };
			break;
		case "WATERRECOVERY":
			this.val = new object[] { string.Empty, string.Empty, this.conspMemory [this.level - 1] * this.power, this.conspElectricity [this.level - 1] * this.power };
			break;
		}
	}

	void SetUpgradeStats()
	{
		// Same columns as SetCurrentStats, each written as "current > next" from entries level-1
		// and level. At level 2 with power 1 and efficiency {10, 20, 30}, the first POWERPLANT1
		// column reads "20 > 30".
		switch (id)
		{
		case "POWERPLANT1":
			this.val = new object[] { (this.efficiency [this.level - 1] * this.power) + " > " + (this.efficiency [this.level] * this.power), (this.conspMemory [this.level - 1] * this.power) + " > " + (this.conspMemory [this.level] * this.power), string.Empty, (this.conspElectricity [this.level - 1] * this.power) + " > " + (this.conspElectricity [this.level] * this.power) };
			break;
		case "POWERPLANT2":
			this.val = new object[] { (this.efficiency [this.level - 1] * this.power) + " > " + (this.efficiency [this.level] * this.power), (this.conspMemory [this.level - 1] * this.power) + " > " + (this.conspMemory [this.level] * this.power), string.Empty, (this.conspElectricity [this.level - 1] * this.power) + " > " + (this.conspElectricity [this.level] * this.power) };
			break;
		case "POWERDIST":
			this.val = new object[] { (this.efficiency [this.level - 1] * this.power) + " > " + (this.efficiency [this.level] * this.power), (this.conspMemory [this.level - 1] * this.power) + " > " + (this.conspMemory [this.level] * this.power), string.Empty, (this.capacity [this.level - 1] * this.power) + " > " + (this.capacity [this.level] * this.power) };
			break;
		case "BATTERY1":
			this.val = new object[] { this.stored, this.capacity [this.level - 1] + " > " + this.capacity [this.level], (this.conspMemory [this.level - 1] * this.power) + " > " + (this.conspMemory [this.level] * this.power), string.Empty };
			break;
		case "BATTERY2":
			this.val = new object[] { this.stored, this.capacity [this.level - 1] + " > " + this.capacity [this.level], (this.conspMemory [this.level - 1] * this.power) + " > " + (this.conspMemory [this.level] * this.power), string.Empty };
			break;
		case "BATTERY3":
			this.val = new object[] { this.stored, this.capacity [this.level - 1] + " > " + this.capacity [this.level], (this.conspMemory [this.level - 1] * this.power) + " > " + (this.conspMemory [this.level] * this.power), string.Empty };
			break;
		case "BATTERY4":
			this.val = new object[] { this.stored, this.capacity [this.level - 1] + " > " + this.capacity [this.level], (this.conspMemory [this.level - 1] * this.power) + " > " + (this.conspMemory [this.level] * this.power), string.Empty };
			break;
		case "STORAGE":
			this.val = new object[] { (this.conspMemory [this.level - 1] * this.power) + " > " + (this.conspMemory [this.level] * this.power), "LVL-" + this.level + " > LVL-" + (this.level + 1), string.Empty, string.Empty };
			break;
		case "BIOMONITOR":
			this.val = new object[] { (this.efficiency [this.level - 1] * this.power) + " > " + (this.efficiency [this.level] * this.power), "LVL-" + this.level + " > LVL-" + (this.level + 1), (this.conspMemory [this.level - 1] * this.power) + " > " + (this.conspMemory [this.level] * this.power), this.conspElectricity [this.level - 1] + " > " + this.conspElectricity [this.level] };
			break;
		case "HULLMONITOR":
			this.val = new object[] { this.level + " > " + (this.level + 1), string.Empty, (this.conspMemory [this.level - 1] * this.power) + " > " + (this.conspMemory [this.level] * this.power), this.conspElectricity [this.level - 1] + " > " + this.conspElectricity [this.level] };
			break;
		case "LIFESUPPORT":
			this.val = new object[] { (this.efficiency [this.level - 1] * this.power) + " > " + (this.efficiency [this.level] * this.power), "LVL-" + this.level + " > LVL-" + (this.level + 1), (this.conspMemory [this.level - 1] * this.power) + " > " + (this.conspMemory [this.level] * this.power), this.conspElectricity [this.level - 1] + " > " + this.conspElectricity [this.level] };
			break;
		case "ANN":
			// The cast truncates totalMemory first, and int/int division then drops the fraction:
			// totalMemory 2.5 and efficiency 300 give 2*500/300 = 3.
			this.val = new object[] { this.efficiency [this.level - 1] + " > " + this.efficiency [this.level], this.totalMemory + " > " + this.totalMemory, this.conspPoint [this.level - 1] + " > " + this.conspPoint [this.level], (int)this.totalMemory * 500 / this.efficiency [this.level - 1] + " > " + (int)this.totalMemory * 500 / this.efficiency [this.level] };
			break;
		}
	}

	public void ActionBtnClick()
	{
		bool b;
		// Acts on the action the last tab view recorded. Each case passes that process's memory,
		// point and component cost with 0 as the last argument, starts only when the check
		// succeeds, then redraws the tab that offered it.
		switch (GameManager.instance.currentDetailAction)
		{
		case "UPGRADE":
			b = GameManager.instance.CheckResourceAvailibility (this.upgradeMemory [this.level - 1], this.upgradePoint [this.level - 1], this.upgradeComponent [this.level - 1], 0);
			if (b)
			{
				// The countdown starts from the upgrade table entry for the current level.
				this.upgradeRemain = this.upgradeTotal [this.level - 1];
				this.busy = 1;
				this.upgrading = 1;
				this.ShowTabInfo ();
			}
			break;
		case "REPAIR":
			b = GameManager.instance.CheckResourceAvailibility (this.repairMemory, this.repairPoint, this.repairComponent, 0);
			if (b)
			{
				this.repairRemain = this.repairTotal;
				this.busy = 1;
				this.repairing = 1;
				this.ShowTabMaintenance ();
			}
			break;
		case "MCHECK":
			b = GameManager.instance.CheckResourceAvailibility (this.mcheckMemory, this.mcheckPoint, this.mcheckComponent, 0);
			if (b)
			{
				this.mcheckRemain = this.mcheckTotal;
				this.busy = 1;
				this.mchecking = 1;
				this.ShowTabMaintenance ();
			}
			break;
		case "STOP":
			b = GameManager.instance.CheckResourceAvailibility (this.stopMemory, this.stopPoint, this.stopComponent, 0);
			if (b)
			{
				this.stopRemain = this.stopTotal;
				this.busy = 1;
				this.stopping = 1;
				this.ShowTabOnOff ();
			}
			break;
		case "START":
			b = GameManager.instance.CheckResourceAvailibility (this.startMemory, this.startPoint, this.startComponent, 0);
			if (b)
			{
				this.startRemain = this.startTotal;
				this.busy = 1;
				this.starting = 1;
				this.ShowTabOnOff ();
			}
			break;
		}
	}

	public void UpdateModule()
	{
		// Called once per tick. Each running process counts down, and the call after its counter
		// reaches 0 completes it, so a total of 3 finishes on the fourth call.
		if (this.upgrading == 1)
		{
			if (this.upgradeRemain > 0)
			{
				this.upgradeRemain--;
				// The progress bar updates only while this module is the one shown in detail.
				if (GameManager.instance.currentDetail == this.id)
				{
					GameManager.instance.UpdateDetailProgress (this.upgradeTotal [this.level - 1], this.upgradeRemain);
				}
			}
			else
			{
				// Completion frees the module, sets reliability to 100 and clears the
				// low-reliability flag before the level rises.
				this.busy = 0;
				this.upgrading = 0;
				this.reliability = 100;
				this.lowReliability = false;
				// Releases the same upgradeMemory entry that ActionBtnClick checked. This must run
				// before level++, or it would read the next level's entry.
				GameManager.instance.UpdateAnnMemory (-this.upgradeMemory [this.level - 1]);
				this.level++;
				GameManager.instance.UpdateResources ();
				GameManager.instance.UpdateLog (this.title + " upgraded!");
				GameManager.instance.UpdateScore (3);
				this.UpdateView ();
			}
		}
		if (this.repairing == 1)
		{
			if (this.repairRemain > 0)
			{
				this.repairRemain--;
				if (GameManager.instance.currentDetail == this.id)
				{
					GameManager.instance.UpdateDetailProgress (this.repairTotal, this.repairRemain);
				}
			}
			else
			{
				this.busy = 0;
				this.repairing = 0;
				GameManager.instance.UpdateAnnMemory (-this.repairMemory);
				// A repair also powers the module back on and restores full reliability.
				this.power = 1;
				this.reliability = 100;
				this.lowReliability = false;
				GameManager.instance.UpdateResources ();
				GameManager.instance.UpdateLog (this.title + " repaired!");
   			    GameManager.instance.UpdateAnim(this.id, true);
				this.UpdateView ();
			}
		}
		if (this.mchecking == 1)
		{
			if (this.mcheckRemain > 0)
			{
				this.mcheckRemain--;
				if (GameManager.instance.currentDetail == this.id)
				{
					GameManager.instance.UpdateDetailProgress (this.mcheckTotal, this.mcheckRemain);
				}
			}
			else
			{
				this.busy = 0;
				this.mchecking = 0;
				GameManager.instance.UpdateAnnMemory (-this.mcheckMemory);
				this.reliability = 100;
				this.lowReliability = false;
				GameManager.instance.UpdateLog (this.title + " maintenance completed.");
				this.UpdateView ();
			}
		}
		if (this.stopping == 1)
		{
			if (this.stopRemain > 0)
			{
				this.stopRemain--;
				if (GameManager.instance.currentDetail == this.id)
				{
					GameManager.instance.UpdateDetailProgress (this.stopTotal, this.stopRemain);
				}
			}
			else
			{
				this.busy = 0;
				this.stopping = 0;
				this.power = 0;
				this.stored = 0;
				GameManager.instance.UpdateAnnMemory (-this.stopMemory);
				GameManager.instance.UpdateLog (this.title + " shutdown!");
				GameManager.instance.UpdateAnim(this.id, false);
				this.UpdateView ();
			}
		}
		if (this.starting == 1)
		{
			if (this.startRemain > 0)
			{
				this.startRemain--;
				if (GameManager.instance.currentDetail == this.id)
				{
					GameManager.instance.UpdateDetailProgress (this.startTotal, this.startRemain);
				}
			}
			else
			{
				this.busy = 0;
				this.starting = 0;
				this.power = 1;
				this.reliability = 100;
				this.lowReliability = false;
				GameManager.instance.UpdateAnnMemory (-this.startMemory);
				GameManager.instance.UpdateLog (this.title + " restarted!");
				GameManager.instance.UpdateAnim(this.id, true);
				this.UpdateView ();
			}
		}
	}

	public void UpdateProgressBar()
	{
		// Shows the same progress as UpdateModule's counting step without changing any counter.
		if (this.upgrading == 1)
		{
			if (GameManager.instance.currentDetail == this.id)
			{
				GameManager.instance.UpdateDetailProgress (this.upgradeTotal [this.level - 1], this.upgradeRemain);
			}
		}
		if (this.repairing == 1)
		{
			if (GameManager.instance.currentDetail == this.id)
			{
				GameManager.instance.UpdateDetailProgress (this.repairTotal, this.repairRemain);
			}
		}
		if (this.mchecking == 1)
		{
			if (GameManager.instance.currentDetail == this.id)
			{
				GameManager.instance.UpdateDetailProgress (this.mcheckTotal, this.mcheckRemain);
			}
		}
		if (this.stopping == 1)
		{
			if (GameManager.instance.currentDetail == this.id)
			{
				GameManager.instance.UpdateDetailProgress (this.stopTotal, this.stopRemain);
			}
		}
		if (this.starting == 1)
		{
			if (GameManager.instance.currentDetail == this.id)
			{
				GameManager.instance.UpdateDetailProgress (this.startTotal, this.startRemain);
			}
		}
	}

	public void CancelBtnClick()
	{
		// Clears busy and the process flag, then passes RestoreResources the same amounts
		// ActionBtnClick checked. The Remain counter is left as is, and the next start reloads it.
		if (this.upgrading == 1)
		{
			this.busy = 0;
			this.upgrading = 0;
			// level-1 is still the pre-upgrade level, because level changes only when the upgrade
			// completes.
			GameManager.instance.RestoreResources (this.upgradeMemory [this.level - 1], this.upgradePoint [this.level - 1], this.upgradeComponent [this.level - 1], 0);
			this.UpdateView ();
		}
		if (this.repairing == 1)
		{
			this.busy = 0;
			this.repairing = 0;
			GameManager.instance.RestoreResources (this.repairMemory, this.repairPoint, this.repairComponent, 0);
			this.UpdateView ();
		}
		if (this.mchecking == 1)
		{
			this.busy = 0;
			this.mchecking = 0;
			GameManager.instance.RestoreResources (this.mcheckMemory, this.mcheckPoint, this.mcheckComponent, 0);
			this.UpdateView ();
		}
		if (this.stopping == 1)
		{
			this.busy = 0;
			this.stopping = 0;
			GameManager.instance.RestoreResources (this.stopMemory, this.stopPoint, this.stopComponent, 0);
			this.UpdateView ();
		}
		if (this.starting == 1)
		{
			this.busy = 0;
			this.starting = 0;
			GameManager.instance.RestoreResources (this.startMemory, this.startPoint, this.startComponent, 0);
			this.UpdateView ();
		}
	}

	void UpdateView()
	{
		// Redraws only while this module is in the detail view; the ADDON tab is not redrawn here.
		if (GameManager.instance.currentDetail == this.id)
		{
			if (GameManager.instance.currentTab == "INFO")
			{
				this.ShowTabInfo ();
			}

			if (GameManager.instance.currentTab == "MCHECK")
			{
				this.ShowTabMaintenance ();
			}

			if (GameManager.instance.currentTab == "ONOFF")
			{
				this.ShowTabOnOff ();
			}
		}
	}

	void UpdateIndicator()
	{
		// Running: the first indicator takes state 2, and the second takes state 1 at reliability
		// 50 or less, otherwise 0. Off: the first indicator is 0 when broken and 1 otherwise, and
		// the second is always 0.
		if (this.power == 1)
		{
			GameManager.instance.DetailIndicatorAnim (2);

			if (this.reliability > 50)
			{
				GameManager.instance.DetailIndicator2Anim (0);
			}
			else
			{
				GameManager.instance.DetailIndicator2Anim (1);
			}
		}
		else
		{
			if (this.reliability == 0)
			{
				GameManager.instance.DetailIndicatorAnim (0);
				GameManager.instance.DetailIndicator2Anim (0);
			}
			else
			{
				GameManager.instance.DetailIndicatorAnim (1);
				GameManager.instance.DetailIndicator2Anim (0);
			}
		}
	}

	public void UpdateReliability(object rand)
	{
		// Only an idle, working, powered module wears down. rand must hold a boxed int, since
		// unboxing any other type throws InvalidCastException.
		if (this.busy != 1)
		{
			if (this.reliability != 0)
			{
				if (this.power == 1)
				{
					// A negative rand raises reliability, and the next check caps it at 100.
					this.reliability -= (int)rand;

					if (this.reliability > 100)
					{
						this.reliability = 100;
					}

					// With lowReliability false, reliability 55 and rand 10 give 45, which logs
					// the warning once.
					if (this.reliability < 50)
					{
						if (!this.lowReliability)
						{
							this.lowReliability = true;
							GameManager.instance.UpdateLog ("Reliability is low on " + this.title);
						}
					}

					// A drop to 0 or below breaks the module: reliability is pinned to 0, power,
					// stored and health are cleared, and the view refreshes. If the same call also
					// crossed 50, the low-reliability warning is logged first.
					if (this.reliability <= 0)
					{
						GameManager.instance.UpdateScore (4);
						GameManager.instance.UpdateLog (this.title + " break down!!");
						GameManager.instance.ShowMessageBox (this.title + " break down. Beware! repair costs components. You will only get total of 4000 from ANN upgrades.", "OK");
						this.reliability = 0;
						this.power = 0;
						this.stored = 0;
						this.health = 0f;
						GameManager.instance.UpdateResources ();
						GameManager.instance.UpdateAnim(this.id, false);
						this.UpdateView ();
					}
				}
			}
		}
	}


	public void ShutDown()
	{
		// Starts the same timed stop as ActionBtnClick's STOP case, but without a resource check
		// and only on an idle, powered module; UpdateModule finishes it.
		if (this.busy != 1)
		{
			if (this.power == 1)
			{
				GameManager.instance.ShowMessageBox ("Automatic System Shutdown! " + this.title + " has been shutdown.", "OK");
				this.stopRemain = this.stopTotal;
				this.busy = 1;
				this.stopping = 1;
			}
		}
	}
}
